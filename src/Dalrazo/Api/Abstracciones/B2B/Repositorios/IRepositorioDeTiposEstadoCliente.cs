/*
 * Lists state types, each a code and description; takes no group, and filter, order and paging are
 * optional.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

public interface IRepositorioDeTiposEstadoCliente
{
    IEnumerable<TipoEstadoCliente> DameLista(Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos);

    public record TipoEstadoCliente(string Cod, string Descrip);
}
