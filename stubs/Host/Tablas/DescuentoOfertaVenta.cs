// Stand-in of the ERP's "ofertas_venta_descuentos": the discounts and surcharges at the foot of a sales offer revision.
namespace Dalrazo.Api.Host.Tablas;

public class DescuentoOfertaVenta
{
    public string Empgrupo_cod { get; set; } = "";
    public string Emp_cod { get; set; } = "";
    public string Ggofetip_cod { get; set; } = "";
    public int N_ofe { get; set; }
    public int N_revision { get; set; }
    /// <summary>DTO a discount, REC a surcharge; both apply to the sum of the lines.</summary>
    public string Clase { get; set; } = "DTO";
    public string Ggdtotip_cod { get; set; } = "";
    public string? Ggdtotip_des { get; set; }
    public decimal Pj_dto { get; set; }
}
