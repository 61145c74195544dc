// Stand-in of the ERP's customers table ("clientes"): one row per customer of a company group,
// with the companies it buys from, its agent and its payment terms.
namespace Dalrazo.Api.Host.Tablas;

public class Cliente
{
    public string Empgrupo_cod { get; set; } = "";

    public int Ggclipr_cod { get; set; }

    /// <summary>The companies of the group the customer buys from.</summary>
    public string[] Empresas { get; set; } = [];

    public string? Ggclipr_nom { get; set; }

    public string? Rsocial_cod { get; set; }

    public string? Rsocial_nom { get; set; }

    public string? Nombre_registro { get; set; }

    public string? Ggestado_cod { get; set; }

    public string? Ggestado_des { get; set; }

    public string? Web { get; set; }

    public DateTime? F_ult_ope { get; set; }

    public string? Ggmenvio_cod { get; set; }

    public string? Ggmenvio_des { get; set; }

    public int? Gvagente_cod { get; set; }

    public string? Gvagente_nom { get; set; }

    /// <summary>The customer invoiced in its place.</summary>
    public int? Ggclipr_fac { get; set; }

    public string? Monedas_cod { get; set; }

    public string? Monedas_tarif_cod { get; set; }

    public string? Idiomas_cod { get; set; }

    public int? Central_cod { get; set; }

    public string? Central_des { get; set; }

    public string? Emp_master { get; set; }

    public string? Emp_master_des { get; set; }

    public string? Telefonos { get; set; }

    public string? Email { get; set; }

    public string? Telefax { get; set; }

    public string? Rsoccondi_def { get; set; }

    public string? Condicion_des { get; set; }

    public string? Fpago_cod { get; set; }

    public int? Diapag1 { get; set; }

    public int? Diapag2 { get; set; }

    public int? Diapag3 { get; set; }

    public int? Diapag4 { get; set; }

    public string? Fin_mes_sn { get; set; }

    /// <summary>The customer's values of the classification types (filtros_clasificaciones,
    /// clase CLIENTE) that the lists name clasifCli1..3.</summary>
    public string? ClasifCli1 { get; set; }

    public string? ClasifCli2 { get; set; }

    public string? ClasifCli3 { get; set; }
}
