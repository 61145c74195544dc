// Stand-in of the ERP's provinces table ("provincias"), per country.
namespace Dalrazo.Api.Host.Tablas;

public class Provincia
{
    public string Paises_cod { get; set; } = "";

    public string Provi_cod { get; set; } = "";

    public string Provi_nom { get; set; } = "";
}
