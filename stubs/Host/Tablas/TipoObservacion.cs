// Stand-in of the ERP's observation types; Documento says of what: ALBARAN_COMPRA, ALBARAN_VENTA, PEDIDO_COMPRA, PEDIDO_VENTA, OFERTA_VENTA, PROVEEDOR, CLIENTE or ARTICULO ("tipos_observacion").
namespace Dalrazo.Api.Host.Tablas;

public class TipoObservacion
{
    public string Documento { get; set; } = "";

    public string Cod { get; set; } = "";

    public string Descrip { get; set; } = "";
}
