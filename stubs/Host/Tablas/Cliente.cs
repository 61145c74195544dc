// Stand-in of the ERP's customers table ("clientes"): each customer of each company and its agent.
namespace Dalrazo.Api.Host.Tablas;

public class Cliente
{
    public string Empgrupo_cod { get; set; } = "";

    public string Emp_cod { get; set; } = "";

    public int Ggclipr_cod { get; set; }

    public string Ggclipr_nom { get; set; } = "";

    public int? Gvagente_cod { get; set; }
}
