/*
 * Returns a page of provinces for a country, filtered and ordered by the given condition and
 * ordering. The repository query, the mapping to code and name, and the ToArray all run inside one
 * unit-of-work call. The nullable country code is passed through as given.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Paises;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Paises;

[CasoDeUso(typeof(IPaisesDameListaDeProvincias), ServiceLifetime.Scoped)]
public class PaisesDameListaDeProvincias : IPaisesDameListaDeProvincias
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeProvincias repositorio;

    public PaisesDameListaDeProvincias(IUnidadDeTrabajo p_unidadDeTrabajo,
                                       IRepositorioDeProvincias p_repositorio)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        repositorio = p_repositorio;
    }

    /// <summary>
    /// Page and page size are nullable and go straight to the repository, like the country code.
    /// </summary>
    public IPaisesDameListaDeProvincias.Provincia[] Ejecuta(string? p_paises_cod, Condicion p_condicion, Ordenacion p_orden, int? p_pagina, int? p_elementos)
    {
        // Materializing with ToArray inside the lambda means every province is read before Ejecuta
        // returns.
        return unidadDeTrabajo.Ejecuta(() => repositorio.DameLista(p_paises_cod,
                                                                   p_condicion,
                                                                   p_orden,
                                                                   p_pagina,
                                                                   p_elementos)
                                       .Select(p => new IPaisesDameListaDeProvincias.Provincia(p.Provi_cod,
                                                                                               p.Provi_nombre))
                                       .ToArray());
    }
}
