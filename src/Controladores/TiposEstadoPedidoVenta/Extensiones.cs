/*
 * Extension methods that map a use-case TipoEstadoPedidoVenta to
 * TiposEstadoPedidoVentaDameListaOkTipoEstadoPedidoVenta. Both names call the response class's
 * static AModeloDeRespuesta, which yields a new model for a non-null receiver and null for a null
 * one.
 */
namespace Dalrazo.Api.Modulo.B2B.Controladores.TiposEstadoPedidoVenta;

using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposEstadoPedidoVenta;

//*****************************************
//     Módulo/Controlador/Tipos estado pedido venta
//*****************************************
public static class Extensiones
{
    public static TiposEstadoPedidoVentaDameListaOkTipoEstadoPedidoVenta AModeloDeRespuesta(this ITiposEstadoPedidoVentaDameLista.TipoEstadoPedidoVenta p_valor)
        => TiposEstadoPedidoVentaDameListaOkTipoEstadoPedidoVenta.AModeloDeRespuesta(p_valor);
    public static TiposEstadoPedidoVentaDameListaOkTipoEstadoPedidoVenta ModeloDeRespuesta(this ITiposEstadoPedidoVentaDameLista.TipoEstadoPedidoVenta p_valor)
        => TiposEstadoPedidoVentaDameListaOkTipoEstadoPedidoVenta.AModeloDeRespuesta(p_valor);
}
