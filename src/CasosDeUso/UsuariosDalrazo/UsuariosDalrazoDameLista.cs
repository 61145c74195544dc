/*
 * Returns a list of users as code and name pairs, filtered, ordered and paged, read inside a unit
 * of work.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.UsuariosDalrazo;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.UsuariosDalrazo;

[CasoDeUso(typeof(IUsuariosDalrazoDameLista), ServiceLifetime.Scoped)]
public class UsuariosDalrazoDameLista : IUsuariosDalrazoDameLista
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeUsuariosDalrazo repositorio;

    public UsuariosDalrazoDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeUsuariosDalrazo repositorio)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = repositorio;
    }

    public IUsuariosDalrazoDameLista.UsuarioDalrazo[] Ejecuta(Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos)
    {
        // Only the repository call is inside the unit of work; the projection to Cod and Nombre
        // runs afterwards on its result. Filter, order and paging arguments are forwarded
        // unchanged, nulls included.
        return unidadDeTrabajo.Ejecuta(() => repositorio.DameListaUsuariosDalrazo(p_filtros, p_orden, p_pagina, p_elementos))
            .Select(p => new IUsuariosDalrazoDameLista.UsuarioDalrazo(p.Cod, p.Nombre))
            .ToArray();
    }
}
