// Stand-in of the ERP's table of the companies each ERP user may work with ("usrnom_empresas").
namespace Dalrazo.Api.Host.Tablas;

public class UsrnomEmpresa
{
    public string Usrnom_cod { get; set; } = "";

    public string Empgrupo_cod { get; set; } = "";

    public string Emp_cod { get; set; } = "";
}
