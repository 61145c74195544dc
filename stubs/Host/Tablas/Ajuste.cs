// Stand-in of the ERP's settings sections, by category ("ajustes").
namespace Dalrazo.Api.Host.Tablas;

public class Ajuste
{
    public string Categoria { get; set; } = "";

    public string Seccion { get; set; } = "";
}
