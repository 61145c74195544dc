/*
 * Lists a country's provinces as code and name pairs; the country code is nullable and paging is
 * optional.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Paises;

public interface IPaisesDameListaDeProvincias
{
    Provincia[] Ejecuta(string? p_paises_cod, Condicion p_condicion, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record Provincia(string Provi_cod, string Nombre);
}
