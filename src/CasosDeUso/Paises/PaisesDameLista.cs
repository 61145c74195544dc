/*
 * Returns a page of countries filtered and ordered by the given condition and ordering. The
 * repository query runs inside the unit of work, and its rows are then mapped to code and name
 * pairs and collected into an array.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Paises;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Paises;

[CasoDeUso(typeof(IPaisesDameLista), ServiceLifetime.Scoped)]
public class PaisesDameLista : IPaisesDameLista
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDePaises repositorio;

    public PaisesDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDePaises p_repositorio)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        repositorio = p_repositorio;
    }

    /// <summary>
    /// Page and page size are nullable and are passed through to the repository unchanged.
    /// </summary>
    public IPaisesDameLista.Pais[] Ejecuta(Condicion p_condicion,
                                                       Ordenacion p_orden,
                                                       int? p_pagina,
                                                       int? p_elementos)
    {
        // Only the repository call is inside the unit of work; the Select and ToArray run on the
        // returned sequence after Ejecuta has returned.
        return unidadDeTrabajo.Ejecuta(() => repositorio.DameLista(p_condicion, p_orden, p_pagina, p_elementos))
                              .Select(p => new IPaisesDameLista.Pais(p.Paises_cod, p.Nombre))
                              .ToArray();
    }
}
