/*
 * Contract listing a company group's records as code and description, with nullable filter, order
 * and paging arguments.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;

public interface IAjustesDameListaTiposAlbaranCompra
{
    TipoAlbaranCompra[] Ejecuta(string p_empgrupo_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos);

    public record TipoAlbaranCompra(string Cod, string Descrip);
}
