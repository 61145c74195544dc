// Stand-in of the ERP's sales invoice discounts table ("descuentos_facturas_venta"): a percentage
// over the amount of the invoice's lines.
namespace Dalrazo.Api.Host.Tablas;

public class DescuentoFacturaVenta
{
    public string Empgrupo_cod { get; set; } = "";

    public string Emp_cod { get; set; } = "";

    public string Factutipo_cod { get; set; } = "";

    public int N_factura { get; set; }

    public string Ggdtotip_cod { get; set; } = "";

    public string Ggdtotip_des { get; set; } = "";

    public decimal Pj_dto { get; set; }
}
