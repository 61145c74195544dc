/*
 * Contract for one page of sales discount types, as code and description pairs, not scoped to a
 * group.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposDescuentosVenta;

public interface ITiposDescuentosVentaDameListaOld
{
    TipoDescuentoVenta[] Ejecuta(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record TipoDescuentoVenta(string Cod, string Descrip);
}
