/*
 * Returns a page of the lines of one purchase invoice. Inside one unit-of-work call the invoice is
 * checked with the Historica permission value, the same check used for the invoice header. The
 * lines are read with the optional filters, ordering and paging only when the check reports
 * Correcta. Each line row is then copied field by field into the interface's Linea record.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasCompra;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.FacturasCompra;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;
using System;
using System.Linq;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.FacturasCompra;

[CasoDeUso(typeof(ILineasFacturaCompraDameLista), ServiceLifetime.Scoped)]
public class LineasFacturaCompraDameLista : ILineasFacturaCompraDameLista
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeFacturasCompra repositorio;
    
    public LineasFacturaCompraDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeFacturasCompra repositorio)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = repositorio;
    }

    /// <summary>
    /// Filters and ordering may be null. Like the page and size, they are handed to the repository
    /// as given.
    /// </summary>
    public ILineasFacturaCompraDameLista.Linea[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, 
        string p_factutipo_cod,
        int p_n_factura, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos)
    {
        return unidadDeTrabajo
            .Ejecuta(() =>
            {
                // The lines are read only after this check. A missing or forbidden invoice stops
                // the call with an exception carrying the invoice number, formatted into this use
                // case's own resource messages.
                var verificacion = repositorio.VerificaFactura(p_empgrupo_cod, p_emp_cod, p_factutipo_cod, p_n_factura,
                    IRepositorioDeFacturasCompra.Permite.Historica);
                switch (verificacion)
                {
                    case IRepositorioDeFacturasCompra.VerificacionFactura.NoExiste:
                        throw new NoExisteException(
                            string.Format(Recursos.CasosDeUso.FacturasCompra.LineasFacturaCompraDameLista.NoExiste, p_n_factura));
                    case IRepositorioDeFacturasCompra.VerificacionFactura.Correcta:
                        // Only the Correcta branch returns. ToArray loads the lines inside the
                        // lambda, so the query has run before Ejecuta returns.
                        return repositorio.DameLineasFacturas(p_empgrupo_cod, p_emp_cod, p_factutipo_cod, p_n_factura,
                            p_filtros, p_orden, p_pagina, p_elementos).ToArray();
                    case IRepositorioDeFacturasCompra.VerificacionFactura.NoPermitido:
                        throw new NoPermitidoException(
                            string.Format(Recursos.CasosDeUso.FacturasCompra.LineasFacturaCompraDameLista.NoPermitido, p_n_factura));
                    // Unlisted VerificacionFactura values throw NotSupportedException rather than
                    // reading lines.
                    default: throw new NotSupportedException();
                }
            })
            .Select(p =>
            {
                // Unlike the invoice header, no flag is translated here, and every field is copied
                // unchanged.
                string V_Ggalbtip_cod = p.Ggalbtip_cod;
                int V_N_albaran = p.N_albaran;
                int V_N_lin = p.N_lin;
                string V_Gaart_cod = p.Gaart_cod;
                string V_Gaart_des = p.Gaart_des;
                string V_Descrip = p.Descrip;
                string V_Gaalmnom_cod = p.Gaalmnom_cod;
                string V_Gaalmnom_des = p.Gaalmnom_des;
                decimal V_C_uni1 = p.C_uni1;
                string V_Gaunitip_uni1 = p.Gaunitip_uni1;
                string V_Gaunitip_uni1_des = p.Gaunitip_uni1_des;
                decimal V_Pr_precio = p.Pr_precio;
                decimal V_Pj_dtomed = p.Pj_dtomed;
                decimal V_Importe = p.Importe;
                string V_Monedas_cod = p.Monedas_cod;
                string V_Monedas_des = p.Monedas_des;
                string V_Monedas_iso = p.Monedas_iso;
                
                // Arguments are positional and must keep the Linea constructor's order. Several
                // neighbours are strings or decimals, so a swap would still compile.
                return new ILineasFacturaCompraDameLista.Linea(
                    V_Ggalbtip_cod,
                    V_N_albaran,
                    V_N_lin,
                    V_Gaart_cod,
                    V_Gaart_des,
                    V_Descrip,
                    V_Gaalmnom_cod,
                    V_Gaalmnom_des,
                    V_C_uni1,
                    V_Gaunitip_uni1,
                    V_Gaunitip_uni1_des,
                    V_Pr_precio,
                    V_Pj_dtomed,
                    V_Importe,
                    V_Monedas_cod,
                    V_Monedas_des,
                    V_Monedas_iso
                );
            })
            .ToArray();
    }
}
