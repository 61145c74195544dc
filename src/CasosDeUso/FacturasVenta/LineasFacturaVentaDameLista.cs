/*
 * Returns the lines of one sales invoice, filtered, ordered and paged, as the interface's Linea
 * records. Verification and reading share one unit-of-work call: the repository first checks that
 * the invoice exists and may be viewed, and only then reads its lines. Mapping to the output shape
 * happens after that call.
 */
using System;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.FacturasVenta;

[CasoDeUso(typeof(ILineasFacturaVentaDameLista), ServiceLifetime.Scoped)]
public class LineasFacturaVentaDameLista : ILineasFacturaVentaDameLista
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeFacturasVenta repositorio;

    public LineasFacturaVentaDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeFacturasVenta repositorio)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = repositorio;
    }
    /// <inheritdoc/>
    public ILineasFacturaVentaDameLista.Linea[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_factutipo_cod, int p_n_factura, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
    {
        // ToArray in the Existe branch enumerates the repository's lines while still inside the
        // unit of work's call.
        var resultado = unidadDeTrabajo.Ejecuta(() =>
        {
            // Here the success value is Existe. NoExiste becomes NoExisteException and NoPermitido
            // becomes NoPermitidoException, both carrying the invoice number. Anything else throws
            // NotSupportedException, so no lines are read unless the check passes.
            var resultado = repositorio.VerificaFactura(p_empgrupo_cod, p_emp_cod, p_factutipo_cod, p_n_factura, IRepositorioDeFacturasVenta.Permite.Ver);
            return resultado switch
            {
                IRepositorioDeFacturasVenta.VerificacionFactura.NoExiste => throw new NoExisteException(string.Format(Recursos.CasosDeUso.FacturasVenta.LineasFacturaVentaDameFicha.NoExiste, p_n_factura)),
                IRepositorioDeFacturasVenta.VerificacionFactura.NoPermitido => throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.FacturasVenta.LineasFacturaVentaDameFicha.NoPermitido, p_n_factura)),
                IRepositorioDeFacturasVenta.VerificacionFactura.Existe => repositorio.DameLineasFacturas(p_empgrupo_cod, p_emp_cod, p_factutipo_cod, p_n_factura, p_filtros, p_orden, p_pagina, p_elementos).ToArray(),
                _ => throw new NotSupportedException()
            };
        });

        // Fields are copied one to one in the order the Linea constructor expects. Many of them
        // share a type, so reordering them here would swap values without a compile error. An
        // empty page maps to an empty array.
        return resultado.Select(p => new ILineasFacturaVentaDameLista.Linea(
                p.Ggalbtip_cod,
                p.N_albaran,
                p.N_lin,
                p.Gaart_cod,
                p.Gaart_des,
                p.Descrip,
                p.Gaalmnom_cod,
                p.Gaalmnom_des,
                p.C_uni1,
                p.Gaunitip_uni1,
                p.Gaunitip_uni1_des,
                p.Pr_precio,
                p.Pj_dtomed,
                p.Importe,
                p.Monedas_cod,
                p.Monedas_des,
                p.Monedas_iso
        )).ToArray();

    }
}
