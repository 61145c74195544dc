// Stand-in of the ERP's set-up of the list filters by classification ("filtros_clasificaciones"):
// for each kind of classification (Clase: CLIENTE, PROVEEDOR, ARTICULO) the types a list can be
// filtered by, the field (Campo) that holds the type's value in the list's rows, and the type's
// values. An ARTICULO row names only the type: its values are the articles' classifications
// (clasificaciones_articulo).
namespace Dalrazo.Api.Host.Tablas;

public class FiltroClasificacion
{
    public string Clase { get; set; } = "";

    public string Empgrupo_cod { get; set; } = "";

    /// <summary>The API name of the field in the list's rows, e.g. clasifCli1.</summary>
    public string Campo { get; set; } = "";

    public string Ggclatip_cod { get; set; } = "";

    public string Descripcion { get; set; } = "";

    /// <summary>The parent type, if any.</summary>
    public string? Ggclatip_pad { get; set; }

    /// <summary>S when the codes are numbers.</summary>
    public string Num_sn { get; set; } = "N";

    public int? N_digitos { get; set; }

    public int? N_decim { get; set; }

    public string? Ggclasif_cod { get; set; }

    public string? Descrip { get; set; }

    /// <summary>The value of the parent type this value belongs to, if any.</summary>
    public string? Ggclasif_pad { get; set; }
}
