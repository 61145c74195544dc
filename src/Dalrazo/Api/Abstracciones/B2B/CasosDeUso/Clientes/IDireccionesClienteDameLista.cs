/*
 * Contract listing a customer's addresses as a bare array, filtered, ordered and optionally paged,
 * with each row naming its type in a string Tipo field.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;

public interface IDireccionesClienteDameLista
{
    Direccion[] Ejecuta(string p_empgrupo_cod, int p_ggclipr_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record Direccion(string Tipo, string Rsocdir_cod, string Rsocdir_nom, string Dir, string Cod_postal, string Poblac_cod, string Poblac_nom, string Provi_cod, string Provi_nom, string Paises_cod, string Paises_nom, string Telefono, string Email, string Telefax);
}
