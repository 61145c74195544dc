// Stand-in of the ERP's sales order discounts table ("descuentos_pedidos_venta"): a percentage of the order's lines.
namespace Dalrazo.Api.Host.Tablas;

public class DescuentoPedidoVenta
{
    public string Empgrupo_cod { get; set; } = "";

    public string Emp_cod { get; set; } = "";

    public string Ggpedtip_cod { get; set; } = "";

    public int N_pedido { get; set; }

    public string Ggdtotip_cod { get; set; } = "";

    public string Ggdtotip_des { get; set; } = "";

    public decimal Pj_dto { get; set; }
}
