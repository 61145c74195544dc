// Stand-in of the ERP's sales invoice lines table ("lineas_facturas_venta"): each line names the
// delivery note it was invoiced from; its amount is its units by its price less its average
// discount.
namespace Dalrazo.Api.Host.Tablas;

public class LineaFacturaVenta
{
    public string Empgrupo_cod { get; set; } = "";

    public string Emp_cod { get; set; } = "";

    public string Factutipo_cod { get; set; } = "";

    public int N_factura { get; set; }

    public int N_lin { get; set; }

    public string Ggalbtip_cod { get; set; } = "";

    public int N_albaran { get; set; }

    public string Gaart_cod { get; set; } = "";

    public string Gaart_des { get; set; } = "";

    public string Descrip { get; set; } = "";

    public string Gaalmnom_cod { get; set; } = "";

    public string Gaalmnom_des { get; set; } = "";

    public decimal C_uni1 { get; set; }

    public string Gaunitip_uni1 { get; set; } = "";

    public string Gaunitip_uni1_des { get; set; } = "";

    public decimal Pr_precio { get; set; }

    public decimal? Pj_dtomed { get; set; }
}
