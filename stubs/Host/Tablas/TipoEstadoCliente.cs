// Stand-in of the ERP's customer states ("tipos_estado_cliente").
namespace Dalrazo.Api.Host.Tablas;

public class TipoEstadoCliente
{
    public string Cod { get; set; } = "";

    public string Descrip { get; set; } = "";
}
