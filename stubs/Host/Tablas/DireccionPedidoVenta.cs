// Stand-in of the ERP's sales order addresses table ("direcciones_pedidos_venta"): the shipping
// (ENV) and invoicing (FAC) address of an order.
namespace Dalrazo.Api.Host.Tablas;

public class DireccionPedidoVenta
{
    public string Empgrupo_cod { get; set; } = "";

    public string Emp_cod { get; set; } = "";

    public string Ggpedtip_cod { get; set; } = "";

    public int N_pedido { get; set; }

    public string Tipo { get; set; } = "";

    public string? Rsocdir_cod { get; set; }

    public string? Rsocdir_nom { get; set; }

    public string? Dir { get; set; }

    public string? Cod_postal { get; set; }

    public string? Poblac_cod { get; set; }

    public string? Poblac_nom { get; set; }

    public string? Provi_cod { get; set; }

    public string? Provi_nom { get; set; }

    public string? Paises_cod { get; set; }

    public string? Paises_nom { get; set; }

    public string? Telefono { get; set; }

    public string? Email { get; set; }

    public string? Telefax { get; set; }
}
