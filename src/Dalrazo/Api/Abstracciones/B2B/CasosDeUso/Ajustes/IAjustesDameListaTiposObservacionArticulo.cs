/*
 * Contract that lists article observation types as code and description records, filtered, ordered
 * and paged, with no group or company code.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;

public interface IAjustesDameListaTiposObservacionArticulo
{
    TiposObservacionArticulo[] Ejecuta(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record TiposObservacionArticulo(string Cod, string Descrip);
}
