/*
 * Contract listing a customer's contacts, filtered, ordered and optionally paged, returned as a
 * bare array without page numbers.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;

public interface IContactosClienteDameLista
{
    Contacto[] Ejecuta(string p_empgrupo_cod, int p_ggclipr_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record Contacto(string Contactip_cod, string Nombre, string Telefono, string Email);
}
