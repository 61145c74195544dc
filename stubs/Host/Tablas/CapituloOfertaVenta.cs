// Stand-in of the ERP's "ofertas_venta_capitulos": the chapters of each revision of a sales offer.
namespace Dalrazo.Api.Host.Tablas;

public class CapituloOfertaVenta
{
    public string Empgrupo_cod { get; set; } = "";
    public string Emp_cod { get; set; } = "";
    public string Ggofetip_cod { get; set; } = "";
    public int N_ofe { get; set; }
    public int N_revision { get; set; }
    public int Capitulo { get; set; }
    public string? Descrip { get; set; }
}
