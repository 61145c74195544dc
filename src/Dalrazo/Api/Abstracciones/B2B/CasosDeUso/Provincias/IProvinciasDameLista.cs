/*
 * Contract for one page of provinces, each paired with its country; it takes no group or company
 * codes.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Provincias;

public interface IProvinciasDameLista
{
    Provincia[] Ejecuta(Condicion p_condicion, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record Provincia(string Paises_cod, string Paises_nom, string Provi_cod, string Provi_nom);
}
