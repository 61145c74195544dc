/*
 * Contract for one page of customer observation types, as code and description pairs, with no
 * group scope.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposObservacionCliente;

public interface ITiposObservacionClienteDameListaOld
{
    TiposObservacionCliente[] Ejecuta(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record TiposObservacionCliente(string Cod, string Descrip);
}
