/*
 * Contract that lists the warehouses of a company group as code and description records, filtered,
 * ordered and paged.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Almacenes;

public interface IAlmacenesDameListaOld
{
    Almacen[] Ejecuta(string p_empgrupo_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record Almacen(string Cod, string Descrip);
}
