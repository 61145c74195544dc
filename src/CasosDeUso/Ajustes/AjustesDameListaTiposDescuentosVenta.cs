/*
 * Returns a page of sales discount types as code and description pairs. The types are read through
 * their own repository inside the unit of work's Ejecuta.
 */
using System.Linq;

using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;
using Microsoft.Extensions.DependencyInjection;

using DameLista = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes.IAjustesDameListaTiposDescuentosVenta;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Ajustes;

/// <summary>
/// The attribute pairs this class with the DameLista alias, which here names
/// IAjustesDameListaTiposDescuentosVenta, and with scoped lifetime.
/// </summary>
[CasoDeUso(typeof(DameLista), ServiceLifetime.Scoped)]
public class AjustesDameListaTiposDescuentosVenta : DameLista
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeTiposDescuentosVenta repositorio;

    public AjustesDameListaTiposDescuentosVenta(
        IUnidadDeTrabajo p_unidadDeTrabajo,
        IRepositorioDeTiposDescuentosVenta repositorio)
    {
        this.unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = repositorio;
    }

    /// <summary>
    /// ToArray inside the lambda enumerates the repository result before unidadDeTrabajo.Ejecuta
    /// returns, so the outer Select only maps an in-memory array. Only Cod and Descrip are kept
    /// from each row.
    /// </summary>
    public DameLista.TipoDescuentoVenta[] Ejecuta(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        unidadDeTrabajo.Ejecuta(() => this.repositorio.DameLista(p_filtros, p_orden, p_pagina, p_elementos).ToArray())
            .Select(p => new DameLista.TipoDescuentoVenta(p.Cod, p.Descrip)).ToArray();
}
