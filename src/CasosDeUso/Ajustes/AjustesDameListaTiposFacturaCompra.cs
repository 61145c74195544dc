/*
 * Returns a page of purchase invoice types for one p_empgrupo_cod value. They are read from
 * IRepositorioDeAjustes inside the unit of work and reduced to code and description pairs.
 */
using System.Linq;

using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;
using Microsoft.Extensions.DependencyInjection;

using DameLista = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes.IAjustesDameListaTiposFacturaCompra;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Ajustes;

[CasoDeUso(typeof(DameLista), ServiceLifetime.Scoped)]
public class AjustesDameListaTiposFacturaCompra : DameLista
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeAjustes repositorio;

    public AjustesDameListaTiposFacturaCompra(
        IUnidadDeTrabajo p_unidadDeTrabajo,
        IRepositorioDeAjustes repositorio)
    {
        this.unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = repositorio;
    }

    /// <summary>
    /// p_empgrupo_cod is forwarded first, ahead of the filters and paging. ToArray inside the
    /// lambda enumerates the rows before unidadDeTrabajo.Ejecuta returns, and the outer Select then
    /// keeps Cod and Descrip.
    /// </summary>
    public DameLista.TipoFacturaCompra[] Ejecuta(string p_empgrupo_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        unidadDeTrabajo
            .Ejecuta(() => repositorio.DameListaTiposFacturaCompra(p_empgrupo_cod, p_filtros, p_orden, p_pagina, p_elementos).ToArray())
            .Select(p => new DameLista.TipoFacturaCompra(p.Cod, p.Descrip))
            .ToArray();
}
