// Stand-in of the ERP's articles table ("articulos"): the articles of each company group.
namespace Dalrazo.Api.Host.Tablas;

public class Articulo
{
    public string Empgrupo_cod { get; set; } = "";

    public string Gaart_cod { get; set; } = "";

    public string Gaart_des { get; set; } = "";

    /// <summary>Plain-text detail.</summary>
    public string? Gaartdes_des { get; set; }

    /// <summary>Markdown detail.</summary>
    public string? Gaartdes_des_md { get; set; }

    public string? Imagen { get; set; }

    /// <summary>No longer sold.</summary>
    public bool Historico { get; set; }

    /// <summary>The codes of its classifications (clasificaciones_articulo), by position.</summary>
    public string? ClasifProd1 { get; set; }

    public string? ClasifProd2 { get; set; }

    public string? ClasifProd3 { get; set; }
}
