// Stand-in of the ERP's report templates table ("informes"): the template that prints each kind
// of document (PEDIDOS, FACTURAS, ALBARANES…) of a company, by document type and report option.
namespace Dalrazo.Api.Host.Tablas;

public class Informe
{
    public string Empgrupo_cod { get; set; } = "";

    public string Emp_cod { get; set; } = "";

    /// <summary>PEDIDOS, FACTURAS, ALBARANES…</summary>
    public string Documento { get; set; } = "";

    /// <summary>The document type (order, invoice or delivery note type).</summary>
    public string Tipo { get; set; } = "";

    /// <summary>The report option, as the DOCUMENTOS settings name it.</summary>
    public string Opcion { get; set; } = "";

    public string Plantilla { get; set; } = "";
}
