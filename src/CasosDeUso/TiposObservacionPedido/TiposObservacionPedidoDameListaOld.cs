/*
 * Lists order observation types: the repository's query runs inside the unit of work, and each row
 * is mapped to a TipoObservacionPedido record from the interface that keeps Cod and Descrip.
 */
using System.Linq;
using JetBrains.Annotations;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposObservacionPedido;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposObservacionPedido.ITiposObservacionPedidoDameListaOld;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.TiposObservacionPedido;

[CasoDeUso(typeof(ITiposObservacionPedidoDameListaOld),ServiceLifetime.Scoped)]
public class TiposObservacionPedidoDameListaOld : ITiposObservacionPedidoDameListaOld
{
    readonly IUnidadDeTrabajo unidadDeTrabajo;
    readonly IRepositorioDeTipoObservacionesPedido repositorio;

    public TiposObservacionPedidoDameListaOld(
        IUnidadDeTrabajo p_unidadDeTrabajo,
        IRepositorioDeTipoObservacionesPedido repositorio)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = repositorio;
    }

    /// <summary>
    /// The Filtros types are fully qualified because the file does not import that namespace. The
    /// paging values stay nullable and are forwarded as given.
    /// </summary>
    public TipoObservacionPedido[] Ejecuta(Dalrazo.Filtros.Condicion p_filtros,
        Dalrazo.Filtros.Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos)
    {
       var resultado = unidadDeTrabajo.Ejecuta(()=> repositorio.DameLista(p_filtros, p_orden,p_pagina,p_elementos));
       // An empty repository result gives an empty array.
       return resultado.Select(p => new TipoObservacionPedido(p.Cod, p.Descrip)).ToArray();
    }
    
}
