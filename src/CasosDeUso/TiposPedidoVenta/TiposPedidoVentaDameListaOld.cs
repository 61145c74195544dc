/*
 * Lists sale-order types for a company group: the query goes to the
 * IAjustesDameListaTiposPedidoVenta use case with the same arguments, and each returned item
 * becomes this interface's TipoPedidoVenta record.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Empresas;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposPedidoVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Filtros;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposPedidoVenta.ITiposPedidoVentaDameListaOld;


namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.TiposPedidoVenta;

[CasoDeUso(typeof(ITiposPedidoVentaDameListaOld), ServiceLifetime.Scoped)]
public class TiposPedidoVentaDameListaOld : ITiposPedidoVentaDameListaOld
{
    readonly IUnidadDeTrabajo unidadDeTrabajo;
    readonly IAjustesDameListaTiposPedidoVenta casoUsoDelegado; 

    public TiposPedidoVentaDameListaOld(IUnidadDeTrabajo p_unidadDeTrabajo,
        IAjustesDameListaTiposPedidoVenta casoUsoDelegado)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        this.casoUsoDelegado = casoUsoDelegado;
    }

    public TipoPedidoVenta[] Ejecuta(string p_empgrupo_cod, 
        Condicion p_filtros, 
        Ordenacion p_orden, 
        int? p_pagina, 
        int? p_elementos)
    {
        // The group code, filters, order and paging values go on unchanged, and no checks or
        // defaults are applied here.
        var listaTiposPedidoVentas = casoUsoDelegado.Ejecuta(p_empgrupo_cod, p_filtros, p_orden, p_pagina, p_elementos);

      // The delegate's items are converted by Cod and Descrip into a new array, keeping the same
      // order and count.
      return listaTiposPedidoVentas.Select(p => new TipoPedidoVenta(p.Cod, p.Descrip)).ToArray();
    }
}
