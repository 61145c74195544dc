// Stand-in of the ERP's legal entities table ("rsociales"): each of a company group, with the
// code of its main address in "rsociales_direcciones".
namespace Dalrazo.Api.Host.Tablas;

public class Rsocial
{
    public string Rsocial_cod { get; set; } = "";

    public string Rsocial_nom { get; set; } = "";

    public string Empgrupo_cod { get; set; } = "";

    public string? Nombre_registro { get; set; }

    public string? Web { get; set; }

    public string? Rsocdir_cod { get; set; }
}
