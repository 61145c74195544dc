/*
 * Contract that lists the sales order types of a company group, filtered, ordered and paged; each
 * record also carries the code and description of a state.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;

public interface IAjustesDameListaTiposPedidoVenta
{
    TipoPedidoVenta[] Ejecuta(string p_empgrupo_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record TipoPedidoVenta(string Cod, string Descrip, string Ggestado_cod, string Ggestado_des);
}
