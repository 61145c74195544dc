/*
 * Lists article observation types: the repository query runs through unidadDeTrabajo.Ejecuta, and
 * each row is copied into a TiposObservacionArticulo record from the interface, keeping only Cod
 * and Descrip.
 */
using System.Linq;
using JetBrains.Annotations;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposObservacionArticulo;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.TiposObservacionArticulo;

using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposObservacionArticulo.ITiposObservacionArticuloDameListaOld;

[CasoDeUso(typeof(ITiposObservacionArticuloDameListaOld), ServiceLifetime.Scoped)]
public class TiposObservacionArticuloDameListaOld : ITiposObservacionArticuloDameListaOld
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeTipoObservacionesArticulo repositorio;

    public TiposObservacionArticuloDameListaOld(IUnidadDeTrabajo p_unidadDeTrabajo, 
        IRepositorioDeTipoObservacionesArticulo repositorio)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = repositorio;
    }

    public TiposObservacionArticulo[] Ejecuta(Condicion p_filtros, 
        Ordenacion p_orden, 
        int? p_pagina, 
        int? p_elementos)
    {
       // Filters, order and the nullable page and page size reach the repository unchanged, and
       // this class sets no defaults.
       var resultado =  unidadDeTrabajo.Ejecuta(()=> repositorio.DameLista(p_filtros,p_orden, p_pagina, p_elementos));
       // An empty repository result gives an empty array, not null.
       return resultado.Select(p=>new TiposObservacionArticulo(p.Cod,p.Descrip)).ToArray();
    }
}
