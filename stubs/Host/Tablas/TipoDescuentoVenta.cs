// Stand-in of the ERP's sales discount types ("tipos_descuento_venta").
namespace Dalrazo.Api.Host.Tablas;

public class TipoDescuentoVenta
{
    public string Cod { get; set; } = "";

    public string Descrip { get; set; } = "";
}
