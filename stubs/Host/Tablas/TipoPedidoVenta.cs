// Stand-in of the ERP's sales order types of each company group, with the state a new order takes ("tipos_pedido_venta").
namespace Dalrazo.Api.Host.Tablas;

public class TipoPedidoVenta
{
    public string Empgrupo_cod { get; set; } = "";

    public string Cod { get; set; } = "";

    public string Descrip { get; set; } = "";

    public string Ggestado_cod { get; set; } = "";
}
