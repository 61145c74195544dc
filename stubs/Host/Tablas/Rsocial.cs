// Stand-in of the ERP's legal entities table ("rsociales").
namespace Dalrazo.Api.Host.Tablas;

public class Rsocial
{
    public string Rsocial_cod { get; set; } = "";

    public string Rsocial_nom { get; set; } = "";
}
