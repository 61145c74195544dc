/*
 * Lists currencies as code and description pairs, with filter, order and optional paging.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Monedas;

public interface IMonedasDameLista
{
    Moneda[] Ejecuta(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record Moneda(string Cod, string Descrip);
}
