/*
 * Maps one cart item from the IItemsCarritoDameFicha use case model into this response model,
 * copying fifteen values through the constructor in declaration order. Both static factories end
 * in that constructor, so no value is computed or rounded here. Pj_dtomed and F_entrprev are the
 * only nullable value-type members, and F_entrprev is written to JSON through ConversorDate
 * instead of the serializer's default date handling.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Carritos;

using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Carritos
{
    /// <summary>
    /// Caso de uso de acceso a métodos de la clase ItemsCarrito
    /// </summary>
    [DataContract(Name = "ItemsCarritoDameFichaOkItem")]
    public class ItemsCarritoDameFichaOkItem
    {
        /// <summary>
            /// N_item
            /// </summary>/// <value>N_item</value>
        public int N_item { get; init; }
        /// <summary>
            /// Gaart_cod
            /// </summary>/// <value>Gaart_cod</value>
        public string Gaart_cod { get; init; }
        /// <summary>
            /// Gaart_des
            /// </summary>/// <value>Gaart_des</value>
        public string Gaart_des { get; init; }
        /// <summary>
            /// Descrip
            /// </summary>/// <value>Descrip</value>
        public string Descrip { get; init; }
        /// <summary>
            /// C_uni1
            /// </summary>/// <value>C_uni1</value>
        public decimal C_uni1 { get; init; }
        /// <summary>
            /// Gaunitip_uni1
            /// </summary>/// <value>Gaunitip_uni1</value>
        public string Gaunitip_uni1 { get; init; }
        /// <summary>
            /// Gaunitip_uni1_des
            /// </summary>/// <value>Gaunitip_uni1_des</value>
        public string Gaunitip_uni1_des { get; init; }
        /// <summary>
            /// Pr_precio
            /// </summary>/// <value>Pr_precio</value>
        public decimal Pr_precio { get; init; }
        /// <summary>
            /// Pj_dtomed
            /// </summary>/// <value>Pj_dtomed</value>
        public decimal? Pj_dtomed { get; init; }
        /// <summary>
            /// Importe
            /// </summary>/// <value>Importe</value>
        public decimal Importe { get; init; }
        /// <summary>
            /// F_entrprev
            /// </summary>/// <value>F_entrprev</value>
        [JsonConverter(typeof(Jsons.Conversores.ConversorDate))]
        public DateTime? F_entrprev { get; init; }
        /// <summary>
            /// Pr_neto
            /// </summary>/// <value>Pr_neto</value>
        public decimal Pr_neto { get; init; }
        /// <summary>
            /// Monedas_cod
            /// </summary>/// <value>Monedas_cod</value>
        public string Monedas_cod { get; init; }
        /// <summary>
            /// Monedas_des
            /// </summary>/// <value>Monedas_des</value>
        public string Monedas_des { get; init; }
        /// <summary>
            /// Monedas_iso
            /// </summary>/// <value>Monedas_iso</value>
        public string Monedas_iso { get; init; }

        /// <summary>
        /// Parameter order matches both the property order and the argument order in
        /// AModeloDeRespuesta; several neighbours share a type (p_gaart_cod, p_gaart_des and
        /// p_descrip are adjacent strings), so swapping two of them still compiles but moves values
        /// into the wrong properties.
        /// </summary>
        public ItemsCarritoDameFichaOkItem(int p_n_item, string p_gaart_cod, string p_gaart_des, string p_descrip, decimal p_c_uni1, string p_gaunitip_uni1, string p_gaunitip_uni1_des, decimal p_pr_precio, decimal? p_pj_dtomed, decimal p_importe, DateTime? p_f_entrprev, decimal p_pr_neto, string p_monedas_cod, string p_monedas_des, string p_monedas_iso) {
            N_item = p_n_item;
            Gaart_cod = p_gaart_cod;
            Gaart_des = p_gaart_des;
            Descrip = p_descrip;
            C_uni1 = p_c_uni1;
            Gaunitip_uni1 = p_gaunitip_uni1;
            Gaunitip_uni1_des = p_gaunitip_uni1_des;
            Pr_precio = p_pr_precio;
            // A null discount stays null; no zero or other default is substituted.
            Pj_dtomed = p_pj_dtomed;
            Importe = p_importe;
            // Stored as received, null included; its JSON form comes from the ConversorDate
            // converter named on the property.
            F_entrprev = p_f_entrprev;
            Pr_neto = p_pr_neto;
            Monedas_cod = p_monedas_cod;
            Monedas_des = p_monedas_des;
            Monedas_iso = p_monedas_iso;
        }

        /// <summary>
        /// A null source gives a null result rather than an exception; otherwise each of its
        /// fifteen properties is read once and passed positionally, so the argument order here must
        /// keep matching the constructor's parameter order.
        /// </summary>
        public static ItemsCarritoDameFichaOkItem? AModeloDeRespuesta(IItemsCarritoDameFicha.Item p_valor) {
            return p_valor == null ? null : new
                ItemsCarritoDameFichaOkItem(
                    p_valor.N_item, p_valor.Gaart_cod, p_valor.Gaart_des, p_valor.Descrip, p_valor.C_uni1, p_valor.Gaunitip_uni1, p_valor.Gaunitip_uni1_des, p_valor.Pr_precio, p_valor.Pj_dtomed, p_valor.Importe, p_valor.F_entrprev, p_valor.Pr_neto, p_valor.Monedas_cod, p_valor.Monedas_des, p_valor.Monedas_iso);
        }

        /// <summary>
        /// Forwards to AModeloDeRespuesta, so both names give identical results for the same input,
        /// null included.
        /// </summary>
        public static ItemsCarritoDameFichaOkItem? DeModeloDeCasoDeUso(IItemsCarritoDameFicha.Item p_valor) {
            return AModeloDeRespuesta(p_valor);
        }
    }
}
