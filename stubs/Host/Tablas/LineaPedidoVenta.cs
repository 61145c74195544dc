// Stand-in of the ERP's sales order lines table ("lineas_pedidos_venta").
namespace Dalrazo.Api.Host.Tablas;

public class LineaPedidoVenta
{
    public string Empgrupo_cod { get; set; } = "";

    public string Emp_cod { get; set; } = "";

    public string Ggpedtip_cod { get; set; } = "";

    public int N_pedido { get; set; }

    public int N_lin { get; set; }

    public string Gaart_cod { get; set; } = "";

    public string? Descrip { get; set; }

    public string? Gaalmnom_cod { get; set; }

    public decimal C_uni1 { get; set; }

    public decimal? C_serv1 { get; set; }

    public decimal Pr_precio { get; set; }

    public decimal? Pj_dtomed { get; set; }

    public string? Motivo { get; set; }

    public DateTime? F_entrprev { get; set; }
}
