// Stand-in of the ERP's stock table ("existencias_articulo"): the quantity of each article that
// each company has available, and when more arrives.
namespace Dalrazo.Api.Host.Tablas;

public class ExistenciaArticulo
{
    public string Empgrupo_cod { get; set; } = "";

    public string Emp_cod { get; set; } = "";

    public string Gaart_cod { get; set; } = "";

    public decimal CantidadDisponible { get; set; }

    public DateTime? F_disponible { get; set; }
}
