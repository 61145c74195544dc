// Stand-in of the ERP's "ofertas_venta": one row per revision of a sales offer.
namespace Dalrazo.Api.Host.Tablas;

public class OfertaVenta
{
    public string Empgrupo_cod { get; set; } = "";
    public string Emp_cod { get; set; } = "";
    public string Ggofetip_cod { get; set; } = "";
    public int N_ofe { get; set; }
    public int N_revision { get; set; }
    public int Ggclipr_cod { get; set; }
    public string? Ggclipr_nom { get; set; }
    public int? Gvagente_cod { get; set; }
    public string? Gvagente_nom { get; set; }
    public DateTime F_ofe { get; set; }
    /// <summary>PEN open, ACE confirmed into an order, REC rejected.</summary>
    public string Ggestado_cod { get; set; } = "PEN";
    public string? Rsocial_cod { get; set; }
    public string Monedas_cod { get; set; } = "EUR";
    public string Portpag { get; set; } = "PAGADOS";
    public string? Su_ref_ofe { get; set; }
    public string? Comentario { get; set; }
    public string? ClasifCli1 { get; set; }
    public string? ClasifCli2 { get; set; }
    public string? ClasifCli3 { get; set; }
    /// <summary>Tax rate of the revision, percent.</summary>
    public decimal Pj_impu { get; set; } = 21;
    public string? Motivo_cod { get; set; }
    public string? Comentario_rechazo { get; set; }
    /// <summary>The sales order a confirmation made.</summary>
    public string? Ggpedtip_cod { get; set; }
    public int? N_pedido { get; set; }
}
