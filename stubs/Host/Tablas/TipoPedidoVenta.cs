// Stand-in of the ERP's sales order types table ("tipos_pedido_venta"), minimal: code and name.
namespace Dalrazo.Api.Host.Tablas;

public class TipoPedidoVenta
{
    public string Empgrupo_cod { get; set; } = "";

    public string Emp_cod { get; set; } = "";

    public string Ggpedtip_cod { get; set; } = "";

    public string Ggpedtip_des { get; set; } = "";
}
