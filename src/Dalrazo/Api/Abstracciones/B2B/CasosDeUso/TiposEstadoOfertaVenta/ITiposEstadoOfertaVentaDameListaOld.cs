/*
 * Older contract for sales offer states: it takes no group or company codes, and its filter and
 * ordering are not marked nullable.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposEstadoOfertaVenta;

public interface ITiposEstadoOfertaVentaDameListaOld
{
    TipoEstadoOfertaVenta[] Ejecuta(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record TipoEstadoOfertaVenta(string Cod, string Descrip);
}
