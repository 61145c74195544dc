/*
 * Reads provinces, each with its country's code and name; country, filter, order and paging are
 * all optional.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

public interface IRepositorioDeProvincias
{
    /// <summary>The provinces of the country; no country: all.</summary>
    IEnumerable<Provincia> DameLista(string? p_paises_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos);

    public record Provincia(string Paises_cod, string Paises_nombre, string Provi_cod, string Provi_nombre);
}
