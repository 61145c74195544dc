// Stand-in of the ERP's document types of each company group; Documento says which: ALBARAN_COMPRA, FACTURA_COMPRA, PEDIDO_COMPRA, ALBARAN_VENTA or FACTURA_VENTA ("tipos_documento").
namespace Dalrazo.Api.Host.Tablas;

public class TipoDocumento
{
    public string Empgrupo_cod { get; set; } = "";

    public string Documento { get; set; } = "";

    public string Cod { get; set; } = "";

    public string Descrip { get; set; } = "";
}
