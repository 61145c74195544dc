/*
 * Lists users, each a code and name; filter and order are not nullable, and only page and size are
 * optional.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

public interface IRepositorioDeUsuariosDalrazo
{
    IEnumerable<UsuarioDalrazo> DameListaUsuariosDalrazo(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record UsuarioDalrazo(string Cod, string Nombre);
}
