// Stand-in of the ERP's sales delivery notes table ("albaranes_venta"): the header of each note;
// its amounts are worked out from its lines, discounts and surcharges.
namespace Dalrazo.Api.Host.Tablas;

public class AlbaranVenta
{
    public string Empgrupo_cod { get; set; } = "";

    public string Emp_cod { get; set; } = "";

    public string Ggalbtip_cod { get; set; } = "";

    public string Ggalbtip_des { get; set; } = "";

    public int N_albaran { get; set; }

    public DateTime F_albaran { get; set; }

    /// <summary>The customer; a C user sees the notes of its own code.</summary>
    public int Ggclipr_cod { get; set; }

    public string Ggclipr_nom { get; set; } = "";

    /// <summary>The customer's agent; an A user sees the notes of its own code.</summary>
    public int? Gvagente_cod { get; set; }

    public string Gvagente_nom { get; set; } = "";

    public string Ggestado_cod { get; set; } = "";

    public string Ggestado_des { get; set; } = "";

    public string Rsocial_cod { get; set; } = "";

    public string Rsocial_nom { get; set; } = "";

    public string Monedas_cod { get; set; } = "";

    public string Monedas_des { get; set; } = "";

    public string? Monedas_iso { get; set; }

    public string Ggmenvio_cod { get; set; } = "";

    public string Ggmenvio_des { get; set; } = "";

    /// <summary>DEBIDOS, PAGADOS, CARGADOS or SIN-DETERMINAR.</summary>
    public string Portpag { get; set; } = "";

    public string? Atte { get; set; }

    /// <summary>The tax rate applied to the net amount.</summary>
    public decimal Pj_impu { get; set; }

    public string Hist_sn { get; set; } = "N";

    public string? Su_ref_albaran { get; set; }

    public string? ClasifCli1 { get; set; }

    public string? ClasifCli2 { get; set; }

    public string? ClasifCli3 { get; set; }

    public string? Comentario { get; set; }
}
