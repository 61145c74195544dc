/*
 * Holds one client observation returned after an update, as an init-only response object with
 * three string properties. AModeloDeRespuesta copies Ggobstip_cod, Descrip and Comentario from a
 * use-case Dto.Observacion, and DeModeloDeCasoDeUso forwards to it. No property carries validation
 * attributes, so null values pass through.
 */
using System.Runtime.Serialization;
// ** INICIO ZONA DE IMPLEMENTACION ** // $bookmark-NameSpaces
using Dto = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IObservacionesClienteActualiza;
// ** FIN ZONA DE IMPLEMENTACION ** // $bookmark-NameSpaces

namespace Dalrazo.Api.Modulo.B2B.Controladores.Clientes
{
    /// <summary>
    /// Fixes the contract name apart from the class name.
    /// </summary>
    [DataContract(Name = "ObservacionesClienteActualizaOkObservacion")]
    public class ObservacionesClienteActualizaOkObservacion
    {
        // ** INICIO ZONA DE IMPLEMENTACION ** // $bookmark-Atributos

        public string Ggobstip_cod { get; init; }

        public string Descrip { get; init; }

        public string Comentario { get; init; }

        // ** FIN ZONA DE IMPLEMENTACION ** // $bookmark-Atributos

        public ObservacionesClienteActualizaOkObservacion(string p_ggobstip_cod, string p_descrip, string p_comentario)
        {
            // ** INICIO ZONA DE IMPLEMENTACION ** // $bookmark-Constructor

            Ggobstip_cod = p_ggobstip_cod;
            Descrip = p_descrip;
            Comentario = p_comentario;

            // ** FIN ZONA DE IMPLEMENTACION ** // $bookmark-Constructor
        }

        public static ObservacionesClienteActualizaOkObservacion AModeloDeRespuesta(Dto.Observacion p_valor)
        {
            // A null source returns null, not an observation with empty fields.
            if (p_valor == null) return null;

            return new ObservacionesClienteActualizaOkObservacion(
                p_ggobstip_cod: p_valor.Ggobstip_cod,
                p_descrip: p_valor.Descrip,
                p_comentario: p_valor.Comentario
                );
        }

        /// <summary>
        /// Alias of AModeloDeRespuesta with the same null rule.
        /// </summary>
        public static ObservacionesClienteActualizaOkObservacion DeModeloDeCasoDeUso(Dto.Observacion p_valor) => AModeloDeRespuesta(p_valor);

    }

}
