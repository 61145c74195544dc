// Stand-in of the ERP's customer classification types (Ggclatip_pad: the parent type) ("tipos_clasificacion_cliente").
namespace Dalrazo.Api.Host.Tablas;

public class TipoClasificacionCliente
{
    public string Cod { get; set; } = "";

    public string Descrip { get; set; } = "";

    public string Codlibre_sn { get; set; } = "";

    public string Num_sn { get; set; } = "";

    public int N_digitos { get; set; }

    public int? N_decim { get; set; }

    public string? Ggclatip_pad { get; set; }
}
