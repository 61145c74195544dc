// Stand-in of the ERP's suppliers table ("proveedores"): each supplier of each company group, with
// its payment terms. Its addresses, contacts and notes are in their own tables.
namespace Dalrazo.Api.Host.Tablas;

public class Proveedor
{
    public string Empgrupo_cod { get; set; } = "";

    public int Ggclipr_cod { get; set; }

    public string Ggclipr_nom { get; set; } = "";

    public string Rsocial_cod { get; set; } = "";

    public string Rsocial_nom { get; set; } = "";

    public string? Nombre_registro { get; set; }

    public string Ggestado_cod { get; set; } = "";

    public string? Ggestado_des { get; set; }

    public string? Web { get; set; }

    public DateTime? F_ult_ope { get; set; }

    public string? Ggmenvio_cod { get; set; }

    public string? Ggmenvio_des { get; set; }

    public string? Monedas_cod { get; set; }

    public string? Monedas_tarif_cod { get; set; }

    public string? Idiomas_cod { get; set; }

    /// <summary>The company of the group that keeps the supplier's master data.</summary>
    public string? Emp_master { get; set; }

    public string? Telefonos { get; set; }

    public string? Email { get; set; }

    public string? Telefax { get; set; }

    /// <summary>Payment terms: description, payment method, paydays and end-of-month flag.</summary>
    public string? Rsoccondi_def { get; set; }

    public string? Fpago_cod { get; set; }

    public int? Diapag1 { get; set; }

    public int? Diapag2 { get; set; }

    public int? Diapag3 { get; set; }

    public int? Diapag4 { get; set; }

    public string Fin_mes_sn { get; set; } = "N";

    /// <summary>The supplier's values of the classification types (filtros_clasificaciones,
    /// clase PROVEEDOR) that the lists name clasifPro1..3.</summary>
    public string? ClasifPro1 { get; set; }

    public string? ClasifPro2 { get; set; }

    public string? ClasifPro3 { get; set; }
}
