// Stand-in of the ERP's article classification values table ("clasificaciones_articulo"): each
// value of each classification type, and which of the articles' ClasifProdN columns holds it.
namespace Dalrazo.Api.Host.Tablas;

public class ClasificacionArticulo
{
    public string Empgrupo_cod { get; set; } = "";

    public string Gaclatip_cod { get; set; } = "";

    public string Gaclasif_cod { get; set; } = "";

    public string Gaclasif_des { get; set; } = "";

    public string? Imagen { get; set; }

    /// <summary>1 to 3: ClasifProd1 … ClasifProd3 of the articles.</summary>
    public int Clasif { get; set; }
}
