/*
 * Returns a page of sales status types. They are read through IRepositorioDeTiposEstadoCliente and
 * exposed as the interface's TipoEstadoCliente records.
 */
using System.Linq;

using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;
using Microsoft.Extensions.DependencyInjection;

using DameLista = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes.IAjustesDameListaTiposEstadoVenta;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Ajustes;

[CasoDeUso(typeof(DameLista), ServiceLifetime.Scoped)]
public class AjustesDameListaTiposEstadoVenta : DameLista
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeTiposEstadoCliente repositorio;

    public AjustesDameListaTiposEstadoVenta(
        IUnidadDeTrabajo p_unidadDeTrabajo,
        IRepositorioDeTiposEstadoCliente repositorio)
    {
        this.unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = repositorio;
    }

    /// <summary>
    /// The repository call runs inside unidadDeTrabajo.Ejecuta, and only Cod and Descrip are copied
    /// from each row. An empty result gives an empty array. Page number and size may be null and
    /// are forwarded as they are.
    /// </summary>
    public DameLista.TipoEstadoCliente[] Ejecuta(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        unidadDeTrabajo.Ejecuta(() => this.repositorio.DameLista(p_filtros, p_orden, p_pagina, p_elementos))
               .Select(p => new DameLista.TipoEstadoCliente(p.Cod, p.Descrip))
               .ToArray();
}
