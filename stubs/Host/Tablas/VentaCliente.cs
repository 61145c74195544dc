// Stand-in of the ERP's sales history of the customers ("ventas_cliente"): one row per line of
// each sales document (OFE offer, PED order, ALB delivery note, FAC invoice), with whether the
// document is still pending. Consumption, indicators and the monthly history read it.
namespace Dalrazo.Api.Host.Tablas;

public class VentaCliente
{
    public string Empgrupo_cod { get; set; } = "";

    public string Emp_cod { get; set; } = "";

    public int Ggclipr_cod { get; set; }

    /// <summary>OFE, PED, ALB or FAC.</summary>
    public string Documento { get; set; } = "";

    public string Tipo { get; set; } = "";

    public int Numero { get; set; }

    public DateTime Fecha { get; set; }

    public string Gaart_cod { get; set; } = "";

    public decimal Cantidad { get; set; }

    public decimal Precio { get; set; }

    public string Monedas_cod { get; set; } = "";

    public bool Pendiente { get; set; }
}
