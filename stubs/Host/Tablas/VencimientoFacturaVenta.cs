// Stand-in of the ERP's sales invoice due dates table ("vencimientos_facturas_venta"): the
// collections of each invoice, collected (COBRADO) or pending (PENDIENTE).
namespace Dalrazo.Api.Host.Tablas;

public class VencimientoFacturaVenta
{
    public string Empgrupo_cod { get; set; } = "";

    public string Emp_cod { get; set; } = "";

    public string Factutipo_cod { get; set; } = "";

    public int N_factura { get; set; }

    public int N_sec { get; set; }

    public DateTime F_vcto { get; set; }

    public decimal I_monemp { get; set; }

    public string Tefect_cod { get; set; } = "";

    public string Tefect_des { get; set; } = "";

    public string Cfestado_cod { get; set; } = "";

    public string Cfestado_des { get; set; } = "";

    /// <summary>COBRADO or PENDIENTE.</summary>
    public string Situacion { get; set; } = "";
}
