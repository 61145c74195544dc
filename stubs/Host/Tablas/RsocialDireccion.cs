// Stand-in of the ERP's addresses of legal entities ("rsociales_direcciones"); the town, province
// and country names come from their own tables.
namespace Dalrazo.Api.Host.Tablas;

public class RsocialDireccion
{
    public string Rsocial_cod { get; set; } = "";

    public string Rsocdir_cod { get; set; } = "";

    public string Rsocdir_nom { get; set; } = "";

    public string Dir { get; set; } = "";

    public string Cod_postal { get; set; } = "";

    public string Poblac_cod { get; set; } = "";

    public string Provi_cod { get; set; } = "";

    public string Paises_cod { get; set; } = "";

    public string? Telefono { get; set; }

    public string? Email { get; set; }

    public string? Telefax { get; set; }
}
