// Stand-in of the ERP's "ofertas_precios": the sale price, unit and stock an offer line starts from.
namespace Dalrazo.Api.Host.Tablas;

public class PrecioOferta
{
    public string Empgrupo_cod { get; set; } = "";
    public string Gaart_cod { get; set; } = "";
    public decimal Pr_precio { get; set; }
    public string Gaunitip_uni1 { get; set; } = "UD";
    public string? Gaunitip_uni1_des { get; set; }
    /// <summary>Units in stock: D available, N none.</summary>
    public decimal Stock { get; set; }
}
