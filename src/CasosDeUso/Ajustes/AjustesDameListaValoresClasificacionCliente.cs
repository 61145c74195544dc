/*
 * Lists client classification values for an optional classification type code. The repository
 * query runs as a delegate through the unit of work, and its rows are then reduced to Cod and
 * Descrip pairs. This is the same flow as the article classification use case, with a different
 * repository and result type.
 */
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Ajustes;

[CasoDeUso(typeof(IAjustesDameListaValoresClasificacionCliente), ServiceLifetime.Scoped)]
public class AjustesDameListaValoresClasificacionCliente : IAjustesDameListaValoresClasificacionCliente
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeValoresClasificacionCliente repositorio;

    public AjustesDameListaValoresClasificacionCliente(IUnidadDeTrabajo p_unidadDeTrabajo,
        IRepositorioDeValoresClasificacionCliente repositorio)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = repositorio;
    }

    /// <summary>
    /// The nullable p_ggclatip_cod and the paging and sorting arguments go to the repository
    /// untouched. An empty repository result gives an empty array, since Select and ToArray just
    /// carry over whatever rows come back.
    /// </summary>
    public IAjustesDameListaValoresClasificacionCliente.ValorClasificacionCliente[] Ejecuta(
        string? p_ggclatip_cod,
        Dalrazo.Filtros.Condicion? p_filtros = null,
        Dalrazo.Filtros.Ordenacion? p_orden = null,
        int? p_pagina = null,
        int? p_elementos = null)
    {
        return unidadDeTrabajo
            .Ejecuta(() =>
            {
                return repositorio.DameLista(p_ggclatip_cod, p_filtros, p_orden, p_pagina, p_elementos);
            })
            .Select(p => new IAjustesDameListaValoresClasificacionCliente.ValorClasificacionCliente(
                p.Cod, p.Descrip))
            .ToArray();
    }
}
