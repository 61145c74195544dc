/*
 * Contract listing the sales invoices of a company one page at a time. Each row inside Resultados
 * carries the same fields as the single sales invoice read, including the billing address.
 */
using Dalrazo.Filtros;
using Dalrazo.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta;

public interface IFacturasVentaDameLista
{
    /// <summary>
    /// Only p_pagina and p_elementos are nullable among the arguments; the page numbers in the
    /// returned Resultados are nullable too.
    /// </summary>
    Resultados Ejecuta(string p_empgrupo_cod, string p_emp_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    /// <summary>One page of invoices and the numbers of the first, previous, next and last pages.</summary>
    public record Resultados(Resultados.ResultadosFactura[] Resultado, int? Pagina_primera, int? Pagina_anterior, int? Pagina_siguiente, int? Pagina_ultima)
    {
        /// <summary>
        /// ResultadosFactura is a type separate from the detail contract's Factura, so a change to
        /// one record's fields does not carry over to the other.
        /// </summary>
        public record ResultadosFactura(
            string Factutipo_cod,
            string Factutipo_des,
            int N_factura,
            int Ggclipr_cod,
            string Ggclipr_nom,
            int? Gvagente_cod,
            string Gvagente_nom,
            string S_factura,
            DateTime F_factura,
            string Rsocial_cod,
            string Rsocial_nom,
            string Monedas_cod,
            string Monedas_des,
            decimal Importe_lineas,
            decimal Importe_dto,
            decimal Importe_impu,
            decimal Importe_total,
            decimal Importe_pdte,
            string Hist_sn,
            string Fpago_cod,
            string Fpago_des,
            string Tefect_cod,
            string Tefect_des,
            ResultadosFactura.FacturaContabilizada Contabilizada,
            DateTime? F_prox_vcto,
            decimal? Importe_prox_vcto,
            ResultadosFactura.Direccion Direccion_fac,
            decimal Importe_rec,
            string? Monedas_iso)
        {
            /// <summary>The use case names the values Si/No, the controller S/N.</summary>
            public enum FacturaContabilizada { S, N, Si = S, No = N }

            /// <summary>
            /// Email is an Email value here too, while at invoice level Monedas_iso is the only
            /// string marked nullable.
            /// </summary>
            public record Direccion(string Rsocdir_cod, string Rsocdir_nom, string Dir, string Cod_postal, string Poblac_cod, string Poblac_nom, string Provi_cod, string Provi_nom, string Paises_cod, string Paises_nom, string Telefono, Email Email, string Telefax);
        }
    }
}
