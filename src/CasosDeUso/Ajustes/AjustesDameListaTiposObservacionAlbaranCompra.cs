/*
 * Returns a page of observation types for purchase delivery notes as code and description pairs.
 * It calls DameListaTiposObservacionAlbaranCompra on IRepositorioDeAjustes inside the unit of
 * work.
 */
using System.Linq;

using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;
using Microsoft.Extensions.DependencyInjection;

using DameLista = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes.IAjustesDameListaTiposObservacionAlbaranCompra;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Ajustes;

[CasoDeUso(typeof(DameLista), ServiceLifetime.Scoped)]
public class AjustesDameListaTiposObservacionAlbaranCompra : DameLista
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeAjustes repositorio;

    public AjustesDameListaTiposObservacionAlbaranCompra(
        IUnidadDeTrabajo p_unidadDeTrabajo,
        IRepositorioDeAjustes p_repositorio)
    {
        this.unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = p_repositorio;
    }

    /// <summary>
    /// TipoObservacionAlbaran resolves through this file's DameLista alias, so it is the nested
    /// type of IAjustesDameListaTiposObservacionAlbaranCompra. The sales file's type with the same
    /// name resolves through its own alias.
    /// </summary>
    public DameLista.TipoObservacionAlbaran[] Ejecuta(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        unidadDeTrabajo.Ejecuta(() => repositorio.DameListaTiposObservacionAlbaranCompra(p_filtros, p_orden, p_pagina, p_elementos))
        .Select(p => new DameLista.TipoObservacionAlbaran(p.Cod, p.Descrip)).ToArray();
}
