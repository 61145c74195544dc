/*
 * Lists the towns of a province, each with its code, name and postal code; both the country and
 * the province codes are nullable.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Paises;

public interface IPaisesDameListaDePoblacionesDeProvincia
{
    Poblacion[] Ejecuta(string? p_paises_cod, string? p_provi_cod, Condicion p_condicion, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record Poblacion(string Poblac_cod, string Nombre, string Cod_postal);
}
