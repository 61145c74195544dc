/*
 * Returns a page of towns for a country and province, filtered and ordered by the given condition
 * and ordering. The repository query, the mapping of each row to code, name and postal code, and
 * the ToArray all run inside one call to the unit of work. Country and province codes are nullable
 * and are handed to the repository as given, so how a null code narrows the list depends on the
 * repository.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Paises;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Paises;

[CasoDeUso(typeof(IPaisesDameListaDePoblacionesDeProvincia), ServiceLifetime.Scoped)]
public class PaisesDameListaDePoblacionesDeProvincia : IPaisesDameListaDePoblacionesDeProvincia
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDePoblaciones repositorio;

    public PaisesDameListaDePoblacionesDeProvincia(IUnidadDeTrabajo p_unidadDeTrabajo,
                                                   IRepositorioDePoblaciones p_repositorio)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        repositorio = p_repositorio;
    }

    /// <summary>
    /// All six arguments are forwarded to the repository in the same order they are received.
    /// </summary>
    public IPaisesDameListaDePoblacionesDeProvincia.Poblacion[] Ejecuta(string? p_paises_cod,
                                                                        string? p_provi_cod,
                                                                        Condicion p_condicion,
                                                                        Ordenacion p_orden,
                                                                        int? p_pagina,
                                                                        int? p_elementos)
    {
        // ToArray is inside the lambda, so the whole list is materialized before the unit of work
        // returns.
        return unidadDeTrabajo.Ejecuta(() => repositorio.DameLista(p_paises_cod,
                                                                   p_provi_cod,
                                                                   p_condicion,
                                                                   p_orden,
                                                                   p_pagina,
                                                                   p_elementos)
                                       .Select(p => new IPaisesDameListaDePoblacionesDeProvincia.Poblacion(p.Poblac_cod, p.Nombre, p.Cod_postal))
                                       .ToArray());
    }
}
