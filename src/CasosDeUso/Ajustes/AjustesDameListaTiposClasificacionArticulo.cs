/*
 * Returns a page of article classification types. The repository query runs inside the unit of
 * work's Ejecuta, and each returned row is copied into the interface's own
 * TipoClasificacionArticulo record. Filters, ordering, page number and page size reach the
 * repository unchanged, so any checking of them is left to the repository.
 */
using System.Linq;

using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;
using Microsoft.Extensions.DependencyInjection;

using DameLista = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes.IAjustesDameListaTiposClasificacionArticulo;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Ajustes;

[CasoDeUso(typeof(DameLista), ServiceLifetime.Scoped)]
public class AjustesDameListaTiposClasificacionArticulo : DameLista
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeTiposClasificacionArticulo repositorio;

    public AjustesDameListaTiposClasificacionArticulo(
        IUnidadDeTrabajo p_unidadDeTrabajo,
        IRepositorioDeTiposClasificacionArticulo repositorio)
    {
        this.unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = repositorio;
    }

    /// <summary>
    /// The seven values are passed by position, so they must stay in the same order as the record's
    /// constructor. An empty query result gives an empty array.
    /// </summary>
    public DameLista.TipoClasificacionArticulo[] Ejecuta(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        unidadDeTrabajo.Ejecuta(() => this.repositorio.DameLista(p_filtros, p_orden, p_pagina, p_elementos))
            .Select(p => new DameLista.TipoClasificacionArticulo(
                p.Cod,
                p.Descrip,
                p.Codlibre_sn,
                p.Num_sn,
                p.N_digitos,
                p.N_decim,
                p.Gaclatip_pad
                )
            ).ToArray();
}
