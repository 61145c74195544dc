// Stand-in of the address columns the ERP's address tables share: the type code (SOC, FAC, ENV)
// and the postal data. The supplier and purchase-document address tables extend it with their keys.
namespace Dalrazo.Api.Host.Tablas;

public class DireccionPostal
{
    public string Tipo { get; set; } = "";

    public string Rsocdir_cod { get; set; } = "";

    public string? Rsocdir_nom { get; set; }

    public string? Dir { get; set; }

    public string? Cod_postal { get; set; }

    public string? Poblac_cod { get; set; }

    public string? Poblac_nom { get; set; }

    public string? Provi_cod { get; set; }

    public string? Provi_nom { get; set; }

    public string? Paises_cod { get; set; }

    public string? Paises_nom { get; set; }

    public string? Telefono { get; set; }

    public string? Email { get; set; }

    public string? Telefax { get; set; }
}
