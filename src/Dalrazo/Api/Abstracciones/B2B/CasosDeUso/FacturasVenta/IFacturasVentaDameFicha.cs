/*
 * Contract reading one sales invoice by type and number into a Factura record with the Gvagente
 * code and name, amounts, payment, accounting state, next due date and billing address.
 */
using Dalrazo.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta;

public interface IFacturasVentaDameFicha
{
    Factura Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_factutipo_cod, int p_n_factura);

    /// <summary>
    /// Unlike the purchase invoice, Hist_sn is a plain string, Gvagente fields are present and
    /// Monedas_iso is marked nullable. Contabilizada defaults to S, its member numbered 0.
    /// </summary>
    public record Factura(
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
        Factura.FacturaContabilizada Contabilizada,
        DateTime? F_prox_vcto,
        decimal? Importe_prox_vcto,
        Factura.Direccion Direccion_fac,
        decimal Importe_rec,
        string? Monedas_iso)
    {
        /// <summary>The use case names the values Si/No, the controller S/N.</summary>
        public enum FacturaContabilizada { S, N, Si = S, No = N }

        /// <summary>
        /// Email is an Email value here, not a string, as in the other invoice addresses.
        /// </summary>
        public record Direccion(string Rsocdir_cod, string Rsocdir_nom, string Dir, string Cod_postal, string Poblac_cod, string Poblac_nom, string Provi_cod, string Provi_nom, string Paises_cod, string Paises_nom, string Telefono, Email Email, string Telefax);
    }
}
