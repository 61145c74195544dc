// Stand-in of the ERP's sales agents table ("agentes"), per company group.
namespace Dalrazo.Api.Host.Tablas;

public class Agente
{
    public string Empgrupo_cod { get; set; } = "";

    public int Gvagente_cod { get; set; }

    public string Gvagente_nom { get; set; } = "";
}
