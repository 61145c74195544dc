// Stand-in of the ERP's document states; Documento says which: OFERTA_VENTA and PEDIDO_VENTA per company, COMPRA for every company ("estados_documento").
namespace Dalrazo.Api.Host.Tablas;

public class EstadoDocumento
{
    public string Documento { get; set; } = "";

    public string? Empgrupo_cod { get; set; }

    public string? Emp_cod { get; set; }

    public string Cod { get; set; } = "";

    public string Descrip { get; set; } = "";
}
