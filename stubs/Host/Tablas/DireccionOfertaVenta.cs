// Stand-in of the ERP's "ofertas_venta_direcciones": the billing (FAC) and delivery (ENV) addresses of a sales offer revision.
namespace Dalrazo.Api.Host.Tablas;

public class DireccionOfertaVenta
{
    public string Empgrupo_cod { get; set; } = "";
    public string Emp_cod { get; set; } = "";
    public string Ggofetip_cod { get; set; } = "";
    public int N_ofe { get; set; }
    public int N_revision { get; set; }
    /// <summary>FAC or ENV.</summary>
    public string Tipo { get; set; } = "";
    public string? Rsocdir_cod { get; set; }
    public string? Rsocdir_nom { get; set; }
    public string? Dir { get; set; }
    public string? Cod_postal { get; set; }
    public string? Poblac_cod { get; set; }
    public string? Poblac_nom { get; set; }
    public string? Provi_cod { get; set; }
    public string? Provi_nom { get; set; }
    public string? Paises_cod { get; set; }
    public string? Paises_nom { get; set; }
    public string? Telefono { get; set; }
    public string? Email { get; set; }
    public string? Telefax { get; set; }
}
