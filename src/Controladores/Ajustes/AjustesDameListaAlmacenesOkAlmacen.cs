/*
 * Converts warehouse entries from the AjustesDameListaAlmacenes use case into the API response
 * model. Extensiones collects the extension methods that convert the item types of the other
 * Ajustes list use cases in the same way. Each conversion takes a nullable use-case item, returns
 * null for null, and otherwise builds a new response object from the item's fields. Every
 * extension method only forwards to the static AModeloDeRespuesta of its target response class, so
 * the conversion rules live in those classes. No state is kept, so calls can be made in any order.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Ajustes;

/// <summary>
/// Modelo de respuesta del caso de uso AjustesDameListaAlmacenes.
/// </summary>
[DataContract(Name = "AjustesDameListaAlmacenesOkAlmacen")]
public class AjustesDameListaAlmacenesOkAlmacen
{
    /// <summary>
    /// Required makes DataAnnotations validation reject a null Cod. With the default
    /// AllowEmptyStrings of false, it also rejects an empty or whitespace-only Cod. The constructor
    /// does no check of its own, so Cod is copied from the use-case item exactly as it arrives.
    /// </summary>
    [Required]
    public string Cod { get; init; }

    /// <summary>
    /// Descrip is optional here, unlike in the tipo response models of this folder. A null
    /// description on the use-case item stays null in the response.
    /// </summary>
    public string? Descrip { get; init; }

    /// <summary>
    /// Both values are stored as given. The properties are init-only, so after construction they
    /// can be set only in an object initializer on the same creation expression.
    /// </summary>
    public AjustesDameListaAlmacenesOkAlmacen(string p_cod, string? p_descrip)
    {
        Cod = p_cod;
        Descrip = p_descrip;
    }

    /// <summary>
    /// This is the conversion that both DeModeloDeCasoDeUso and the Extensiones methods rely on. A
    /// null item yields null instead of throwing; otherwise a new response copies Cod and Descrip.
    /// For example, an item with Cod "01" and a null Descrip becomes a response with Cod "01" and
    /// Descrip null.
    /// </summary>
    public static AjustesDameListaAlmacenesOkAlmacen? AModeloDeRespuesta(IAjustesDameListaAlmacenes.Almacen? p_valor) =>
        p_valor is null
            ? null
            : new(p_valor.Cod, p_valor.Descrip);

    /// <summary>
    /// This is a second name for the same conversion: it forwards to AModeloDeRespuesta, so both
    /// give the same result, including null for null input.
    /// </summary>
    public static AjustesDameListaAlmacenesOkAlmacen? DeModeloDeCasoDeUso(IAjustesDameListaAlmacenes.Almacen? p_valor)
        => AModeloDeRespuesta(p_valor);
}

/// <summary>
/// Each method is a one-line forwarder to the target class's static AModeloDeRespuesta. Each item
/// type gets two names, AModeloDeRespuesta and ModeloDeRespuesta, that behave identically. The
/// overloads share names and are chosen by the static type of the receiver, so a new list type
/// needs a new pair with its own parameter type.
/// </summary>
public static class Extensiones
{
    /// <summary>
    /// The receiver is declared nullable, and an extension method compiles to a static call. So
    /// this can be invoked on a null variable without a NullReferenceException, and it then returns
    /// null from the null branch of the target conversion.
    /// </summary>
    public static AjustesDameListaAlmacenesOkAlmacen? AModeloDeRespuesta(this IAjustesDameListaAlmacenes.Almacen? p_valor)
        => AjustesDameListaAlmacenesOkAlmacen.AModeloDeRespuesta(p_valor);

    /// <summary>
    /// Same result as AModeloDeRespuesta above; the two names sit side by side and neither adds
    /// behaviour.
    /// </summary>
    public static AjustesDameListaAlmacenesOkAlmacen? ModeloDeRespuesta(this IAjustesDameListaAlmacenes.Almacen? p_valor)
        => AjustesDameListaAlmacenesOkAlmacen.AModeloDeRespuesta(p_valor);

    /// <summary>
    /// Maps an AjustesDameLista Ajuste through AjustesDameListaOkAjuste, copying Categoria and
    /// Seccion; a null Ajuste gives null.
    /// </summary>
    public static AjustesDameListaOkAjuste? AModeloDeRespuesta(this IAjustesDameLista.Ajuste? p_valor)
        => AjustesDameListaOkAjuste.AModeloDeRespuesta(p_valor);

    public static AjustesDameListaOkAjuste? ModeloDeRespuesta(this IAjustesDameLista.Ajuste? p_valor)
        => AjustesDameListaOkAjuste.AModeloDeRespuesta(p_valor);

    /// <summary>
    /// Forwards purchase albarán types; the target copies Cod and Descrip as given, and both are
    /// marked Required there for validation.
    /// </summary>
    public static AjustesDameListaTiposAlbaranCompraOkTipoAlbaranCompra? AModeloDeRespuesta(this IAjustesDameListaTiposAlbaranCompra.TipoAlbaranCompra? p_valor)
        => AjustesDameListaTiposAlbaranCompraOkTipoAlbaranCompra.AModeloDeRespuesta(p_valor);

    public static AjustesDameListaTiposAlbaranCompraOkTipoAlbaranCompra? ModeloDeRespuesta(this IAjustesDameListaTiposAlbaranCompra.TipoAlbaranCompra? p_valor)
        => AjustesDameListaTiposAlbaranCompraOkTipoAlbaranCompra.AModeloDeRespuesta(p_valor);

    public static AjustesDameListaTiposAlbaranVentaOkTipoAlbaranVenta? AModeloDeRespuesta(this IAjustesDameListaTiposAlbaranVenta.TipoAlbaranVenta? p_valor)
        => AjustesDameListaTiposAlbaranVentaOkTipoAlbaranVenta.AModeloDeRespuesta(p_valor);

    public static AjustesDameListaTiposAlbaranVentaOkTipoAlbaranVenta? ModeloDeRespuesta(this IAjustesDameListaTiposAlbaranVenta.TipoAlbaranVenta? p_valor)
        => AjustesDameListaTiposAlbaranVentaOkTipoAlbaranVenta.AModeloDeRespuesta(p_valor);

    /// <summary>
    /// Article classification types carry seven values, and the target copies all of them by
    /// position, including the nullable N_decim and Gaclatip_pad.
    /// </summary>
    public static AjustesDameListaTiposClasificacionArticuloOkTipoClasificacionArticulo? AModeloDeRespuesta(this IAjustesDameListaTiposClasificacionArticulo.TipoClasificacionArticulo? p_valor)
        => AjustesDameListaTiposClasificacionArticuloOkTipoClasificacionArticulo.AModeloDeRespuesta(p_valor);

    public static AjustesDameListaTiposClasificacionArticuloOkTipoClasificacionArticulo? ModeloDeRespuesta(this IAjustesDameListaTiposClasificacionArticulo.TipoClasificacionArticulo? p_valor)
        => AjustesDameListaTiposClasificacionArticuloOkTipoClasificacionArticulo.AModeloDeRespuesta(p_valor);

    /// <summary>
    /// Client classification types mirror the article ones, except that the last optional field is
    /// Ggclatip_pad.
    /// </summary>
    public static AjustesDameListaTiposClasificacionClienteOkTipoClasificacionCliente? AModeloDeRespuesta(this IAjustesDameListaTiposClasificacionCliente.TipoClasificacionCliente? p_valor)
        => AjustesDameListaTiposClasificacionClienteOkTipoClasificacionCliente.AModeloDeRespuesta(p_valor);

    public static AjustesDameListaTiposClasificacionClienteOkTipoClasificacionCliente? ModeloDeRespuesta(this IAjustesDameListaTiposClasificacionCliente.TipoClasificacionCliente? p_valor)
        => AjustesDameListaTiposClasificacionClienteOkTipoClasificacionCliente.AModeloDeRespuesta(p_valor);

    /// <summary>
    /// Sales discount types map to Cod and Descrip through their own response class.
    /// </summary>
    public static AjustesDameListaTiposDescuentosVentaOkTipoDescuentoVenta? AModeloDeRespuesta(this IAjustesDameListaTiposDescuentosVenta.TipoDescuentoVenta? p_valor)
        => AjustesDameListaTiposDescuentosVentaOkTipoDescuentoVenta.AModeloDeRespuesta(p_valor);

    public static AjustesDameListaTiposDescuentosVentaOkTipoDescuentoVenta? ModeloDeRespuesta(this IAjustesDameListaTiposDescuentosVenta.TipoDescuentoVenta? p_valor)
        => AjustesDameListaTiposDescuentosVentaOkTipoDescuentoVenta.AModeloDeRespuesta(p_valor);

    public static AjustesDameListaTiposEstadoCompraOkTipoEstadoCompra? AModeloDeRespuesta(this IAjustesDameListaTiposEstadoCompra.TipoEstadoCompra? p_valor)
        => AjustesDameListaTiposEstadoCompraOkTipoEstadoCompra.AModeloDeRespuesta(p_valor);

    public static AjustesDameListaTiposEstadoCompraOkTipoEstadoCompra? ModeloDeRespuesta(this IAjustesDameListaTiposEstadoCompra.TipoEstadoCompra? p_valor)
        => AjustesDameListaTiposEstadoCompraOkTipoEstadoCompra.AModeloDeRespuesta(p_valor);

    /// <summary>
    /// The item type here is TipoEstadoCliente, nested in IAjustesDameListaTiposEstadoVenta, and
    /// the response class keeps that same pairing of names. Overload resolution depends only on
    /// this parameter type.
    /// </summary>
    public static AjustesDameListaTiposEstadoVentaOkTipoEstadoCliente? AModeloDeRespuesta(this IAjustesDameListaTiposEstadoVenta.TipoEstadoCliente? p_valor)
        => AjustesDameListaTiposEstadoVentaOkTipoEstadoCliente.AModeloDeRespuesta(p_valor);

    public static AjustesDameListaTiposEstadoVentaOkTipoEstadoCliente? ModeloDeRespuesta(this IAjustesDameListaTiposEstadoVenta.TipoEstadoCliente? p_valor)
        => AjustesDameListaTiposEstadoVentaOkTipoEstadoCliente.AModeloDeRespuesta(p_valor);

    public static AjustesDameListaTiposFacturaCompraOkTipoFacturaCompra? AModeloDeRespuesta(this IAjustesDameListaTiposFacturaCompra.TipoFacturaCompra? p_valor)
        => AjustesDameListaTiposFacturaCompraOkTipoFacturaCompra.AModeloDeRespuesta(p_valor);

    public static AjustesDameListaTiposFacturaCompraOkTipoFacturaCompra? ModeloDeRespuesta(this IAjustesDameListaTiposFacturaCompra.TipoFacturaCompra? p_valor)
        => AjustesDameListaTiposFacturaCompraOkTipoFacturaCompra.AModeloDeRespuesta(p_valor);

    public static AjustesDameListaTiposFacturaVentaOkTipoFacturaVenta? AModeloDeRespuesta(this IAjustesDameListaTiposFacturaVenta.TipoFacturaVenta? p_valor)
        => AjustesDameListaTiposFacturaVentaOkTipoFacturaVenta.AModeloDeRespuesta(p_valor);

    public static AjustesDameListaTiposFacturaVentaOkTipoFacturaVenta? ModeloDeRespuesta(this IAjustesDameListaTiposFacturaVenta.TipoFacturaVenta? p_valor)
        => AjustesDameListaTiposFacturaVentaOkTipoFacturaVenta.AModeloDeRespuesta(p_valor);

    /// <summary>
    /// The compra and venta interfaces each nest a type named TipoObservacionAlbaran. These are
    /// different types, so this overload and the venta one below do not clash.
    /// </summary>
    public static AjustesDameListaTiposObservacionAlbaranCompraOkTipoObservacionAlbaran? AModeloDeRespuesta(this IAjustesDameListaTiposObservacionAlbaranCompra.TipoObservacionAlbaran? p_valor)
        => AjustesDameListaTiposObservacionAlbaranCompraOkTipoObservacionAlbaran.AModeloDeRespuesta(p_valor);

    public static AjustesDameListaTiposObservacionAlbaranCompraOkTipoObservacionAlbaran? ModeloDeRespuesta(this IAjustesDameListaTiposObservacionAlbaranCompra.TipoObservacionAlbaran? p_valor)
        => AjustesDameListaTiposObservacionAlbaranCompraOkTipoObservacionAlbaran.AModeloDeRespuesta(p_valor);

    public static AjustesDameListaTiposObservacionAlbaranVentaOkTipoObservacionAlbaran? AModeloDeRespuesta(this IAjustesDameListaTiposObservacionAlbaranVenta.TipoObservacionAlbaran? p_valor)
        => AjustesDameListaTiposObservacionAlbaranVentaOkTipoObservacionAlbaran.AModeloDeRespuesta(p_valor);

    public static AjustesDameListaTiposObservacionAlbaranVentaOkTipoObservacionAlbaran? ModeloDeRespuesta(this IAjustesDameListaTiposObservacionAlbaranVenta.TipoObservacionAlbaran? p_valor)
        => AjustesDameListaTiposObservacionAlbaranVentaOkTipoObservacionAlbaran.AModeloDeRespuesta(p_valor);

    /// <summary>
    /// Both the item name and the response name use the plural Tipos form, which must be spelled
    /// exactly to match the nested type.
    /// </summary>
    public static AjustesDameListaTiposObservacionArticuloOkTiposObservacionArticulo? AModeloDeRespuesta(this IAjustesDameListaTiposObservacionArticulo.TiposObservacionArticulo? p_valor)
        => AjustesDameListaTiposObservacionArticuloOkTiposObservacionArticulo.AModeloDeRespuesta(p_valor);

    public static AjustesDameListaTiposObservacionArticuloOkTiposObservacionArticulo? ModeloDeRespuesta(this IAjustesDameListaTiposObservacionArticulo.TiposObservacionArticulo? p_valor)
        => AjustesDameListaTiposObservacionArticuloOkTiposObservacionArticulo.AModeloDeRespuesta(p_valor);

    public static AjustesDameListaTiposObservacionClienteVentaOkTiposObservacionCliente? AModeloDeRespuesta(this IAjustesDameListaTiposObservacionClienteVenta.TiposObservacionCliente? p_valor)
        => AjustesDameListaTiposObservacionClienteVentaOkTiposObservacionCliente.AModeloDeRespuesta(p_valor);

    public static AjustesDameListaTiposObservacionClienteVentaOkTiposObservacionCliente? ModeloDeRespuesta(this IAjustesDameListaTiposObservacionClienteVenta.TiposObservacionCliente? p_valor)
        => AjustesDameListaTiposObservacionClienteVentaOkTiposObservacionCliente.AModeloDeRespuesta(p_valor);

    public static AjustesDameListaTiposObservacionOfertaVentaOkTipoObservacionOferta? AModeloDeRespuesta(this IAjustesDameListaTiposObservacionOfertaVenta.TipoObservacionOferta? p_valor)
        => AjustesDameListaTiposObservacionOfertaVentaOkTipoObservacionOferta.AModeloDeRespuesta(p_valor);

    public static AjustesDameListaTiposObservacionOfertaVentaOkTipoObservacionOferta? ModeloDeRespuesta(this IAjustesDameListaTiposObservacionOfertaVenta.TipoObservacionOferta? p_valor)
        => AjustesDameListaTiposObservacionOfertaVentaOkTipoObservacionOferta.AModeloDeRespuesta(p_valor);

    public static AjustesDameListaTiposObservacionPedidoCompraOkTipoObservacionPedido? AModeloDeRespuesta(this IAjustesDameListaTiposObservacionPedidoCompra.TipoObservacionPedido? p_valor)
        => AjustesDameListaTiposObservacionPedidoCompraOkTipoObservacionPedido.AModeloDeRespuesta(p_valor);

    public static AjustesDameListaTiposObservacionPedidoCompraOkTipoObservacionPedido? ModeloDeRespuesta(this IAjustesDameListaTiposObservacionPedidoCompra.TipoObservacionPedido? p_valor)
        => AjustesDameListaTiposObservacionPedidoCompraOkTipoObservacionPedido.AModeloDeRespuesta(p_valor);

    public static AjustesDameListaTiposObservacionPedidoVentaOkTipoObservacionPedido? AModeloDeRespuesta(this IAjustesDameListaTiposObservacionPedidoVenta.TipoObservacionPedido? p_valor)
        => AjustesDameListaTiposObservacionPedidoVentaOkTipoObservacionPedido.AModeloDeRespuesta(p_valor);

    public static AjustesDameListaTiposObservacionPedidoVentaOkTipoObservacionPedido? ModeloDeRespuesta(this IAjustesDameListaTiposObservacionPedidoVenta.TipoObservacionPedido? p_valor)
        => AjustesDameListaTiposObservacionPedidoVentaOkTipoObservacionPedido.AModeloDeRespuesta(p_valor);

    /// <summary>
    /// Supplier observation types also use the plural Tipos form in both names.
    /// </summary>
    public static AjustesDameListaTiposObservacionProveedorOkTiposObservacionProveedor? AModeloDeRespuesta(this IAjustesDameListaTiposObservacionProveedor.TiposObservacionProveedor? p_valor)
        => AjustesDameListaTiposObservacionProveedorOkTiposObservacionProveedor.AModeloDeRespuesta(p_valor);

    public static AjustesDameListaTiposObservacionProveedorOkTiposObservacionProveedor? ModeloDeRespuesta(this IAjustesDameListaTiposObservacionProveedor.TiposObservacionProveedor? p_valor)
        => AjustesDameListaTiposObservacionProveedorOkTiposObservacionProveedor.AModeloDeRespuesta(p_valor);

    public static AjustesDameListaTiposOfertaVentaOkTipoOfertaVenta? AModeloDeRespuesta(this IAjustesDameListaTiposOfertaVenta.TipoOfertaVenta? p_valor)
        => AjustesDameListaTiposOfertaVentaOkTipoOfertaVenta.AModeloDeRespuesta(p_valor);

    public static AjustesDameListaTiposOfertaVentaOkTipoOfertaVenta? ModeloDeRespuesta(this IAjustesDameListaTiposOfertaVenta.TipoOfertaVenta? p_valor)
        => AjustesDameListaTiposOfertaVentaOkTipoOfertaVenta.AModeloDeRespuesta(p_valor);

    /// <summary>
    /// Purchase order types; as with every pair here, a null receiver yields null.
    /// </summary>
    public static AjustesDameListaTiposPedidoCompraOkTipoPedidoCompra? AModeloDeRespuesta(this IAjustesDameListaTiposPedidoCompra.TipoPedidoCompra? p_valor)
        => AjustesDameListaTiposPedidoCompraOkTipoPedidoCompra.AModeloDeRespuesta(p_valor);

    public static AjustesDameListaTiposPedidoCompraOkTipoPedidoCompra? ModeloDeRespuesta(this IAjustesDameListaTiposPedidoCompra.TipoPedidoCompra? p_valor)
        => AjustesDameListaTiposPedidoCompraOkTipoPedidoCompra.AModeloDeRespuesta(p_valor);

    public static AjustesDameListaTiposPedidoVentaOkTipoPedidoVenta? AModeloDeRespuesta(this IAjustesDameListaTiposPedidoVenta.TipoPedidoVenta? p_valor)
        => AjustesDameListaTiposPedidoVentaOkTipoPedidoVenta.AModeloDeRespuesta(p_valor);

    public static AjustesDameListaTiposPedidoVentaOkTipoPedidoVenta? ModeloDeRespuesta(this IAjustesDameListaTiposPedidoVenta.TipoPedidoVenta? p_valor)
        => AjustesDameListaTiposPedidoVentaOkTipoPedidoVenta.AModeloDeRespuesta(p_valor);

    /// <summary>
    /// Lists of classification values go through the same null-returning conversion as the type
    /// lists.
    /// </summary>
    public static AjustesDameListaValoresClasificacionArticuloOkValorClasificacionArticulo? AModeloDeRespuesta(this IAjustesDameListaValoresClasificacionArticulo.ValorClasificacionArticulo? p_valor)
        => AjustesDameListaValoresClasificacionArticuloOkValorClasificacionArticulo.AModeloDeRespuesta(p_valor);

    public static AjustesDameListaValoresClasificacionArticuloOkValorClasificacionArticulo? ModeloDeRespuesta(this IAjustesDameListaValoresClasificacionArticulo.ValorClasificacionArticulo? p_valor)
        => AjustesDameListaValoresClasificacionArticuloOkValorClasificacionArticulo.AModeloDeRespuesta(p_valor);

    public static AjustesDameListaValoresClasificacionClienteOkValorClasificacionCliente? AModeloDeRespuesta(this IAjustesDameListaValoresClasificacionCliente.ValorClasificacionCliente? p_valor)
        => AjustesDameListaValoresClasificacionClienteOkValorClasificacionCliente.AModeloDeRespuesta(p_valor);

    /// <summary>
    /// Last pair of the class; ModeloDeRespuesta forwards to the same static method as
    /// AModeloDeRespuesta, so either name gives the same result.
    /// </summary>
    public static AjustesDameListaValoresClasificacionClienteOkValorClasificacionCliente? ModeloDeRespuesta(this IAjustesDameListaValoresClasificacionCliente.ValorClasificacionCliente? p_valor)
        => AjustesDameListaValoresClasificacionClienteOkValorClasificacionCliente.AModeloDeRespuesta(p_valor);
}
