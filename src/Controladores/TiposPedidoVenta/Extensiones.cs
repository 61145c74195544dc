using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposPedidoVenta;

namespace Dalrazo.Api.Modulo.B2B.Controladores.TiposPedidoVenta
{
    /// <summary>
    /// Extensiones de respuesta para la acción TiposPedidoVentaDameLista
    /// </summary>
    public static class Extensiones
    {
        /// <summary>
        /// Convierte el tipo de pedido de venta a tipo respuesta
        /// </summary>
        /// <param name="p_valor"></param>
        /// <returns></returns>
        public static TiposPedidoVentaDameListaOkTipoPedidoVenta AModeloDeRespuesta(
            this ITiposPedidoVentaDameLista.TipoPedidoVenta p_valor
        ) => TiposPedidoVentaDameListaOkTipoPedidoVenta.AModeloDeRespuesta(
            p_valor
        );

        /// <summary>
        /// Convierte el tipo de pedido de venta a tipo respuesta
        /// </summary>
        /// <param name="p_valor"></param>
        /// <returns></returns>
        public static TiposPedidoVentaDameListaOkTipoPedidoVenta ModeloDeRespuesta(
            this ITiposPedidoVentaDameLista.TipoPedidoVenta p_valor
        ) => TiposPedidoVentaDameListaOkTipoPedidoVenta.AModeloDeRespuesta(
            p_valor
        );
    }
}
