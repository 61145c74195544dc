// Stand-in of the ERP's sales delivery note lines table ("lineas_albaranes_venta"); the amount of
// a line is its units by its price less its average discount.
namespace Dalrazo.Api.Host.Tablas;

public class LineaAlbaranVenta
{
    public string Empgrupo_cod { get; set; } = "";

    public string Emp_cod { get; set; } = "";

    public string Ggalbtip_cod { get; set; } = "";

    public int N_albaran { get; set; }

    public int N_lin { get; set; }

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

    public string Hist_sn { get; set; } = "N";
}
