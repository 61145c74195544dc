/*
 * Defines the response shape for one payment-method item, with Cod and Descrip, and converters
 * from the use case's IFormasPagoDameLista.Fpago. Every converter ends in AModeloDeRespuesta, so
 * all of them share its null handling.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FormasPago;
using Macross.Json.Extensions;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.FormasPago
{
    [DataContract(Name = "FormasPagoDameListaOkFpago")]
    public class FormasPagoDameListaOkFpago
    {
        /// <summary>
        /// Both properties are marked Required and are set only through the constructor or an
        /// object initializer.
        /// </summary>
        [Required]
        public string Cod { get; init; }

        [Required]
        public string Descrip { get; init; }

        public FormasPagoDameListaOkFpago(string p_cod, string p_descrip)
        {
            Cod = p_cod;
            Descrip = p_descrip;
        }

        /// <summary>
        /// A null source gives a null result, not an object with empty fields. Otherwise Cod and
        /// Descrip are copied as they are.
        /// </summary>
        public static FormasPagoDameListaOkFpago AModeloDeRespuesta(IFormasPagoDameLista.Fpago p_valor)
        {
            return null != p_valor ?
                new FormasPagoDameListaOkFpago(
                    p_cod: p_valor.Cod,
                    p_descrip: p_valor.Descrip
                ) :
                null;
        }

        /// <summary>
        /// Gives the same result as AModeloDeRespuesta under the use-case-side name.
        /// </summary>
        public static FormasPagoDameListaOkFpago DeModeloDeCasoDeUso(IFormasPagoDameLista.Fpago p_valor)
        {
            return AModeloDeRespuesta(p_valor);
        }
    }

    /// <summary>
    /// Both extension methods forward to the same static converter, so either name works in a
    /// Select.
    /// </summary>
    public static class Extensiones
    {
        public static FormasPagoDameListaOkFpago AModeloDeRespuesta(this IFormasPagoDameLista.Fpago p_valor)
        {
            return FormasPagoDameListaOkFpago.AModeloDeRespuesta(p_valor);
        }

        public static FormasPagoDameListaOkFpago ModeloDeRespuesta(this IFormasPagoDameLista.Fpago p_valor)
        {
            return FormasPagoDameListaOkFpago.AModeloDeRespuesta(p_valor);
        }
    }
}
