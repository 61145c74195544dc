// Stand-in of the ERP's "ofertas_venta_estados": the sales offer states of each company.
namespace Dalrazo.Api.Host.Tablas;

public class EstadoOfertaVenta
{
    public string Empgrupo_cod { get; set; } = "";
    public string Emp_cod { get; set; } = "";
    public string Ggestado_cod { get; set; } = "";
    public string? Descrip { get; set; }
}
