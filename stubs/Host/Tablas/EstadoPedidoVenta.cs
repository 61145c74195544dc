// Stand-in of the ERP's sales order states table ("estados_pedido_venta"), minimal: code, name and
// whether an order in that state may still be changed.
namespace Dalrazo.Api.Host.Tablas;

public class EstadoPedidoVenta
{
    public string Empgrupo_cod { get; set; } = "";

    public string Emp_cod { get; set; } = "";

    public string Ggestado_cod { get; set; } = "";

    public string Ggestado_des { get; set; } = "";

    public bool Modificable { get; set; }
}
