/*
 * Contract for one page of contact types, each a single Contacto string, with no group or company
 * scope.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposContacto;

public interface ITiposContactoDameLista
{
    TipoContacto[] Ejecuta(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record TipoContacto(string Contacto);
}
