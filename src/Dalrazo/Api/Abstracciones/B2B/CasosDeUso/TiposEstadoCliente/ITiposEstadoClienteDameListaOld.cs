/*
 * Contract for one page of customer states, as code and description pairs, not scoped to a group.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposEstadoCliente;

public interface ITiposEstadoClienteDameListaOld
{
    TipoEstadoCliente[] Ejecuta(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record TipoEstadoCliente(string Cod, string Descrip);
}
