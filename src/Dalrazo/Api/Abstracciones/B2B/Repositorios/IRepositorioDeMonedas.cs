/*
 * Lists currencies, each a code and description, by filter, order and nullable page.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

public interface IRepositorioDeMonedas
{
    IEnumerable<Moneda> DameLista(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record Moneda(string Cod, string Descrip);
}
