// Stand-in of the ERP's related articles table ("relaciones_articulo"): Tipo R, a related article;
// A, an accessory.
namespace Dalrazo.Api.Host.Tablas;

public class RelacionArticulo
{
    public string Empgrupo_cod { get; set; } = "";

    public string Gaart_cod { get; set; } = "";

    public string Gaart_cod_rel { get; set; } = "";

    public string Tipo { get; set; } = "";
}
