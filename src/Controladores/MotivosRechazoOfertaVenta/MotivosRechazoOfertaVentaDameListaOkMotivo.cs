/*
 * Defines the response shape for one rejection-reason item. It is keyed by Motivo_cod, not Cod.
 * Every conversion from IMotivosRechazoOfertaVentaDameLista.Motivo goes through one static
 * converter.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.MotivosRechazoOfertaVenta;
using Macross.Json.Extensions;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.MotivosRechazoOfertaVenta
{
    [DataContract(Name = "MotivosRechazoOfertaVentaDameListaOkMotivo")]
    public class MotivosRechazoOfertaVentaDameListaOkMotivo
    {
        /// <summary>
        /// Neither property carries Required, so neither is checked by data-annotation validation.
        /// </summary>
        public string Motivo_cod { get; init; }

        public string Descrip { get; init; }

        public MotivosRechazoOfertaVentaDameListaOkMotivo(string p_motivo_cod, string p_descrip)
        {
            Motivo_cod = p_motivo_cod;
            Descrip = p_descrip;
        }

        /// <summary>
        /// Returns null for a null source; otherwise copies Motivo_cod and Descrip as they are,
        /// with no trimming or checks.
        /// </summary>
        public static MotivosRechazoOfertaVentaDameListaOkMotivo AModeloDeRespuesta(IMotivosRechazoOfertaVentaDameLista.Motivo p_valor)
        {
            return null != p_valor ?
                new MotivosRechazoOfertaVentaDameListaOkMotivo(
                    p_motivo_cod: p_valor.Motivo_cod,
                    p_descrip: p_valor.Descrip
                ) :
                null;
        }

        /// <summary>
        /// Gives the same result as AModeloDeRespuesta under the use-case-side name.
        /// </summary>
        public static MotivosRechazoOfertaVentaDameListaOkMotivo DeModeloDeCasoDeUso(IMotivosRechazoOfertaVentaDameLista.Motivo p_valor)
        {
            return AModeloDeRespuesta(p_valor);
        }
    }

    /// <summary>
    /// Both extensions forward to AModeloDeRespuesta; the controller uses ModeloDeRespuesta in its
    /// Select.
    /// </summary>
    public static class Extensiones
    {
        public static MotivosRechazoOfertaVentaDameListaOkMotivo AModeloDeRespuesta(this IMotivosRechazoOfertaVentaDameLista.Motivo p_valor)
        {
            return MotivosRechazoOfertaVentaDameListaOkMotivo.AModeloDeRespuesta(p_valor);
        }

        public static MotivosRechazoOfertaVentaDameListaOkMotivo ModeloDeRespuesta(this IMotivosRechazoOfertaVentaDameLista.Motivo p_valor)
        {
            return MotivosRechazoOfertaVentaDameListaOkMotivo.AModeloDeRespuesta(p_valor);
        }
    }
}
