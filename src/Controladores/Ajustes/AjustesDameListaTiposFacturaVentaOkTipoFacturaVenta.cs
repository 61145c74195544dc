/*
 * Maps a TipoFacturaVenta value from the use case onto a response object holding Cod and Descrip;
 * a null value maps to null, and DeModeloDeCasoDeUso is an alias that calls AModeloDeRespuesta.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Ajustes
{
    /// <summary>
    /// The init-only properties make each instance fixed once built.
    /// </summary>
    [DataContract(Name = "AjustesDameListaTiposFacturaVentaOkTipoFacturaVenta")]
    public class AjustesDameListaTiposFacturaVentaOkTipoFacturaVenta
    {
        /// <summary>
        /// Código de este tipo de factura (Atributo <see cref="IAjustesDameListaTiposFacturaVenta.TipoFacturaVenta.Cod" /> del caso de uso)
        /// </summary>
        [Required]
        public string Cod { get; init; }
        /// <summary>
        /// Esto es... descrip (Atributo <see cref="IAjustesDameListaTiposFacturaVenta.TipoFacturaVenta.Descrip" /> del caso de uso)
        /// </summary>
        [Required]
        public string Descrip { get; init; }

        public AjustesDameListaTiposFacturaVentaOkTipoFacturaVenta(string p_cod, string p_descrip)
        {
            Cod = p_cod;
            Descrip = p_descrip;
        }

        /// <summary>
        /// Reads p_valor only after the null check, so a null input never throws here; a non-null
        /// one with a null Cod or Descrip is copied unchanged despite the Required marks.
        /// </summary>
        public static AjustesDameListaTiposFacturaVentaOkTipoFacturaVenta AModeloDeRespuesta(IAjustesDameListaTiposFacturaVenta.TipoFacturaVenta p_valor)
        {
            if (p_valor is not null)
            {
                return new AjustesDameListaTiposFacturaVentaOkTipoFacturaVenta(p_valor.Cod, p_valor.Descrip);
            }
            else
            {
                return null;
            }
        }

        public static AjustesDameListaTiposFacturaVentaOkTipoFacturaVenta DeModeloDeCasoDeUso(IAjustesDameListaTiposFacturaVenta.TipoFacturaVenta p_valor)
        {
            return AModeloDeRespuesta(p_valor);
        }
    }
}
