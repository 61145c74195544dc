/*
 * Declares a use case that returns countries as code and name pairs, filtered, sorted and
 * optionally paged.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Paises;

public interface IPaisesDameLista
{
    Pais[] Ejecuta(Condicion p_condicion, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record Pais(string Paises_cod, string Paises_nom);
}
