/*
 * Defines the response model for one purchase-invoice surcharge, built from the use case's
 * IRecargosFacturaCompraDameLista.Recargo record. AModeloDeRespuesta copies its eight fields one
 * to one and returns null for a null record; DeModeloDeCasoDeUso simply forwards to it.
 */
using System.Runtime.Serialization;
using Dalrazo.Api;
using Dalrazo.Mvc;

namespace Dalrazo.Api.Modulo.B2B.Controladores.FacturasCompra
{
    [DataContract(Name = "RecargosFacturaCompraDameListaOkRecargo")]
    public class RecargosFacturaCompraDameListaOkRecargo
    {
        #region Propiedades

        public string             Ggdtotip_cod            { get; init; }
        public string             Ggdtotip_des            { get; init; }
        /// <summary>
        /// Base, Pj_dto and Importe are copied as supplied; Importe is not derived from Base and
        /// Pj_dto here, so a source with Base 200 and Pj_dto 5 keeps whatever Importe it carries
        /// rather than a computed 10.
        /// </summary>
        public decimal            Base                    { get; init; }
        public decimal            Pj_dto                  { get; init; }
        public decimal            Importe                 { get; init; }
        /// <summary>
        /// The currency comes as three fields, Monedas_cod, Monedas_des and Monedas_iso, each
        /// copied independently with no check that they match.
        /// </summary>
        public string             Monedas_cod             { get; init; }
        public string             Monedas_des             { get; init; }
        public string             Monedas_iso             { get; init; }

        #endregion Propiedades

        /// <summary>
        /// The decimals are non-nullable, so they must always be supplied; every argument is
        /// assigned as is.
        /// </summary>
        public RecargosFacturaCompraDameListaOkRecargo(
            string   p_ggdtotip_cod,
            string   p_ggdtotip_des,
            decimal  p_base,
            decimal  p_pj_dto,
            decimal  p_importe,
            string   p_monedas_cod,
            string   p_monedas_des,
            string   p_monedas_iso
        )
        {
            Ggdtotip_cod         = p_ggdtotip_cod;
            Ggdtotip_des         = p_ggdtotip_des;
            Base                 = p_base;
            Pj_dto               = p_pj_dto;
            Importe              = p_importe;
            Monedas_cod          = p_monedas_cod;
            Monedas_des          = p_monedas_des;
            Monedas_iso          = p_monedas_iso;
        }

        #region Conversores de modelo

        public static RecargosFacturaCompraDameListaOkRecargo? AModeloDeRespuesta
        (
            Api.Abstracciones.B2B.CasosDeUso.FacturasCompra.IRecargosFacturaCompraDameLista.Recargo? p_valor
        )
        {
            // Null input returns null instead of an empty surcharge.
            if (p_valor != null)
            {
                return new RecargosFacturaCompraDameListaOkRecargo
                (
                    p_ggdtotip_cod:         p_valor.Ggdtotip_cod,
                    p_ggdtotip_des:         p_valor.Ggdtotip_des,
                    p_base:                 p_valor.Base,
                    p_pj_dto:               p_valor.Pj_dto,
                    p_importe:              p_valor.Importe,
                    p_monedas_cod:          p_valor.Monedas_cod,
                    p_monedas_des:          p_valor.Monedas_des,
                    p_monedas_iso:          p_valor.Monedas_iso
                );
            }
            return null;
        }

        /// <summary>
        /// Alias for AModeloDeRespuesta with identical results.
        /// </summary>
        public static RecargosFacturaCompraDameListaOkRecargo? DeModeloDeCasoDeUso
        (
            Api.Abstracciones.B2B.CasosDeUso.FacturasCompra.IRecargosFacturaCompraDameLista.Recargo? p_valor
        )
        {
            return AModeloDeRespuesta(p_valor);
        }

        #endregion
    }

}
