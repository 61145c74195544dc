// Stand-in of the ERP's article prices table ("precios_articulos"), minimal: the price and
// discount of an article for a customer (or for every customer when none), from a date.
namespace Dalrazo.Api.Host.Tablas;

public class PrecioArticulo
{
    public string Empgrupo_cod { get; set; } = "";

    public string Emp_cod { get; set; } = "";

    public string Gaart_cod { get; set; } = "";

    public int? Ggclipr_cod { get; set; }

    public DateTime F_desde { get; set; }

    public decimal Pr_precio { get; set; }

    public decimal? Pj_dto { get; set; }

    public string? Gaalmnom_cod { get; set; }
}
