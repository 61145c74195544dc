/*
 * Returns a page of sales invoice types for one p_empgrupo_cod value. They are read from
 * IRepositorioDeTiposFacturaVenta inside the unit of work and reduced to code and description
 * pairs.
 */
using System.Linq;

using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;
using Microsoft.Extensions.DependencyInjection;

using DameLista = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes.IAjustesDameListaTiposFacturaVenta;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Ajustes;

[CasoDeUso(typeof(DameLista), ServiceLifetime.Scoped)]
public class AjustesDameListaTiposFacturaVenta : DameLista
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeTiposFacturaVenta repositorio;

    public AjustesDameListaTiposFacturaVenta(
        IUnidadDeTrabajo p_unidadDeTrabajo,
        IRepositorioDeTiposFacturaVenta repositorio)
    {
        this.unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = repositorio;
    }

    /// <summary>
    /// The group code goes to DameLista before the filters, ordering and paging. The inner ToArray
    /// finishes enumeration before unidadDeTrabajo.Ejecuta returns, and an empty result ends as an
    /// empty array.
    /// </summary>
    public DameLista.TipoFacturaVenta[] Ejecuta(string p_empgrupo_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        unidadDeTrabajo
            .Ejecuta(() => repositorio.DameLista(p_empgrupo_cod, p_filtros, p_orden, p_pagina, p_elementos).ToArray())
            .Select(p => new DameLista.TipoFacturaVenta(p.Cod, p.Descrip))
            .ToArray();
}
