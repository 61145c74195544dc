using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta
{
    public static class Extensiones
    {
        /// <summary>
        /// Convierte el valor-descuento recibido en un modelo de respuesta.
        /// </summary>
        public static DescuentosPedidoVentaDameListaOkDescuento AModeloDeRespuesta(this IDescuentosPedidoVentaDameLista.Descuento p_valor)
            => DescuentosPedidoVentaDameListaOkDescuento.AModeloDeRespuesta(p_valor);


        /// <summary>
        /// Convierte el valor-descuento recibido en un modelo de respuesta.
        /// </summary>
        public static DescuentosPedidoVentaDameListaOkDescuento ModeloDeRespuesta(this IDescuentosPedidoVentaDameLista.Descuento p_valor)
            => DescuentosPedidoVentaDameListaOkDescuento.AModeloDeRespuesta(p_valor);

        /// <summary>
        /// Convierte el valor-direccion recibido en un modelo de respuesta.
        /// </summary>
        public static DireccionesPedidosVentaCreaCreadoDireccion AModeloDeRespuesta(this IDireccionesPedidosVentaCrea.Direccion p_valor)
            => DireccionesPedidosVentaCreaCreadoDireccion.AModeloDeRespuesta(p_valor);


        /// <summary>
        /// Convierte el valor-direccion recibido en un modelo de respuesta.
        /// </summary>
        public static DireccionesPedidosVentaCreaCreadoDireccion ModeloDeRespuesta(this IDireccionesPedidosVentaCrea.Direccion p_valor)
            => DireccionesPedidosVentaCreaCreadoDireccion.AModeloDeRespuesta(p_valor);

        /// <summary>
        /// Convierte el valor-direccion recibido en un modelo de respuesta.
        /// </summary>
        public static DireccionesPedidoVentaActualizaOkDireccion AModeloDeRespuesta(this IDireccionesPedidoVentaActualiza.Direccion p_valor)
            => DireccionesPedidoVentaActualizaOkDireccion.AModeloDeRespuesta(p_valor);


        /// <summary>
        /// Convierte el valor-direccion recibido en un modelo de respuesta.
        /// </summary>
        public static DireccionesPedidoVentaActualizaOkDireccion ModeloDeRespuesta(this IDireccionesPedidoVentaActualiza.Direccion p_valor)
            => DireccionesPedidoVentaActualizaOkDireccion.AModeloDeRespuesta(p_valor);

        /// <summary>
        /// Convierte el valor-direccion recibido en un modelo de respuesta.
        /// </summary>
        public static DireccionesPedidoVentaDameFichaOkDireccion AModeloDeRespuesta(this IDireccionesPedidoVentaDameFicha.Direccion p_valor)
            => DireccionesPedidoVentaDameFichaOkDireccion.AModeloDeRespuesta(p_valor);


        /// <summary>
        /// Convierte el valor-direccion recibido en un modelo de respuesta.
        /// </summary>
        public static DireccionesPedidoVentaDameFichaOkDireccion ModeloDeRespuesta(this IDireccionesPedidoVentaDameFicha.Direccion p_valor)
            => DireccionesPedidoVentaDameFichaOkDireccion.AModeloDeRespuesta(p_valor);

        /// <summary>
        /// Convierte el valor-direccion recibido en un modelo de respuesta.
        /// </summary>
        public static DireccionesPedidoVentaDameListaOkDireccion AModeloDeRespuesta(this IDireccionesPedidoVentaDameLista.Direccion p_valor)
            => DireccionesPedidoVentaDameListaOkDireccion.AModeloDeRespuesta(p_valor);


        /// <summary>
        /// Convierte el valor-direccion recibido en un modelo de respuesta.
        /// </summary>
        public static DireccionesPedidoVentaDameListaOkDireccion ModeloDeRespuesta(this IDireccionesPedidoVentaDameLista.Direccion p_valor)
            => DireccionesPedidoVentaDameListaOkDireccion.AModeloDeRespuesta(p_valor);

        /// <summary>
        /// Convierte el valor-linea recibido en un modelo de respuesta.
        /// </summary>
        public static LineasPedidoVentaActualizaOkLinea AModeloDeRespuesta(this ILineasPedidoVentaActualiza.Linea p_valor)
            => LineasPedidoVentaActualizaOkLinea.AModeloDeRespuesta(p_valor);


        /// <summary>
        /// Convierte el valor-linea recibido en un modelo de respuesta.
        /// </summary>
        public static LineasPedidoVentaActualizaOkLinea ModeloDeRespuesta(this ILineasPedidoVentaActualiza.Linea p_valor)
            => LineasPedidoVentaActualizaOkLinea.AModeloDeRespuesta(p_valor);

        /// <summary>
        /// Convierte el valor-linea recibido en un modelo de respuesta.
        /// </summary>
        public static LineasPedidoVentaCreaOkLinea AModeloDeRespuesta(this ILineasPedidoVentaCrea.Linea p_valor)
            => LineasPedidoVentaCreaOkLinea.AModeloDeRespuesta(p_valor);


        /// <summary>
        /// Convierte el valor-linea recibido en un modelo de respuesta.
        /// </summary>
        public static LineasPedidoVentaCreaOkLinea ModeloDeRespuesta(this ILineasPedidoVentaCrea.Linea p_valor)
            => LineasPedidoVentaCreaOkLinea.AModeloDeRespuesta(p_valor);

        /// <summary>
        /// Convierte el valor-linea recibido en un modelo de respuesta.
        /// </summary>
        public static LineasPedidoVentaDameFichaOkLinea AModeloDeRespuesta(this ILineasPedidoVentaDameFicha.Linea p_valor)
            => LineasPedidoVentaDameFichaOkLinea.AModeloDeRespuesta(p_valor);


        /// <summary>
        /// Convierte el valor-linea recibido en un modelo de respuesta.
        /// </summary>
        public static LineasPedidoVentaDameFichaOkLinea ModeloDeRespuesta(this ILineasPedidoVentaDameFicha.Linea p_valor)
            => LineasPedidoVentaDameFichaOkLinea.AModeloDeRespuesta(p_valor);

        /// <summary>
        /// Convierte el valor-linea recibido en un modelo de respuesta.
        /// </summary>
        public static LineasPedidoVentaDameListaOkLinea AModeloDeRespuesta(this ILineasPedidoVentaDameLista.Linea p_valor)
            => LineasPedidoVentaDameListaOkLinea.AModeloDeRespuesta(p_valor);


        /// <summary>
        /// Convierte el valor-linea recibido en un modelo de respuesta.
        /// </summary>
        public static LineasPedidoVentaDameListaOkLinea ModeloDeRespuesta(this ILineasPedidoVentaDameLista.Linea p_valor)
            => LineasPedidoVentaDameListaOkLinea.AModeloDeRespuesta(p_valor);

        /// <summary>
        /// Convierte el valor-pedido recibido en un modelo de respuesta.
        /// </summary>
        public static PedidosVentaActualizaOkPedido AModeloDeRespuesta(this IPedidosVentaActualiza.Pedido p_valor)
            => PedidosVentaActualizaOkPedido.AModeloDeRespuesta(p_valor);


        /// <summary>
        /// Convierte el valor-pedido recibido en un modelo de respuesta.
        /// </summary>
        public static PedidosVentaActualizaOkPedido ModeloDeRespuesta(this IPedidosVentaActualiza.Pedido p_valor)
            => PedidosVentaActualizaOkPedido.AModeloDeRespuesta(p_valor);

        /// <summary>
        /// Convierte el valor-pedido recibido en un modelo de respuesta.
        /// </summary>
        public static PedidosVentaCargaInicialOkPedido AModeloDeRespuesta(this IPedidosVentaCargaInicial.Pedido p_valor)
            => PedidosVentaCargaInicialOkPedido.AModeloDeRespuesta(p_valor);


        /// <summary>
        /// Convierte el valor-pedido recibido en un modelo de respuesta.
        /// </summary>
        public static PedidosVentaCargaInicialOkPedido ModeloDeRespuesta(this IPedidosVentaCargaInicial.Pedido p_valor)
            => PedidosVentaCargaInicialOkPedido.AModeloDeRespuesta(p_valor);

        /// <summary>
        /// Convierte el valor-pedido recibido en un modelo de respuesta.
        /// </summary>
        public static PedidosVentaCopiaCreadoPedido AModeloDeRespuesta(this IPedidosVentaCopia.Pedido p_valor)
            => PedidosVentaCopiaCreadoPedido.AModeloDeRespuesta(p_valor);


        /// <summary>
        /// Convierte el valor-pedido recibido en un modelo de respuesta.
        /// </summary>
        public static PedidosVentaCopiaCreadoPedido ModeloDeRespuesta(this IPedidosVentaCopia.Pedido p_valor)
            => PedidosVentaCopiaCreadoPedido.AModeloDeRespuesta(p_valor);

        /// <summary>
        /// Convierte el valor-pedido recibido en un modelo de respuesta.
        /// </summary>
        public static PedidosVentaCreaCreadoPedido AModeloDeRespuesta(this IPedidosVentaCrea.Pedido p_valor)
            => PedidosVentaCreaCreadoPedido.AModeloDeRespuesta(p_valor);


        /// <summary>
        /// Convierte el valor-pedido recibido en un modelo de respuesta.
        /// </summary>
        public static PedidosVentaCreaCreadoPedido ModeloDeRespuesta(this IPedidosVentaCrea.Pedido p_valor)
            => PedidosVentaCreaCreadoPedido.AModeloDeRespuesta(p_valor);

        /// <summary>
        /// Convierte el valor-pedido recibido en un modelo de respuesta.
        /// </summary>
        public static PedidosVentaDameFichaOkPedido AModeloDeRespuesta(this IPedidosVentaDameFicha.Pedido p_valor)
            => PedidosVentaDameFichaOkPedido.AModeloDeRespuesta(p_valor);


        /// <summary>
        /// Convierte el valor-pedido recibido en un modelo de respuesta.
        /// </summary>
        public static PedidosVentaDameFichaOkPedido ModeloDeRespuesta(this IPedidosVentaDameFicha.Pedido p_valor)
            => PedidosVentaDameFichaOkPedido.AModeloDeRespuesta(p_valor);

        /// <summary>
        /// Convierte el valor-pedido recibido en un modelo de respuesta.
        /// </summary>
        public static PedidosVentaDameListaOkPedido AModeloDeRespuesta(this IPedidosVentaDameLista.Resultados.ResultadosPedido p_valor)
            => PedidosVentaDameListaOkPedido.AModeloDeRespuesta(p_valor);


        /// <summary>
        /// Convierte el valor-pedido recibido en un modelo de respuesta.
        /// </summary>
        public static PedidosVentaDameListaOkPedido ModeloDeRespuesta(this IPedidosVentaDameLista.Resultados.ResultadosPedido p_valor)
            => PedidosVentaDameListaOkPedido.AModeloDeRespuesta(p_valor);

        /// <summary>
        /// Convierte el valor-pedido recibido en un modelo de respuesta.
        /// </summary>
        public static Pedido AModeloDeRespuesta(this IPedidosVentaValida.Pedido p_valor)
            => Pedido.AModeloDeRespuesta(p_valor);


        /// <summary>
        /// Convierte el valor-pedido recibido en un modelo de respuesta.
        /// </summary>
        public static Pedido ModeloDeRespuesta(this IPedidosVentaValida.Pedido p_valor)
            => Pedido.AModeloDeRespuesta(p_valor);

        /// <summary>
        /// Convierte el valor-recargo recibido en un modelo de respuesta.
        /// </summary>
        public static RecargosPedidoVentaDameListaOkRecargos AModeloDeRespuesta(this IRecargosPedidoVentaDameLista.Recargos p_valor)
            => RecargosPedidoVentaDameListaOkRecargos.AModeloDeRespuesta(p_valor);


        /// <summary>
        /// Convierte el valor-recargo recibido en un modelo de respuesta.
        /// </summary>
        public static RecargosPedidoVentaDameListaOkRecargos ModeloDeRespuesta(this IRecargosPedidoVentaDameLista.Recargos p_valor)
            => RecargosPedidoVentaDameListaOkRecargos.AModeloDeRespuesta(p_valor);

        /// <summary>
        /// Convierte el valor-linea recibido en un modelo de respuesta.
        /// </summary>
        public static ValidacionesActualizaLineaPedidoVentaOkLinea ModeloDeRespuesta(this IValidacionesActualizaLineaPedidoVenta.Linea p_valor)
            => ValidacionesActualizaLineaPedidoVentaOkLinea.DeModeloDeCasoDeUso(p_valor);


        /// <summary>
        /// Convierte el valor-linea recibido en un modelo de respuesta.
        /// </summary>
        public static ValidacionesCreaLineaPedidoVentaOkLinea ModeloDeRespuesta(this IValidacionesCreaLineaPedidoVenta.Linea p_valor)
            => ValidacionesCreaLineaPedidoVentaOkLinea.DeModeloDeCasoDeUso(p_valor);
    }
}
