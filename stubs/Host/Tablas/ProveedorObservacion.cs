// Stand-in of the ERP's supplier notes table ("proveedores_observaciones"): notes of a supplier
// kept by each company, by note type.
namespace Dalrazo.Api.Host.Tablas;

public class ProveedorObservacion
{
    public string Empgrupo_cod { get; set; } = "";

    public string Emp_cod { get; set; } = "";

    public int Ggclipr_cod { get; set; }

    public string Ggobstip_cod { get; set; } = "";

    public string? Descrip { get; set; }

    public string? Comentario { get; set; }
}
