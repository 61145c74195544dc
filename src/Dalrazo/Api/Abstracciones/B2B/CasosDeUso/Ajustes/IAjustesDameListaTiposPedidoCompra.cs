/*
 * Contract that lists the purchase order types of a company group as code and description records,
 * filtered, ordered and paged.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;

public interface IAjustesDameListaTiposPedidoCompra
{
    TipoPedidoCompra[] Ejecuta(string p_empgrupo_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record TipoPedidoCompra(string Cod, string Descrip);
}
