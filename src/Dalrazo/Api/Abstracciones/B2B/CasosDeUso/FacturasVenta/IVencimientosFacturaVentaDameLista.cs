/*
 * Contract listing the due dates of a company's sales invoices one page at a time. Each row has
 * its sequence number, date, amount, Tefect and Cfestado codes, the invoice it belongs to and its
 * situation.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta;

public interface IVencimientosFacturaVentaDameLista
{
    Resultados Ejecuta(string p_empgrupo_cod, string p_emp_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    /// <summary>One page of due dates and the numbers of the first, previous, next and last pages.</summary>
    public record Resultados(Resultados.ResultadosCobro[] Resultado, int? Pagina_primera, int? Pagina_anterior, int? Pagina_siguiente, int? Pagina_ultima)
    {
        /// <summary>
        /// Ggclipr_cod is nullable here, unlike in the invoice records, so a row may have no
        /// customer code.
        /// </summary>
        public record ResultadosCobro(
            int N_sec,
            DateTime F_vcto,
            decimal I_monemp,
            string Tefect_cod,
            string Tefect_des,
            string Cfestado_cod,
            string Cfestado_des,
            string Factutipo_cod,
            string Factutipo_des,
            int N_factura,
            DateTime F_factura,
            string S_factura,
            int? Ggclipr_cod,
            string Ggclipr_nom,
            string Rsocial_cod,
            string Rsocial_nom,
            ResultadosCobro.FiltroTipo Situacion,
            string Monedas_cod,
            string Monedas_des)
        {
            /// <summary>
            /// Cobrado is 0, so a row whose Situacion is left at its default reads as Cobrado.
            /// </summary>
            public enum FiltroTipo { Cobrado, Pendiente }
        }
    }
}
