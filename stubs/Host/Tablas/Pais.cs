// Stand-in of the ERP's countries table ("paises").
namespace Dalrazo.Api.Host.Tablas;

public class Pais
{
    public string Paises_cod { get; set; } = "";

    public string Paises_nom { get; set; } = "";
}
