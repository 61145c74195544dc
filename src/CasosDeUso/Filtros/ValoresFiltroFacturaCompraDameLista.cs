/*
 * Returns the selectable values for one purchase-invoice filter field as Valor entries of code,
 * description and optional parent. UUEE, Proveedor and FormaPago come from the generic DameValores
 * lookup in pages of 5. Tipo and Factura are quick-search lists of up to 40 rows with a fixed
 * ordering, and any other field throws ParametrosIncorrectosException. Work is wrapped in
 * unidadDeTrabajo.Ejecuta.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;
using Dalrazo.Utilidades;
using System.Linq;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Filtros;

[CasoDeUso(typeof(IValoresFiltroFacturaCompraDameLista), ServiceLifetime.Scoped)]
public class ValoresFiltroFacturaCompraDameLista : IValoresFiltroFacturaCompraDameLista
{
    private readonly IRepositorioDeFiltrosFacturaCompra repositorioFiltrosFactura;
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeFacturasCompra repositorioDeFacturas;

    private const int ElementosBusquedaRapida = 40;
    private const int Elementos = 5;

    public ValoresFiltroFacturaCompraDameLista(IUnidadDeTrabajo p_unidadDeTrabajo,
        IRepositorioDeFiltrosFacturaCompra repositorioFiltrosFactura, 
        IRepositorioDeFacturasCompra repositorioDeFacturas)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorioFiltrosFactura = repositorioFiltrosFactura;
        this.repositorioDeFacturas= repositorioDeFacturas;
    }
    
    public IValoresFiltroFacturaCompraDameLista.Valor[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, IValoresFiltroFacturaCompraDameLista.Campo p_campo, Condicion p_filtros, int? p_pagina)
    {
        return unidadDeTrabajo.Ejecuta(() =>
        {
            switch (p_campo)
            {
                case IValoresFiltroFacturaCompraDameLista.Campo.UUEE:
                case IValoresFiltroFacturaCompraDameLista.Campo.Proveedor:
                case IValoresFiltroFacturaCompraDameLista.Campo.FormaPago:
                    // The three generic fields share one call distinguished by
                    // p_campo.ValorEnum(), and only these keep the repository's Padre.
                    return repositorioFiltrosFactura
                        .DameValores(p_empgrupo_cod, p_emp_cod, p_campo.ValorEnum(), p_filtros, p_pagina, Elementos)
                        .Select(p => new IValoresFiltroFacturaCompraDameLista.Valor(p.Cod, p.Descrip, p.Padre))
                        .ToArray();
                
                case IValoresFiltroFacturaCompraDameLista.Campo.Tipo:
                    // Invoice types come from a separate repository query ordered by description,
                    // with no parent.
                    return repositorioFiltrosFactura
                        .DameTipos(p_empgrupo_cod, p_emp_cod, p_filtros, Ordenacion.Crea($"descrip:asc"), p_pagina, ElementosBusquedaRapida)
                        .Select(p => new IValoresFiltroFacturaCompraDameLista.Valor(p.Cod, p.Descrip, null))
                        .ToArray();

                case IValoresFiltroFacturaCompraDameLista.Campo.Factura:
                    // Rows are sorted by invoice type, then by number. The value code is only
                    // N_factura as text, while the description joins type and number, so type "A"
                    // with number 12 gives code "12" and description "A/12".
                    return repositorioDeFacturas
                        .DameListaFacturas(p_empgrupo_cod, p_emp_cod, p_filtros, Ordenacion.Crea("factutipo_cod:asc,n_factura:asc"), p_pagina, ElementosBusquedaRapida)
                        .Select(p=>new IValoresFiltroFacturaCompraDameLista.Valor(p.N_factura.ToString(),$"{p.Factutipo_cod}/{p.N_factura}", null))
                        .ToArray();

                // Reached by any Campo not listed above, including undefined enum values.
                default:
                    throw new ParametrosIncorrectosException();
            }
        });
    }
}
