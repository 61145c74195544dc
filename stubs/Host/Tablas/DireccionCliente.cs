// Stand-in of the ERP's customer addresses table ("direcciones_cliente"): one address per
// customer and type (SOC registered office, FAC invoicing, ENV delivery).
namespace Dalrazo.Api.Host.Tablas;

public class DireccionCliente
{
    public string Empgrupo_cod { get; set; } = "";

    public int Ggclipr_cod { get; set; }

    public string Tipo { get; set; } = "";

    public string? Rsocdir_cod { get; set; }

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
