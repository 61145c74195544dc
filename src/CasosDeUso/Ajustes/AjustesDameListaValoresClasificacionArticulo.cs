/*
 * Lists article classification values for an optional classification type code. The repository
 * query is wrapped in a delegate that runs through the unit of work. Its rows are then projected
 * to Cod and Descrip pairs in an array.
 */
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Ajustes;

[CasoDeUso(typeof(IAjustesDameListaValoresClasificacionArticulo), ServiceLifetime.Scoped)]
public class AjustesDameListaValoresClasificacionArticulo : IAjustesDameListaValoresClasificacionArticulo
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeValoresClasificacionArticulo repositorio;

    public AjustesDameListaValoresClasificacionArticulo(IUnidadDeTrabajo p_unidadDeTrabajo,
        IRepositorioDeValoresClasificacionArticulo repositorio)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = repositorio;
    }

    /// <summary>
    /// The type code is nullable and is passed to the repository as given, like the filter, order,
    /// page and element arguments, with no check here. ToArray forces the projection after the unit
    /// of work call has returned.
    /// </summary>
    public IAjustesDameListaValoresClasificacionArticulo.ValorClasificacionArticulo[] Ejecuta(
        string? p_gaclatip_cod,
        Dalrazo.Filtros.Condicion? p_filtros = null,
        Dalrazo.Filtros.Ordenacion? p_orden = null,
        int? p_pagina = null,
        int? p_elementos = null)
    {
        return unidadDeTrabajo
            .Ejecuta(() =>
            {
                return repositorio.DameLista(p_gaclatip_cod, p_filtros, p_orden, p_pagina, p_elementos);
            })
            .Select(p => new IAjustesDameListaValoresClasificacionArticulo.ValorClasificacionArticulo(
                p.Cod, p.Descrip))
            .ToArray();
    }
}
