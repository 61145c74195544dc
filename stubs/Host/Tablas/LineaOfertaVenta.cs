// Stand-in of the ERP's "ofertas_venta_lineas": the lines of each chapter of a sales offer revision.
namespace Dalrazo.Api.Host.Tablas;

public class LineaOfertaVenta
{
    public string Empgrupo_cod { get; set; } = "";
    public string Emp_cod { get; set; } = "";
    public string Ggofetip_cod { get; set; } = "";
    public int N_ofe { get; set; }
    public int N_revision { get; set; }
    public int Capitulo { get; set; }
    public int N_lin { get; set; }
    public string Gaart_cod { get; set; } = "";
    public string? Descrip { get; set; }
    public string? Gaalmnom_cod { get; set; }
    public decimal C_uni1 { get; set; }
    public decimal Pr_precio { get; set; }
    public decimal? Pj_dtomed { get; set; }
    public string? Motivo { get; set; }
    public DateTime? F_entrprev { get; set; }
}
