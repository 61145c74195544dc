/*
 * Lists observation types, each a code and description; takes no group or company, and filter,
 * order and paging are optional.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

public interface IRepositorioDeTipoObservacionesArticulo
{
    IEnumerable<TipoObservacion> DameLista(Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos);

    public record TipoObservacion(string Cod, string Descrip);
}
