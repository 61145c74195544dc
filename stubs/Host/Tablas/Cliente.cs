// Stand-in of the ERP's customers table ("clientes"), minimal: what the sales orders read.
namespace Dalrazo.Api.Host.Tablas;

public class Cliente
{
    public string Empgrupo_cod { get; set; } = "";

    public string Emp_cod { get; set; } = "";

    public int Ggclipr_cod { get; set; }

    public string Ggclipr_nom { get; set; } = "";

    public int? Gvagente_cod { get; set; }

    /// <summary>S: the customer may not place documents.</summary>
    public string Bloqueado_sn { get; set; } = "N";
}
