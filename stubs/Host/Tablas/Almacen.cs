// Stand-in of the ERP's warehouses table ("almacenes"), per company group.
namespace Dalrazo.Api.Host.Tablas;

public class Almacen
{
    public string Empgrupo_cod { get; set; } = "";

    public string Cod { get; set; } = "";

    public string Descrip { get; set; } = "";
}
