/*
 * Lists the due dates of sales invoices for a group and company, filtered, ordered and paged,
 * without checking any single invoice. The repository's DameListaVcto runs inside the unit of work
 * and returns a page of items plus four page markers. The markers are passed to the Resultados
 * record unchanged, while each item is mapped to a ResultadosCobro.
 */
using System;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;
namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.FacturasVenta;

[CasoDeUso(typeof(IVencimientosFacturaVentaDameLista), ServiceLifetime.Scoped)]
public class VencimientosFacturaVentaDameLista : IVencimientosFacturaVentaDameLista
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeFacturasVenta repositorio;

    public VencimientosFacturaVentaDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeFacturasVenta repositorio)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = repositorio;
    }

    public IVencimientosFacturaVentaDameLista.Resultados Ejecuta(string p_empgrupo_cod, string p_emp_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
    {
        // Unlike the per-invoice use cases, there is no existence or permission check; the whole
        // read is this one repository call.
        var resultado = unidadDeTrabajo.Ejecuta(() => repositorio.DameListaVcto(p_empgrupo_cod, p_emp_cod, p_filtros, p_orden, p_pagina, p_elementos));
        // Situacion is matched case-sensitively: exactly "COBRADO" gives Cobrado and "PENDIENTE"
        // gives Pendiente. Any other text, including null, throws NotSupportedException, and
        // because ToArray runs the mapping here, one such row makes the whole call fail.
        return new IVencimientosFacturaVentaDameLista.Resultados(
                resultado.Elementos.Select(p => new IVencimientosFacturaVentaDameLista.Resultados.ResultadosCobro(
                p.N_sec,
                p.F_vcto,
                p.I_monemp,
                p.Tefect_cod,
                p.Tefect_des,
                p.Cfestado_cod,
                p.Cfestado_des,
                p.Factutipo_cod,
                p.Factutipo_des,
                p.N_factura,
                p.F_factura,
                p.S_factura,
                p.Ggclipr_cod,
                p.Ggclipr_nom,
                p.Rsocial_cod,
                p.Rsocial_nom,
                p.Situacion switch
                {
                    "COBRADO" => IVencimientosFacturaVentaDameLista.Resultados.ResultadosCobro.FiltroTipo.Cobrado,
                    "PENDIENTE" => IVencimientosFacturaVentaDameLista.Resultados.ResultadosCobro.FiltroTipo.Pendiente,
                    _ => throw new NotSupportedException()
                },
                p.Monedas_cod,
                p.Monedas_des

                )).ToArray(), 
                resultado.PaginaPrimera, 
                resultado.PaginaAnterior, 
                resultado.PaginaSiguiente, 
                resultado.PaginaUltima);
    }
}
