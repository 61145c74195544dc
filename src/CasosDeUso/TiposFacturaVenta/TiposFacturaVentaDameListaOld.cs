/*
 * Lists sale-invoice types for the group code p_empgrupo_cod. The repository is queried inside the
 * unit of work, and the Cod and Descrip of each row are copied into the interface's
 * TipoFacturaVenta record.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Empresas;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposFacturaVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Filtros;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposFacturaVenta.ITiposFacturaVentaDameListaOld;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.TiposFacturaVenta;

[CasoDeUso(typeof(ITiposFacturaVentaDameListaOld), ServiceLifetime.Scoped)]
public class TiposFacturaVentaDameListaOld : ITiposFacturaVentaDameListaOld
{
    readonly IUnidadDeTrabajo unidadDeTrabajo;
    readonly IRepositorioDeTiposFacturaVenta repositorio;

    public TiposFacturaVentaDameListaOld(IUnidadDeTrabajo p_unidadDeTrabajo, 
        IRepositorioDeTiposFacturaVenta repositorio)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = repositorio;
    }

    public TipoFacturaVenta[] Ejecuta(string p_empgrupo_cod,
        Condicion p_filtros,
        Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos)
    {
        // ToArray inside the lambda enumerates the rows while the call to unidadDeTrabajo.Ejecuta
        // is still in progress, so the later Select works only on an in-memory array.
        var resultado  = unidadDeTrabajo.Ejecuta(()=> 
            repositorio.DameLista(p_empgrupo_cod, p_filtros, p_orden, p_pagina,p_elementos).ToArray());
        // One output item is made per row, in the same order.
        return resultado.Select(p=>new TipoFacturaVenta(p.Cod, p.Descrip)).ToArray();
    }
}
