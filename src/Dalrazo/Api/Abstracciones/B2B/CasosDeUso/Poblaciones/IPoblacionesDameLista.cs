/*
 * Lists the towns of a country and province, with both codes required; each row also names its
 * country and province.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Poblaciones;

public interface IPoblacionesDameLista
{
    Poblacion[] Ejecuta(string p_paises_cod, string p_provi_cod, Condicion p_condicion, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record Poblacion(string Paises_cod, string Paises_nom, string Provi_cod, string Provi_nom, string Poblac_cod, string Poblac_nom, string Cod_postal);
}
