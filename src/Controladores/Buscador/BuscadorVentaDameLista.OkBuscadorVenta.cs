/*
 * Maps one search result from the use case's BuscadorVenta model into the response type that the
 * search controller serializes, copying its five values unchanged. The controller reaches it
 * through Extensiones.AModeloDeRespuesta, once per element of the use case result, and both static
 * methods here end in the same constructor call.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Buscador;

using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Buscador
{
    /// <summary>
    /// Caso de uso de acceso a métodos de la clase BuscadorVenta
    /// </summary>
    [DataContract(Name = "BuscadorVentaDameListaOkBuscadorVenta")]
    public class BuscadorVentaDameListaOkBuscadorVenta
    {
        /// <summary>
            /// Gaart_cod
            /// </summary>/// <value>Gaart_cod</value>
        [Required]
        public string Gaart_cod { get; init; }
        /// <summary>
            /// Gaart_des
            /// </summary>/// <value>Gaart_des</value>
        public string Gaart_des { get; init; }
        /// <summary>
            /// Gaartdes_des
            /// </summary>/// <value>Gaartdes_des</value>
        public string Gaartdes_des { get; init; }
        /// <summary>
            /// Imagen
            /// </summary>/// <value>Imagen</value>
        public string Imagen { get; init; }
        /// <summary>
            /// Contenido
            /// </summary>/// <value>Contenido</value>
        public string Contenido { get; init; }

        /// <summary>
        /// Stores each argument in the init-only property of the same name with no checks or
        /// conversion, so a null code, description, image or content passes through as null.
        /// </summary>
        public BuscadorVentaDameListaOkBuscadorVenta(string p_gaart_cod, string p_gaart_des, string p_gaartdes_des, string p_imagen, string p_contenido) {
            Gaart_cod = p_gaart_cod;
            Gaart_des = p_gaart_des;
            Gaartdes_des = p_gaartdes_des;
            Imagen = p_imagen;
            Contenido = p_contenido;
        }

        /// <summary>
        /// A null source yields null instead of throwing; inside the controller's Select such an
        /// entry becomes a null element of the returned array rather than being dropped.
        /// </summary>
        public static BuscadorVentaDameListaOkBuscadorVenta? AModeloDeRespuesta(IBuscadorVentaDameLista.BuscadorVenta p_valor) {
            return p_valor == null ? null : new
                BuscadorVentaDameListaOkBuscadorVenta(
                    p_valor.Gaart_cod, p_valor.Gaart_des, p_valor.Gaartdes_des, p_valor.Imagen, p_valor.Contenido);
        }

        /// <summary>
        /// Calls AModeloDeRespuesta directly, so both names return the same result for the same
        /// input, null included.
        /// </summary>
        public static BuscadorVentaDameListaOkBuscadorVenta? DeModeloDeCasoDeUso(IBuscadorVentaDameLista.BuscadorVenta p_valor) {
            return AModeloDeRespuesta(p_valor);
        }
    }
}
