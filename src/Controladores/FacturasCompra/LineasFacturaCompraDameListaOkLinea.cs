/*
 * Defines the response model for one purchase-invoice line, built from the use case's
 * ILineasFacturaCompraDameLista.Linea record. AModeloDeRespuesta copies all seventeen fields
 * through named constructor arguments and returns null for a null record, and DeModeloDeCasoDeUso
 * forwards to it. Quantities, prices, amounts and currency data are copied as supplied; nothing is
 * computed or rounded here.
 */
using System.Runtime.Serialization;
using Dalrazo.Api;
using Dalrazo.Mvc;

namespace Dalrazo.Api.Modulo.B2B.Controladores.FacturasCompra
{
    [DataContract(Name = "LineasFacturaCompraDameListaOkLinea")]
    public class LineasFacturaCompraDameListaOkLinea
    {
        #region Propiedades

        public string             Ggalbtip_cod            { get; init; }
        public int                N_albaran               { get; init; }
        /// <summary>
        /// Required is placed on N_lin only; none of the strings carries it, even though they are
        /// declared non-nullable.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        public int                N_lin                   { get; init; }
        public string             Gaart_cod               { get; init; }
        public string             Gaart_des               { get; init; }
        public string             Descrip                 { get; init; }
        public string             Gaalmnom_cod            { get; init; }
        public string             Gaalmnom_des            { get; init; }
        /// <summary>
        /// C_uni1, Pr_precio and Importe are decimal, so they keep their exact decimal digits.
        /// Importe is copied from the source, not recalculated from C_uni1 and Pr_precio: 3 units
        /// at 10.00 with an Importe of 27.00 is emitted as 27.00.
        /// </summary>
        public decimal            C_uni1                  { get; init; }
        public string             Gaunitip_uni1           { get; init; }
        public string             Gaunitip_uni1_des       { get; init; }
        public decimal            Pr_precio               { get; init; }
        /// <summary>
        /// The only nullable member, so it can be absent from the output while every other value is
        /// present.
        /// </summary>
        public decimal?           Pj_dtomed               { get; init; }
        public decimal            Importe                 { get; init; }
        public string             Monedas_cod             { get; init; }
        public string             Monedas_des             { get; init; }
        public string             Monedas_iso             { get; init; }

        #endregion Propiedades

        /// <summary>
        /// Assigns every argument unchanged, with no validation.
        /// </summary>
        public LineasFacturaCompraDameListaOkLinea(
            string   p_ggalbtip_cod,
            int      p_n_albaran,
            int      p_n_lin,
            string   p_gaart_cod,
            string   p_gaart_des,
            string   p_descrip,
            string   p_gaalmnom_cod,
            string   p_gaalmnom_des,
            decimal  p_c_uni1,
            string   p_gaunitip_uni1,
            string   p_gaunitip_uni1_des,
            decimal  p_pr_precio,
            decimal? p_pj_dtomed,
            decimal  p_importe,
            string   p_monedas_cod,
            string   p_monedas_des,
            string   p_monedas_iso
        )
        {
            Ggalbtip_cod         = p_ggalbtip_cod;
            N_albaran            = p_n_albaran;
            N_lin                = p_n_lin;
            Gaart_cod            = p_gaart_cod;
            Gaart_des            = p_gaart_des;
            Descrip              = p_descrip;
            Gaalmnom_cod         = p_gaalmnom_cod;
            Gaalmnom_des         = p_gaalmnom_des;
            C_uni1               = p_c_uni1;
            Gaunitip_uni1        = p_gaunitip_uni1;
            Gaunitip_uni1_des    = p_gaunitip_uni1_des;
            Pr_precio            = p_pr_precio;
            Pj_dtomed            = p_pj_dtomed;
            Importe              = p_importe;
            Monedas_cod          = p_monedas_cod;
            Monedas_des          = p_monedas_des;
            Monedas_iso          = p_monedas_iso;
        }

        #region Conversores de modelo

        /// <summary>
        /// A null line maps to null; otherwise each source field goes to its named parameter, so a
        /// new field needs a property, a constructor parameter and an argument here.
        /// </summary>
        public static LineasFacturaCompraDameListaOkLinea? AModeloDeRespuesta
        (
            Api.Abstracciones.B2B.CasosDeUso.FacturasCompra.ILineasFacturaCompraDameLista.Linea? p_valor
        )
        {
            if (p_valor != null)
            {
                return new LineasFacturaCompraDameListaOkLinea
                (
                    p_ggalbtip_cod:         p_valor.Ggalbtip_cod,
                    p_n_albaran:            p_valor.N_albaran,
                    p_n_lin:                p_valor.N_lin,
                    p_gaart_cod:            p_valor.Gaart_cod,
                    p_gaart_des:            p_valor.Gaart_des,
                    p_descrip:              p_valor.Descrip,
                    p_gaalmnom_cod:         p_valor.Gaalmnom_cod,
                    p_gaalmnom_des:         p_valor.Gaalmnom_des,
                    p_c_uni1:               p_valor.C_uni1,
                    p_gaunitip_uni1:        p_valor.Gaunitip_uni1,
                    p_gaunitip_uni1_des:    p_valor.Gaunitip_uni1_des,
                    p_pr_precio:            p_valor.Pr_precio,
                    p_pj_dtomed:            p_valor.Pj_dtomed,
                    p_importe:              p_valor.Importe,
                    p_monedas_cod:          p_valor.Monedas_cod,
                    p_monedas_des:          p_valor.Monedas_des,
                    p_monedas_iso:          p_valor.Monedas_iso
                );
            }
            return null;
        }

        /// <summary>
        /// Forwards to AModeloDeRespuesta, so both names always produce the same object.
        /// </summary>
        public static LineasFacturaCompraDameListaOkLinea? DeModeloDeCasoDeUso
        (
            Api.Abstracciones.B2B.CasosDeUso.FacturasCompra.ILineasFacturaCompraDameLista.Linea? p_valor
        )
        {
            return AModeloDeRespuesta(p_valor);
        }

        #endregion
    }

}
