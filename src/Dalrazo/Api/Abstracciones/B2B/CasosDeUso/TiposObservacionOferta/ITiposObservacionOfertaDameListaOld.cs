/*
 * Contract for one page of offer observation types, as code and description pairs, not scoped to a
 * group.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposObservacionOferta;

public interface ITiposObservacionOfertaDameListaOld
{
    TipoObservacionOferta[] Ejecuta(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record TipoObservacionOferta(string Cod, string Descrip);
}
