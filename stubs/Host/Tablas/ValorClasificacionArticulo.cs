// Stand-in of the ERP's values of each article classification type ("valores_clasificacion_articulo").
namespace Dalrazo.Api.Host.Tablas;

public class ValorClasificacionArticulo
{
    public string Gaclatip_cod { get; set; } = "";

    public string Cod { get; set; } = "";

    public string Descrip { get; set; } = "";
}
