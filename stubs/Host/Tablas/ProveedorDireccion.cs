// Stand-in of the ERP's supplier addresses table ("proveedores_direcciones"): one row per supplier
// and address type (SOC registered office, FAC billing, ENV shipping).
namespace Dalrazo.Api.Host.Tablas;

public class ProveedorDireccion : DireccionPostal
{
    public string Empgrupo_cod { get; set; } = "";

    public int Ggclipr_cod { get; set; }
}
