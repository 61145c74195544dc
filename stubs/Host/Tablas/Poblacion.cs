// Stand-in of the ERP's towns table ("poblaciones"), per country and province.
namespace Dalrazo.Api.Host.Tablas;

public class Poblacion
{
    public string Paises_cod { get; set; } = "";

    public string Provi_cod { get; set; } = "";

    public string Poblac_cod { get; set; } = "";

    public string Poblac_nom { get; set; } = "";

    public string Cod_postal { get; set; } = "";
}
