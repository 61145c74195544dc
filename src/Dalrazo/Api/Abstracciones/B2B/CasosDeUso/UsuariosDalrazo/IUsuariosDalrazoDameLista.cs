/*
 * Contract for one page of users as code and name pairs, with no group or company scope.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.UsuariosDalrazo;

public interface IUsuariosDalrazoDameLista
{
    UsuarioDalrazo[] Ejecuta(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record UsuarioDalrazo(string Cod, string Nombre);
}
