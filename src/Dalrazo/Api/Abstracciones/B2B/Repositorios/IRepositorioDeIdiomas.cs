/*
 * Lists languages, each a code and description, by filter, order and nullable page.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

public interface IRepositorioDeIdiomas
{
    IEnumerable<Idioma> DameLista(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record Idioma(string Cod, string Descrip);
}
