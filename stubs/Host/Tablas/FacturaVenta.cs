// Stand-in of the ERP's sales invoices table ("facturas_venta"): the header of each invoice with
// its billing address; its amounts are worked out from its lines, discounts, surcharges and due
// dates.
namespace Dalrazo.Api.Host.Tablas;

public class FacturaVenta
{
    public string Empgrupo_cod { get; set; } = "";

    public string Emp_cod { get; set; } = "";

    public string Factutipo_cod { get; set; } = "";

    public string Factutipo_des { get; set; } = "";

    public int N_factura { get; set; }

    public string S_factura { get; set; } = "";

    public DateTime F_factura { get; set; }

    /// <summary>The customer; a C user sees the invoices of its own code.</summary>
    public int Ggclipr_cod { get; set; }

    public string Ggclipr_nom { get; set; } = "";

    /// <summary>The customer's agent; an A user sees the invoices of its own code.</summary>
    public int? Gvagente_cod { get; set; }

    public string Gvagente_nom { get; set; } = "";

    public string Rsocial_cod { get; set; } = "";

    public string Rsocial_nom { get; set; } = "";

    public string Monedas_cod { get; set; } = "";

    public string Monedas_des { get; set; } = "";

    public string? Monedas_iso { get; set; }

    /// <summary>The tax rate applied to the net amount.</summary>
    public decimal Pj_impu { get; set; }

    public string Hist_sn { get; set; } = "N";

    public string Fpago_cod { get; set; } = "";

    public string Fpago_des { get; set; } = "";

    public string Tefect_cod { get; set; } = "";

    public string Tefect_des { get; set; } = "";

    /// <summary>S or N.</summary>
    public string Contabilizada { get; set; } = "N";

    public DireccionFacturaVenta Direccion_fac { get; set; } = new();
}

/// <summary>The billing address held in the invoice.</summary>
public class DireccionFacturaVenta
{
    public string Rsocdir_cod { get; set; } = "";

    public string Rsocdir_nom { get; set; } = "";

    public string Dir { get; set; } = "";

    public string Cod_postal { get; set; } = "";

    public string Poblac_cod { get; set; } = "";

    public string Poblac_nom { get; set; } = "";

    public string Provi_cod { get; set; } = "";

    public string Provi_nom { get; set; } = "";

    public string Paises_cod { get; set; } = "";

    public string Paises_nom { get; set; } = "";

    public string Telefono { get; set; } = "";

    public string Email { get; set; } = "";

    public string Telefax { get; set; } = "";
}
