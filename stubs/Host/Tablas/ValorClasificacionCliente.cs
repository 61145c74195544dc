// Stand-in of the ERP's values of each customer classification type ("valores_clasificacion_cliente").
namespace Dalrazo.Api.Host.Tablas;

public class ValorClasificacionCliente
{
    public string Ggclatip_cod { get; set; } = "";

    public string Cod { get; set; } = "";

    public string Descrip { get; set; } = "";
}
