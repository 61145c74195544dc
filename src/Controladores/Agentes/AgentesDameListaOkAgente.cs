/*
 * Turns a use-case agent record into a response object with the same Cod and Nombre, and turns a
 * null record into null. AgentesController reaches this through the Extensiones helpers when it
 * maps each element of the use case result.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Agentes;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Agentes
{
    [DataContract(Name = "AgentesDameListaOkAgente")]
    public class AgentesDameListaOkAgente
    {
        /// <summary>
        /// Codigo del agente (Atributo <see cref="IAgentesDameLista.Agente.Cod" /> del caso de uso)
        /// </summary>
        [Required]
        public int Cod { get; init; }
        /// <summary>
        /// Nombre del agente. (Atributo <see cref="IAgentesDameLista.Agente.Nombre" /> del caso de uso)
        /// </summary>
        public string Nombre { get; init; }

        public AgentesDameListaOkAgente(int p_cod, string p_nombre)
        {
            Cod = p_cod;
            Nombre = p_nombre;
        }

        /// <summary>
        /// A null agent gives null rather than being skipped, so a use case list that contains a
        /// null produces an array with a null element at the same position.
        /// </summary>
        public static AgentesDameListaOkAgente AModeloDeRespuesta(IAgentesDameLista.Agente p_valor)
        {
            if (p_valor is not null)
            {
                return new AgentesDameListaOkAgente(p_valor.Cod, p_valor.Nombre);
            }
            else
            {
                return null;
            }
        }

        public static AgentesDameListaOkAgente DeModeloDeCasoDeUso(IAgentesDameLista.Agente p_valor)
        {
            return AModeloDeRespuesta(p_valor);
        }
    }
}
