/*
 * Gives use-case agent records two extension methods that both delegate to
 * AgentesDameListaOkAgente.AModeloDeRespuesta. Because they are static calls, they also accept a
 * null receiver and return null.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Agentes;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Agentes
{
    public static class Extensiones
    {
        public static AgentesDameListaOkAgente AModeloDeRespuesta(this IAgentesDameLista.Agente p_valor)
        {
            return AgentesDameListaOkAgente.AModeloDeRespuesta(p_valor);
        }

        public static AgentesDameListaOkAgente ModeloDeRespuesta(this IAgentesDameLista.Agente p_valor)
        {
            return AgentesDameListaOkAgente.AModeloDeRespuesta(p_valor);
        }
    }
}
