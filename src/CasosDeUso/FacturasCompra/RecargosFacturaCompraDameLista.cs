/*
 * Verifies a purchase invoice with viewing permission. When it exists, it reads the page of
 * surcharges chosen by the caller's filters, order, page and page size, then copies each into the
 * contract's Recargo after the unit of work ends.
 */
using System;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasCompra;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.FacturasCompra;

/// <summary>
/// Returns the surcharges of one purchase invoice, using the purchase repository's own existence and
/// permission checks.
/// </summary>
[CasoDeUso(typeof(IRecargosFacturaCompraDameLista), ServiceLifetime.Scoped)]
public class RecargosFacturaCompraDameLista : IRecargosFacturaCompraDameLista
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeFacturasCompra repositorio;

    public RecargosFacturaCompraDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeFacturasCompra p_repositorio)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        repositorio = p_repositorio;
    }
    /// <inheritdoc/>
    public IRecargosFacturaCompraDameLista.Recargo[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_factutipo_cod, int p_n_factura, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
    {
        // The check and the read share one unit of work, so surcharges are read only when the
        // invoice was found viewable.
        var resultado = unidadDeTrabajo.Ejecuta(() =>
        {
            // Permite.Ver is the permission checked. Both error messages are formatted with the
            // invoice number alone.
            var resultado = repositorio.VerificaFactura(p_empgrupo_cod, p_emp_cod, p_factutipo_cod, p_n_factura, IRepositorioDeFacturasCompra.Permite.Ver);
            // The switch returns the surcharges only for Existe; NoExiste and NoPermitido throw,
            // and any other value gives NotSupportedException. ToArray runs the read inside the
            // unit of work, and filter, order and paging values go to the repository unchanged.
            return resultado switch
            {
                IRepositorioDeFacturasCompra.VerificacionFactura.NoExiste => throw new NoExisteException(string.Format(Recursos.CasosDeUso.FacturasCompra.RecargosFacturaCompraDameLista.NoExiste, p_n_factura)),
                IRepositorioDeFacturasCompra.VerificacionFactura.NoPermitido => throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.FacturasCompra.RecargosFacturaCompraDameLista.NoPermitido, p_n_factura)),
                IRepositorioDeFacturasCompra.VerificacionFactura.Existe => repositorio.DameListaRecargosFacturas(p_empgrupo_cod, p_emp_cod, p_factutipo_cod, p_n_factura, p_filtros, p_orden, p_pagina, p_elementos).ToArray(),
                _ => throw new NotSupportedException()
            };
        });

        // Each surcharge keeps its base, percentage and amount as the repository gives them;
        // nothing is recalculated here.
        return resultado.Select(p => new IRecargosFacturaCompraDameLista.Recargo(
                p.Ggdtotip_cod,
                p.Ggdtotip_des,
                p.Base,
                p.Pj_dto,
                p.Importe,
                p.Monedas_cod,
                p.Monedas_des,
                p.Monedas_iso)).ToArray();
    }
}
