/*
 * Defines the response shape for one currency item, built from IMonedasDameLista.Moneda by a
 * static converter. The other static and extension methods all call that converter.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Monedas;
using Macross.Json.Extensions;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Monedas
{
    [DataContract(Name = "MonedasDameListaOkMoneda")]
    public class MonedasDameListaOkMoneda
    {
        [Required]
        public string Cod { get; init; }

        /// <summary>
        /// Only Cod is Required; Descrip can be left out.
        /// </summary>
        public string Descrip { get; init; }

        public MonedasDameListaOkMoneda(string p_cod, string p_descrip)
        {
            Cod = p_cod;
            Descrip = p_descrip;
        }

        /// <summary>
        /// Returns null for a null source; otherwise copies Cod and Descrip unchanged.
        /// </summary>
        public static MonedasDameListaOkMoneda AModeloDeRespuesta(IMonedasDameLista.Moneda p_valor)
        {
            return null != p_valor ?
                new MonedasDameListaOkMoneda(
                    p_cod: p_valor.Cod,
                    p_descrip: p_valor.Descrip
                ) :
                null;
        }

        /// <summary>
        /// Gives the same result as AModeloDeRespuesta under the use-case-side name.
        /// </summary>
        public static MonedasDameListaOkMoneda DeModeloDeCasoDeUso(IMonedasDameLista.Moneda p_valor)
        {
            return AModeloDeRespuesta(p_valor);
        }
    }

    /// <summary>
    /// MonedasController calls ModeloDeRespuesta in its Select; AModeloDeRespuesta is an equal
    /// alias, and both forward to the static converter.
    /// </summary>
    public static class Extensiones
    {
        public static MonedasDameListaOkMoneda AModeloDeRespuesta(this IMonedasDameLista.Moneda p_valor)
        {
            return MonedasDameListaOkMoneda.AModeloDeRespuesta(p_valor);
        }

        public static MonedasDameListaOkMoneda ModeloDeRespuesta(this IMonedasDameLista.Moneda p_valor)
        {
            return MonedasDameListaOkMoneda.AModeloDeRespuesta(p_valor);
        }
    }
}
