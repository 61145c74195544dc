// Stand-in of the ERP's companies table ("empresas"): each company of each group, with the
// cultures it sells in online (none: not on line).
namespace Dalrazo.Api.Host.Tablas;

public class Empresa
{
    public string Empgrupo_cod { get; set; } = "";

    public string Empgrupo_nom { get; set; } = "";

    public string Emp_cod { get; set; } = "";

    public string Emp_nom { get; set; } = "";

    public string[] Culturas { get; set; } = [];
}
