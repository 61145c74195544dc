// Stand-in of the ERP's shopping cart lines table ("items_carrito"): the lines of each user's cart
// in each company, with the price and discount of the user's customer when the line was added.
namespace Dalrazo.Api.Host.Tablas;

public class ItemCarrito
{
    public string Empgrupo_cod { get; set; } = "";

    public string Emp_cod { get; set; } = "";

    /// <summary>The e-mail of the cart's user.</summary>
    public string Email { get; set; } = "";

    public int N_item { get; set; }

    public string Gaart_cod { get; set; } = "";

    public string? Descrip { get; set; }

    public decimal C_uni1 { get; set; }

    public decimal Pr_precio { get; set; }

    /// <summary>Per cent.</summary>
    public decimal? Pj_dtomed { get; set; }

    public DateTime? F_entrprev { get; set; }

    public string Monedas_cod { get; set; } = "";
}
