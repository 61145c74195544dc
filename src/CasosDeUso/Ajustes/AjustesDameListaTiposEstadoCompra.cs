/*
 * Returns a page of purchase status types, each reduced to its code and description.
 */
using System.Linq;

using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;
using Microsoft.Extensions.DependencyInjection;

using DameLista = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes.IAjustesDameListaTiposEstadoCompra;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Ajustes;

[CasoDeUso(typeof(DameLista), ServiceLifetime.Scoped)]
public class AjustesDameListaTiposEstadoCompra : DameLista
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    /// <summary>
    /// Typed as IRepositorioDeAjustes rather than a repository for this list alone. The same type
    /// is injected into the purchase invoice and delivery note observation lists, and this class
    /// calls only DameListaTiposEstadoCompra on it.
    /// </summary>
    private readonly IRepositorioDeAjustes repositorio;

    public AjustesDameListaTiposEstadoCompra(
        IUnidadDeTrabajo p_unidadDeTrabajo,
        IRepositorioDeAjustes p_repositorio)
    {
        this.unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = p_repositorio;
    }

    /// <summary>
    /// Filters, ordering and paging go to the repository unchanged inside unidadDeTrabajo.Ejecuta.
    /// The rows are then mapped to TipoEstadoCompra, and a query with no rows gives an empty array.
    /// </summary>
    public DameLista.TipoEstadoCompra[] Ejecuta(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
    unidadDeTrabajo
        .Ejecuta(() => repositorio.DameListaTiposEstadoCompra(p_filtros, p_orden, p_pagina, p_elementos))
        .Select(p => new DameLista.TipoEstadoCompra(p.Cod, p.Descrip)).ToArray();
}
