// Stand-in of the ERP's sales offer types of each company group, with the state a new offer takes and the order type its orders take ("tipos_oferta_venta").
namespace Dalrazo.Api.Host.Tablas;

public class TipoOfertaVenta
{
    public string Empgrupo_cod { get; set; } = "";

    public string Cod { get; set; } = "";

    public string Descrip { get; set; } = "";

    public string Ggestado_cod { get; set; } = "";

    public string? Ggpedtip_cod { get; set; }
}
