/*
 * Lists sale-offer state types: the repository query runs through the unit of work, and each
 * returned row is turned into the interface's own TipoEstadoOfertaVenta record, which holds only
 * Cod and Descrip.
 */
using System.Linq;
using JetBrains.Annotations;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposEstadoOfertaVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposEstadoOfertaVenta.ITiposEstadoOfertaVentaDameListaOld;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.TiposEstadoOfertaVenta;

[CasoDeUso(typeof(ITiposEstadoOfertaVentaDameListaOld), ServiceLifetime.Scoped)]
public class TiposEstadoOfertaVentaDameListaOld : ITiposEstadoOfertaVentaDameListaOld
{
    readonly IUnidadDeTrabajo unidadDeTrabajo;
    readonly IRepositorioDeEstadosOfertasVenta repositorio;

    public TiposEstadoOfertaVentaDameListaOld(IUnidadDeTrabajo p_unidadDeTrabajo, 
        IRepositorioDeEstadosOfertasVenta repositorio)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = repositorio;
    }

    public TipoEstadoOfertaVenta[] Ejecuta(Condicion p_filtros, 
        Ordenacion p_orden, 
        int? p_pagina, 
        int? p_elementos)
    {
        // The lambda returns the repository's result as is. Filter, order and paging values, nulls
        // included, are passed on without any checks in this class.
        var resultado =  unidadDeTrabajo.Ejecuta(()=>repositorio.DameLista(p_filtros, p_orden,p_pagina, p_elementos));
        // Mapping keeps the row order and count, and an empty result gives an empty array.
        return resultado.Select(p=>new TipoEstadoOfertaVenta(p.Cod,p.Descrip)).ToArray();
    }
}
