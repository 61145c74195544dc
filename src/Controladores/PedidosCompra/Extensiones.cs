/*
 * Gives each use-case result type a pair of extension methods, AModeloDeRespuesta and
 * ModeloDeRespuesta. Both methods of a pair forward to the static AModeloDeRespuesta of the
 * matching response class. Overloads share their names and differ only in the receiver type, so
 * each new result type needs its own pair. The static using lets the bare name Descuento stand for
 * IDescuentosPedidoCompraDameLista.Descuento.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosCompra;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosCompra.IDescuentosPedidoCompraDameLista;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosCompra;

/// <summary>
/// Both methods of each pair call the same factory, so callers get identical results whichever name
/// they use.
/// </summary>
public static class Extensiones
{
    //De Respuesta:
    //...: DescuentosPedidoCompraDameListaOkDescuento:
    public static DescuentosPedidoCompraDameListaOkDescuento AModeloDeRespuesta(this Descuento p_valor)
    {
        // The call is qualified with the class name on purpose: an unqualified
        // AModeloDeRespuesta(p_valor) inside this class would bind to this extension itself and
        // recurse forever. Because this is an extension method, it can be called on a null
        // Descuento, which the factory turns into null.
        return DescuentosPedidoCompraDameListaOkDescuento.AModeloDeRespuesta(p_valor);
    }

    public static DescuentosPedidoCompraDameListaOkDescuento ModeloDeRespuesta(this Descuento p_valor)
    {
        return DescuentosPedidoCompraDameListaOkDescuento.AModeloDeRespuesta(p_valor);
    }

    //De Respuesta:
    //...: DireccionesPedidoCompraDameListaOkDireccion:
    public static DireccionesPedidoCompraDameListaOkDireccion AModeloDeRespuesta(this IDireccionesPedidoCompraDameLista.Direccion p_valor)
    {
        // Calls the static AModeloDeRespuesta of DireccionesPedidoCompraDameListaOkDireccion. The
        // receiver's interface, not the method name, picks this overload over the Ficha one.
        return DireccionesPedidoCompraDameListaOkDireccion.AModeloDeRespuesta(p_valor);
    }

    public static DireccionesPedidoCompraDameListaOkDireccion ModeloDeRespuesta(this IDireccionesPedidoCompraDameLista.Direccion p_valor)
    {
        return DireccionesPedidoCompraDameListaOkDireccion.AModeloDeRespuesta(p_valor);
    }

    //De Respuesta:
    //...: DireccionesPedidoCompraDameFichaOkDireccion:
    public static DireccionesPedidoCompraDameFichaOkDireccion AModeloDeRespuesta(this IDireccionesPedidoCompraDameFicha.Direccion p_valor)
    {
        // The Ficha Direccion is a different nested type from the Lista one, so each needs its own
        // overload and response class even if their fields look alike.
        return DireccionesPedidoCompraDameFichaOkDireccion.AModeloDeRespuesta(p_valor);
    }

    public static DireccionesPedidoCompraDameFichaOkDireccion ModeloDeRespuesta(this IDireccionesPedidoCompraDameFicha.Direccion p_valor)
    {
        return DireccionesPedidoCompraDameFichaOkDireccion.AModeloDeRespuesta(p_valor);
    }

    //De Respuesta:
    //...: LineasPedidoCompraDameFichaOkLinea:
    public static LineasPedidoCompraDameFichaOkLinea AModeloDeRespuesta(this ILineasPedidoCompraDameFicha.Linea p_valor)
    {
        // Lista and Ficha lines map to different response classes, so passing the wrong use-case
        // type fails to compile instead of mixing the two shapes.
        return LineasPedidoCompraDameFichaOkLinea.AModeloDeRespuesta(p_valor);
    }

    public static LineasPedidoCompraDameFichaOkLinea ModeloDeRespuesta(this ILineasPedidoCompraDameFicha.Linea p_valor)
    {
        return LineasPedidoCompraDameFichaOkLinea.AModeloDeRespuesta(p_valor);
    }

    //De Respuesta:
    //...: LineasPedidoCompraDameListaOkLinea:
    public static LineasPedidoCompraDameListaOkLinea AModeloDeRespuesta(this ILineasPedidoCompraDameLista.Linea p_valor)
    {
        return LineasPedidoCompraDameListaOkLinea.AModeloDeRespuesta(p_valor);
    }

    public static LineasPedidoCompraDameListaOkLinea ModeloDeRespuesta(this ILineasPedidoCompraDameLista.Linea p_valor)
    {
        return LineasPedidoCompraDameListaOkLinea.AModeloDeRespuesta(p_valor);
    }

    //De Respuesta:
    //...: PedidosCompraDameFichaOkPedido:
    public static PedidosCompraDameFichaOkPedido AModeloDeRespuesta(this IPedidosCompraDameFicha.Pedido p_valor)
    {
        return PedidosCompraDameFichaOkPedido.AModeloDeRespuesta(p_valor);
    }

    public static PedidosCompraDameFichaOkPedido ModeloDeRespuesta(this IPedidosCompraDameFicha.Pedido p_valor)
    {
        return PedidosCompraDameFichaOkPedido.AModeloDeRespuesta(p_valor);
    }

    //De Respuesta:
    //...: PedidosCompraDameListaOkPedido:
    public static PedidosCompraDameListaOkPedido AModeloDeRespuesta(this IPedidosCompraDameLista.Pedido p_valor)
    {
        return PedidosCompraDameListaOkPedido.AModeloDeRespuesta(p_valor);
    }

    public static PedidosCompraDameListaOkPedido ModeloDeRespuesta(this IPedidosCompraDameLista.Pedido p_valor)
    {
        return PedidosCompraDameListaOkPedido.AModeloDeRespuesta(p_valor);
    }

    //De Respuesta:
    //...: RecargosPedidoCompraDameListaOkRecargo:
    public static RecargosPedidoCompraDameListaOkRecargo AModeloDeRespuesta(this IRecargosPedidoCompraDameLista.Recargo p_valor)
    {
        return RecargosPedidoCompraDameListaOkRecargo.AModeloDeRespuesta(p_valor);
    }

    public static RecargosPedidoCompraDameListaOkRecargo ModeloDeRespuesta(this IRecargosPedidoCompraDameLista.Recargo p_valor)
    {
        return RecargosPedidoCompraDameListaOkRecargo.AModeloDeRespuesta(p_valor);
    }
}
