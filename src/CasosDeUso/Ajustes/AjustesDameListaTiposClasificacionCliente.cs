/*
 * Returns a page of client classification types. It runs the repository query through the unit of
 * work's Ejecuta and copies each row into TipoClasificacionCliente. Filters, ordering, page number
 * and page size reach the repository unchanged, and this class adds no checks of its own.
 */
using System.Linq;

using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;
using Microsoft.Extensions.DependencyInjection;

using DameLista = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes.IAjustesDameListaTiposClasificacionCliente;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Ajustes;

[CasoDeUso(typeof(DameLista), ServiceLifetime.Scoped)]
public class AjustesDameListaTiposClasificacionCliente : DameLista
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeTiposClasificacionCliente repositorio;

    public AjustesDameListaTiposClasificacionCliente(
        IUnidadDeTrabajo p_unidadDeTrabajo,
        IRepositorioDeTiposClasificacionCliente repositorio)
    {
        this.unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = repositorio;
    }

    /// <summary>
    /// Arguments go by position, so they must stay in the same order as the record's constructor.
    /// The last one is read from Ggclatip_pad rather than the Gaclatip_pad used for articles. An
    /// empty result gives an empty array.
    /// </summary>
    public DameLista.TipoClasificacionCliente[] Ejecuta(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        unidadDeTrabajo.Ejecuta(() => this.repositorio.DameLista(p_filtros, p_orden, p_pagina, p_elementos))
            .Select(p => new DameLista.TipoClasificacionCliente(
                p.Cod,
                p.Descrip,
                p.Codlibre_sn,
                p.Num_sn,
                p.N_digitos,
                p.N_decim,
                p.Ggclatip_pad
            )
        ).ToArray();
}
