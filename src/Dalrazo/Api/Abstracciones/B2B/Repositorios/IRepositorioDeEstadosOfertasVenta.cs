/*
 * Lists the sales offer states as code and description pairs, with optional filter, order and
 * paging.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

public interface IRepositorioDeEstadosOfertasVenta
{
    IEnumerable<Estado> DameLista(Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos);

    public record Estado(string Cod, string Descrip);
}
