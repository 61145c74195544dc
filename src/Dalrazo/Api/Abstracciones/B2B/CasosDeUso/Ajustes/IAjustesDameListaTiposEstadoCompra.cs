/*
 * Contract listing records as code and description, with no company group argument and
 * non-nullable filter and order.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;

public interface IAjustesDameListaTiposEstadoCompra
{
    TipoEstadoCompra[] Ejecuta(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record TipoEstadoCompra(string Cod, string Descrip);
}
