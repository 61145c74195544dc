/*
 * Holds one client observation from the list returned by the DameLista use case, as an init-only
 * response object with three string properties. AModeloDeRespuesta copies Ggobstip_cod, Descrip
 * and Comentario from a use-case Dto.Observacion, and DeModeloDeCasoDeUso forwards to it. The
 * shape matches ObservacionesClienteActualizaOkObservacion except for Required on Ggobstip_cod.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
// ** INICIO ZONA DE IMPLEMENTACION ** // $bookmark-NameSpaces
using Dto = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IObservacionesClienteDameLista;
// ** FIN ZONA DE IMPLEMENTACION ** // $bookmark-NameSpaces

namespace Dalrazo.Api.Modulo.B2B.Controladores.Clientes
{
    /// <summary>
    /// The contract name is fixed here. The Required attribute on Ggobstip_cod below is checked
    /// only by DataAnnotations validation, not by the constructor or the mapping.
    /// </summary>
    [DataContract(Name = "ObservacionesClienteDameListaOkObservacion")]
    public class ObservacionesClienteDameListaOkObservacion
    {
        // ** INICIO ZONA DE IMPLEMENTACION ** // $bookmark-Atributos

        [Required]
        public string Ggobstip_cod { get; init; }

        public string Descrip { get; init; }

        public string Comentario { get; init; }

        // ** FIN ZONA DE IMPLEMENTACION ** // $bookmark-Atributos

        public ObservacionesClienteDameListaOkObservacion(string p_ggobstip_cod, string p_descrip, string p_comentario)
        {
            // ** INICIO ZONA DE IMPLEMENTACION ** // $bookmark-Constructor

            Ggobstip_cod = p_ggobstip_cod;
            Descrip = p_descrip;
            Comentario = p_comentario;

            // ** FIN ZONA DE IMPLEMENTACION ** // $bookmark-Constructor
        }

        public static ObservacionesClienteDameListaOkObservacion AModeloDeRespuesta(Dto.Observacion p_valor)
        {
            // A null source returns null, so observations mapped one by one can include nulls
            // wherever the source has them.
            if (p_valor == null) return null;

            return new ObservacionesClienteDameListaOkObservacion(
                p_ggobstip_cod: p_valor.Ggobstip_cod,
                p_descrip: p_valor.Descrip,
                p_comentario: p_valor.Comentario
                );
        }

        /// <summary>
        /// Alias of AModeloDeRespuesta with identical behaviour.
        /// </summary>
        public static ObservacionesClienteDameListaOkObservacion DeModeloDeCasoDeUso(Dto.Observacion p_valor) => AModeloDeRespuesta(p_valor);

    }

}
