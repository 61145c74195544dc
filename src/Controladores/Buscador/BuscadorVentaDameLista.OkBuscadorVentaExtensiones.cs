/*
 * Extension methods over the search use case's result model, each forwarding to
 * BuscadorVentaDameListaOkBuscadorVenta.AModeloDeRespuesta, so a null input yields null.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Buscador;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Buscador {
    public static class Extensiones {
  
        /// <summary>
        /// The controller calls this statically, once per search result.
        /// </summary>
        public static BuscadorVentaDameListaOkBuscadorVenta? AModeloDeRespuesta(this IBuscadorVentaDameLista.BuscadorVenta p_valor) {
            return BuscadorVentaDameListaOkBuscadorVenta.AModeloDeRespuesta(p_valor);
        }
           
        public static BuscadorVentaDameListaOkBuscadorVenta? ModeloDeRespuesta(this IBuscadorVentaDameLista.BuscadorVenta p_valor) {
            return BuscadorVentaDameListaOkBuscadorVenta.AModeloDeRespuesta(p_valor);
        }
    }
}
