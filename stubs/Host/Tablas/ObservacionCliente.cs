// Stand-in of the ERP's customer remarks table ("observaciones_cliente"): one remark per
// customer, company and remark type.
namespace Dalrazo.Api.Host.Tablas;

public class ObservacionCliente
{
    public string Empgrupo_cod { get; set; } = "";

    public string Emp_cod { get; set; } = "";

    public int Ggclipr_cod { get; set; }

    public string Ggobstip_cod { get; set; } = "";

    public string? Descrip { get; set; }

    public string? Comentario { get; set; }
}
