/*
 * Returns the discount lines of one purchase invoice, identified by group, company, invoice type
 * and number, as an array of the interface's Descuento records. A single unit-of-work call first
 * asks the repository whether the invoice exists and may be viewed. Only then does it read the
 * filtered, ordered and paged discounts. Mapping to the output shape happens after that call has
 * returned.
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

[CasoDeUso(typeof(IDescuentosFacturaCompraDameLista), ServiceLifetime.Scoped)]
public class DescuentosFacturaCompraDameLista : IDescuentosFacturaCompraDameLista
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeFacturasCompra repositorio;

    public DescuentosFacturaCompraDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeFacturasCompra p_repositorio)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        repositorio = p_repositorio;
    }
    /// <inheritdoc/>
    public IDescuentosFacturaCompraDameLista.Descuento[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_factutipo_cod, int p_n_factura, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
    {
        var resultado = unidadDeTrabajo.Ejecuta(() =>
        {
            // The check has to come before the read. A missing invoice ends in NoExisteException
            // and a denied one in NoPermitidoException, each message formatted with the invoice
            // number. Any other verification value throws NotSupportedException.
            var resultado = repositorio.VerificaFactura(p_empgrupo_cod, p_emp_cod, p_factutipo_cod, p_n_factura, IRepositorioDeFacturasCompra.Permite.Ver);
            // ToArray in the Correcta branch enumerates the repository result inside the unit of
            // work's call, so the mapping below works on an array that is already filled.
            return resultado switch
            {
                IRepositorioDeFacturasCompra.VerificacionFactura.NoExiste => throw new NoExisteException(string.Format(Recursos.CasosDeUso.FacturasCompra.DescuentosFacturaCompraDameLista.NoExiste, p_n_factura)),
                IRepositorioDeFacturasCompra.VerificacionFactura.NoPermitido => throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.FacturasCompra.DescuentosFacturaCompraDameLista.NoPermitido, p_n_factura)),
                IRepositorioDeFacturasCompra.VerificacionFactura.Correcta => repositorio.DameListaDescuentosFacturas(p_empgrupo_cod, p_emp_cod, p_factutipo_cod, p_n_factura, p_filtros, p_orden, p_pagina, p_elementos).ToArray(),
                _ => throw new NotSupportedException()
            };
        });

        // Fields are copied one to one in the order the Descuento constructor takes them; an empty
        // page gives an empty array.
        return resultado.Select(p => new IDescuentosFacturaCompraDameLista.Descuento(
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
