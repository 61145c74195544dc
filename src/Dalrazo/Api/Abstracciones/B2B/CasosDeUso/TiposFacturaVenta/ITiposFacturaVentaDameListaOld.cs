/*
 * Contract for one page of a group's sales invoice types, as code and description pairs.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposFacturaVenta;

public interface ITiposFacturaVentaDameListaOld
{
    TipoFacturaVenta[] Ejecuta(string p_empgrupo_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record TipoFacturaVenta(string Cod, string Descrip);
}
