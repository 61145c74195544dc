// Stand-in of the ERP's article prices table ("precios_articulo"): the price and discount of each
// article in each company; a row with a customer is that customer's own price, a row without one
// the company's general price (an article without it is not sold by the company).
namespace Dalrazo.Api.Host.Tablas;

public class PrecioArticulo
{
    public string Empgrupo_cod { get; set; } = "";

    public string Emp_cod { get; set; } = "";

    public string Gaart_cod { get; set; } = "";

    public int? Ggclipr_cod { get; set; }

    public decimal Pr_precio { get; set; }

    /// <summary>Per cent.</summary>
    public decimal Descuento { get; set; }

    public string Monedas_cod { get; set; } = "";
}
