// Stand-in of the ERP's sales delivery note discounts table ("descuentos_albaranes_venta"): a
// percentage over the amount of the note's lines.
namespace Dalrazo.Api.Host.Tablas;

public class DescuentoAlbaranVenta
{
    public string Empgrupo_cod { get; set; } = "";

    public string Emp_cod { get; set; } = "";

    public string Ggalbtip_cod { get; set; } = "";

    public int N_albaran { get; set; }

    public string Ggdtotip_cod { get; set; } = "";

    public string Ggdtotip_des { get; set; } = "";

    public decimal Pj_dto { get; set; }
}
