/*
 * Lists client observation types. The repository's filtered, ordered and paged query runs through
 * the unit of work, and each row is mapped to the interface's TiposObservacionCliente record.
 */
using System.Linq;
using JetBrains.Annotations;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposObservacionCliente;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.TiposObservacionCliente;

using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposObservacionCliente.ITiposObservacionClienteDameListaOld;

[CasoDeUso(typeof(ITiposObservacionClienteDameListaOld), ServiceLifetime.Scoped)]
public class TiposObservacionClienteDameListaOld : ITiposObservacionClienteDameListaOld
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeTipoObservacionesCliente repositorio;

    /// <summary>
    /// Both dependencies come from dependency injection, under the scoped registration declared by
    /// the attribute above.
    /// </summary>
    public TiposObservacionClienteDameListaOld(IUnidadDeTrabajo p_unidadDeTrabajo, 
        IRepositorioDeTipoObservacionesCliente repositorio)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = repositorio;
    }

    public TiposObservacionCliente[] Ejecuta(Condicion p_filtros,
        Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos)
    {
        // The repository result is returned from the unit-of-work call unchanged and is mapped
        // only afterwards.
        var resultado = unidadDeTrabajo.Ejecuta(()=> repositorio.DameLista(p_filtros, p_orden, p_pagina, p_elementos));
        // Only Cod and Descrip survive the mapping, and any other value the repository rows carry
        // is dropped.
        return resultado.Select(p=>new TiposObservacionCliente(p.Cod, p.Descrip)).ToArray();
    }
}
