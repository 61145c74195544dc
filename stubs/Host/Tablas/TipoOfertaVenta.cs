// Stand-in of the ERP's "ofertas_venta_tipos": the sales offer types of each company, with the order type a confirmation makes.
namespace Dalrazo.Api.Host.Tablas;

public class TipoOfertaVenta
{
    public string Empgrupo_cod { get; set; } = "";
    public string Emp_cod { get; set; } = "";
    public string Ggofetip_cod { get; set; } = "";
    public string? Descrip { get; set; }
    /// <summary>The type of the sales orders its confirmations make.</summary>
    public string Ggpedtip_cod { get; set; } = "";
}
