/*
 * Accepts the body of a revision-rejection request and forwards it to the rejection use case. The
 * extension method unpacks the body into separate arguments next to the route identifiers and
 * returns nothing.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta
{
    /// <summary>
    /// Request body with a mandatory reason code and an optional free-text comment.
    /// </summary>
    [DataContract(Name = "RevisionesOfertaVentaRechazaMotivoDeRechazo")]
    public class RevisionesOfertaVentaRechazaMotivoDeRechazo
    {
        #region Propiedades públicas
        /// <summary>
        /// Mutable, unlike the response models, so a deserializer can fill it after construction.
        /// </summary>
        [Required]
        public string Motivo_cod { get; set; }

        public string? Comentario { get; set; }
        #endregion
    }

    public static class RevisionesOfertaVentaRechazaExtensiones
    {
        #region Métodos públicos
        /// <summary>
        /// The body is read without a null check, so a null p_peticion throws
        /// NullReferenceException before the use case runs.
        /// </summary>
        public static void Ejecuta(
            this IRevisionesOfertaVentaRechaza p_casoDeUso,
            string p_empgrupo_cod,
            string p_emp_cod,
            string p_ggofetip_cod,
            int p_n_ofe,
            int p_n_revision,
            RevisionesOfertaVentaRechazaMotivoDeRechazo p_peticion)
        {
            // The identifiers go through unchanged, and the body is split into code and comment.
            p_casoDeUso.Ejecuta(
                p_empgrupo_cod,
                p_emp_cod,
                p_ggofetip_cod,
                p_n_ofe,
                p_n_revision,
                p_peticion.Motivo_cod,
                p_peticion.Comentario);
        }
        #endregion
    }
}
