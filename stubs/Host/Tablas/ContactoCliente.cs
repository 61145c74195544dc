// Stand-in of the ERP's customer contacts table ("contactos_cliente"): keyed by customer, contact
// type and name.
namespace Dalrazo.Api.Host.Tablas;

public class ContactoCliente
{
    public string Empgrupo_cod { get; set; } = "";

    public int Ggclipr_cod { get; set; }

    public string Contactip_cod { get; set; } = "";

    public string Nombre { get; set; } = "";

    public string? Telefono { get; set; }

    public string? Email { get; set; }
}
