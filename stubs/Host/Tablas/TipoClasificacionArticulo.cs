// Stand-in of the ERP's article classification types (Gaclatip_pad: the parent type) ("tipos_clasificacion_articulo").
namespace Dalrazo.Api.Host.Tablas;

public class TipoClasificacionArticulo
{
    public string Cod { get; set; } = "";

    public string Descrip { get; set; } = "";

    public string Codlibre_sn { get; set; } = "";

    public string Num_sn { get; set; } = "";

    public int N_digitos { get; set; }

    public int? N_decim { get; set; }

    public string? Gaclatip_pad { get; set; }
}
