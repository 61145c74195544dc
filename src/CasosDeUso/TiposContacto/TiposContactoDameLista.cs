/*
 * Returns the contact types as an array. The repository list call runs inside the unit of work,
 * with the caller's filter, sort and paging values passed through unchanged. Each returned row
 * then becomes a TipoContacto built from its Contacto value alone.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposContacto;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;
using System.Linq;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposContacto.ITiposContactoDameLista;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.TiposContacto;

[CasoDeUso(typeof(ITiposContactoDameLista), ServiceLifetime.Scoped)]
public class TiposContactoDameLista : ITiposContactoDameLista
{
    readonly IUnidadDeTrabajo unidadDeTrabajo;
    readonly IRepositorioDeTiposContacto repositorio;

    public TiposContactoDameLista
    (
        IUnidadDeTrabajo p_unidadDeTrabajo,
        IRepositorioDeTiposContacto repositorio
    )
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = repositorio;
    }

    /// <summary>
    /// All four arguments are nullable and forwarded as they are, so the repository decides what a
    /// null filter, order, page or page size means.
    /// </summary>
    public TipoContacto[] Ejecuta
    (
        Condicion? p_filtros,
        Ordenacion? p_orden,
        int? p_pagina,
        int? p_elementos
    ) => 
    unidadDeTrabajo.Ejecuta
    (
        () =>
        {
            // Only the repository read sits inside the lambda. Mapping to TipoContacto runs on the
            // value Ejecuta returns, and ToArray builds the final array.
            return repositorio.DameLista
            (
                p_filtros,
                p_orden,
                p_pagina,
                p_elementos
            );
        }
    ).Select
    (
        p => 
        new TipoContacto
        (
            p.Contacto
        )
    ).ToArray();
}
