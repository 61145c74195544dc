/*
 * Lists a company's sales invoices page by page. Inside the unit of work, the company is checked
 * through IVerificaciones.VerificaEmpresa, and then DameListaFacturas applies the caller's
 * filters, order and paging. No per-invoice VerificaFactura runs here. After the unit of work
 * returns, each row is mapped to ResultadosFactura the same way the single-invoice case maps its
 * record. The repository's page links are copied into Resultados unchanged.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.FacturasVenta
{
    [CasoDeUso(typeof(IFacturasVentaDameLista), ServiceLifetime.Scoped)]
    public class FacturasVentaDameLista : IFacturasVentaDameLista
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeFacturasVenta repositorio;
        /// <summary>
        /// Company-level checks, used only for VerificaEmpresa before the listing query.
        /// </summary>
        private readonly IVerificaciones verificaciones;

        public FacturasVentaDameLista(
            IUnidadDeTrabajo p_unidadDeTrabajo,
            IRepositorioDeFacturasVenta p_repositorio,
            IVerificaciones p_verificaciones)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = p_repositorio;
            this.verificaciones = p_verificaciones;
        }

        /// <summary>
        /// p_pagina and p_elementos are nullable and are passed through as they are, so what null
        /// means is left to the repository.
        /// </summary>
        public IFacturasVentaDameLista.Resultados Ejecuta(
            string p_empgrupo_cod,
            string p_emp_cod,
            Dalrazo.Filtros.Condicion p_filtros,
            Dalrazo.Filtros.Ordenacion p_orden,
            int? p_pagina,
            int? p_elementos)
        {
            var listado = unidadDeTrabajo.Ejecuta(
                () =>
                {
                    // Runs first, so the query is issued only after the company check has returned
                    // normally.
                    verificaciones.VerificaEmpresa(p_empgrupo_cod, p_emp_cod);

                    return repositorio.DameListaFacturas(p_empgrupo_cod, p_emp_cod, p_filtros, p_orden, p_pagina, p_elementos);
                }
            );
            // Mapping happens outside the unit of work. Each row's Contabilizada must be "S" or
            // "N", and its Direccion_fac and Email must be non-null. One bad row throws and no
            // page is returned, since ToArray builds the array in one pass. PaginaPrimera,
            // PaginaAnterior, PaginaSiguiente and PaginaUltima come straight from the listing, so
            // the caller navigates with the repository's own page values.
            return new IFacturasVentaDameLista.Resultados(
                listado.Elementos
                    .Select(
                        p => new IFacturasVentaDameLista.Resultados.ResultadosFactura(
                            p.Factutipo_cod,
                            p.Factutipo_des,
                            p.N_factura,
                            p.Ggclipr_cod,
                            p.Ggclipr_nom,
                            p.Gvagente_cod,
                            p.Gvagente_nom,
                            p.S_factura,
                            p.F_factura,
                            p.Rsocial_cod,
                            p.Rsocial_nom,
                            p.Monedas_cod,
                            p.Monedas_des,
                            p.Importe_lineas,
                            p.Importe_dto,
                            p.Importe_impu,
                            p.Importe_total,
                            p.Importe_pdte,
                            p.Hist_sn,
                            p.Fpago_cod,
                            p.Fpago_des,
                            p.Tefect_cod,
                            p.Tefect_des,
                            p.Contabilizada switch
                            {
                                "S" => IFacturasVentaDameLista.Resultados.ResultadosFactura.FacturaContabilizada.Si,
                                "N" => IFacturasVentaDameLista.Resultados.ResultadosFactura.FacturaContabilizada.No,
                                _ => throw new NotSupportedException(),
                            },
                            p.F_prox_vcto,
                            p.Importe_prox_vcto,
                            new IFacturasVentaDameLista.Resultados.ResultadosFactura.Direccion(
                                p.Direccion_fac.Rsocdir_cod,
                                p.Direccion_fac.Rsocdir_nom,
                                p.Direccion_fac.Dir,
                                p.Direccion_fac.Cod_postal,
                                p.Direccion_fac.Poblac_cod,
                                p.Direccion_fac.Poblac_nom,
                                p.Direccion_fac.Provi_cod,
                                p.Direccion_fac.Provi_nom,
                                p.Direccion_fac.Paises_cod,
                                p.Direccion_fac.Paises_nom,
                                p.Direccion_fac.Telefono,
                                (Dalrazo.Modelos.Email)p.Direccion_fac.Email.ToString(),
                                p.Direccion_fac.Telefax
                            ),
                            p.Importe_rec,
                            p.Monedas_iso
                        )
                ).ToArray(), 
                listado.PaginaPrimera, 
                listado.PaginaAnterior, 
                listado.PaginaSiguiente, 
                listado.PaginaUltima);
        }
    }    
}
