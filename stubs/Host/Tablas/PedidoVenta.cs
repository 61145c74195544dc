// Stand-in of the ERP's sales orders table ("pedidos_venta"): the header of each order; its
// amounts are worked out from its lines, discounts and surcharges.
namespace Dalrazo.Api.Host.Tablas;

public class PedidoVenta
{
    public string Empgrupo_cod { get; set; } = "";

    public string Emp_cod { get; set; } = "";

    public string Ggpedtip_cod { get; set; } = "";

    public int N_pedido { get; set; }

    public int Ggclipr_cod { get; set; }

    public DateTime F_ped { get; set; }

    public string Ggestado_cod { get; set; } = "";

    public string? Ggmenvio_cod { get; set; }

    /// <summary>PAGADOS, DEBIDOS, CARGADOS or SIN-DETERMINAR.</summary>
    public string Portpag { get; set; } = "SIN-DETERMINAR";

    public string? Atte { get; set; }

    public string? Su_ref_ped { get; set; }

    public string? Comentario { get; set; }

    public string Monedas_cod { get; set; } = "EUR";

    public string? Rsocial_cod { get; set; }

    public string Hist_sn { get; set; } = "N";
}
