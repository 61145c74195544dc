// Stand-in of the ERP's shipping methods table ("modos_envio"), minimal: code and name.
namespace Dalrazo.Api.Host.Tablas;

public class ModoEnvio
{
    public string Empgrupo_cod { get; set; } = "";

    public string Emp_cod { get; set; } = "";

    public string Ggmenvio_cod { get; set; } = "";

    public string Ggmenvio_des { get; set; } = "";
}
