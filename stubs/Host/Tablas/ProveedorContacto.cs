// Stand-in of the ERP's supplier contacts table ("proveedores_contactos"): a contact is known by
// its contact type and the person's name.
namespace Dalrazo.Api.Host.Tablas;

public class ProveedorContacto
{
    public string Empgrupo_cod { get; set; } = "";

    public int Ggclipr_cod { get; set; }

    public string Contactip_cod { get; set; } = "";

    public string Nombre { get; set; } = "";

    public string? Telefono { get; set; }

    public string? Email { get; set; }
}
