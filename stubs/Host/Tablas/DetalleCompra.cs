// Stand-in of the ERP's purchase document detail tables, keyed by the document's company, type
// (Doctip_cod) and number (N_doc): lines ("albaranes_compra_lineas", "facturas_compra_lineas",
// "pedidos_compra_lineas"), discounts and surcharges ("…_descuentos", "…_recargos", a rate on the
// lines' amount) and addresses ("albaranes_compra_direcciones", "pedidos_compra_direcciones").
namespace Dalrazo.Api.Host.Tablas;

/// <summary>The key of a detail row: the document it belongs to.</summary>
public interface IDetalleCompra
{
    string Empgrupo_cod { get; }

    string Emp_cod { get; }

    string Doctip_cod { get; }

    int N_doc { get; }
}

public abstract class DetalleCompra : IDetalleCompra
{
    public string Empgrupo_cod { get; set; } = "";

    public string Emp_cod { get; set; } = "";

    public string Doctip_cod { get; set; } = "";

    public int N_doc { get; set; }
}

/// <summary>A line: quantity, price and mean discount; its amount is computed.</summary>
public class LineaCompra : DetalleCompra
{
    public int N_lin { get; set; }

    public string Gaart_cod { get; set; } = "";

    public string? Descrip { get; set; }

    public string? Gaalmnom_cod { get; set; }

    public string? Gaalmnom_des { get; set; }

    public decimal C_uni1 { get; set; }

    public string? Gaunitip_uni1 { get; set; }

    public string? Gaunitip_uni1_des { get; set; }

    public decimal Pr_precio { get; set; }

    public decimal? Pj_dtomed { get; set; }

    /// <summary>Orders: quantity served and expected delivery date.</summary>
    public decimal? C_serv1 { get; set; }

    public DateTime? F_entrprev { get; set; }

    /// <summary>Invoices: the delivery note the line comes from.</summary>
    public string? Ggalbtip_cod { get; set; }

    public int? N_albaran { get; set; }

    public decimal Importe => Importes.DeLinea(C_uni1, Pr_precio, Pj_dtomed);
}

/// <summary>A discount or surcharge: a rate on the lines' amount.</summary>
public class DescuentoCompra : DetalleCompra
{
    public string Ggdtotip_cod { get; set; } = "";

    public string? Ggdtotip_des { get; set; }

    public decimal Pj_dto { get; set; }
}

/// <summary>An address of a document (FAC billing, ENV shipping).</summary>
public class DireccionCompra : DireccionPostal, IDetalleCompra
{
    public string Empgrupo_cod { get; set; } = "";

    public string Emp_cod { get; set; } = "";

    public string Doctip_cod { get; set; } = "";

    public int N_doc { get; set; }
}
