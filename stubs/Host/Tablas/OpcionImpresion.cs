// Stand-in of the ERP's print options of each company: the report template of each document kind (PEDIDOS, FACTURAS, ALBARANES), type and option ("opciones_impresion").
namespace Dalrazo.Api.Host.Tablas;

public class OpcionImpresion
{
    public string Empgrupo_cod { get; set; } = "";

    public string Emp_cod { get; set; } = "";

    public string Documento { get; set; } = "";

    public string Tipo { get; set; } = "";

    public string Opcion { get; set; } = "";

    public string Informe { get; set; } = "";
}
