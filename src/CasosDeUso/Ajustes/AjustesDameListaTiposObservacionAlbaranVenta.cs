/*
 * Returns a page of observation types for sales delivery notes as code and description pairs. It
 * calls DameListaTiposObservacionAlbaranVenta on IRepositorioDeAjustes inside the unit of work.
 */
using System.Linq;

using Microsoft.Extensions.DependencyInjection;

using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;

using DameLista = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes.IAjustesDameListaTiposObservacionAlbaranVenta;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Ajustes;

[CasoDeUso(typeof(DameLista), ServiceLifetime.Scoped)]
public class AjustesDameListaTiposObservacionAlbaranVenta : DameLista
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeAjustes repositorio;

    public AjustesDameListaTiposObservacionAlbaranVenta(
        IUnidadDeTrabajo p_unidadDeTrabajo,
        IRepositorioDeAjustes p_repositorio)
    {
        this.unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = p_repositorio;
    }

    /// <summary>
    /// Filters, ordering and paging are forwarded unchanged. Each row keeps only Cod and Descrip,
    /// and an empty result gives an empty array. Here TipoObservacionAlbaran is the nested type of
    /// IAjustesDameListaTiposObservacionAlbaranVenta, through this file's alias.
    /// </summary>
    public DameLista.TipoObservacionAlbaran[] Ejecuta(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        this.unidadDeTrabajo.Ejecuta(() => repositorio.DameListaTiposObservacionAlbaranVenta(p_filtros, p_orden, p_pagina, p_elementos))
            .Select(p => new DameLista.TipoObservacionAlbaran(p.Cod, p.Descrip)).ToArray();
}
