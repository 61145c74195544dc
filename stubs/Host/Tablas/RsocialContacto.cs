// Stand-in of the ERP's contacts of legal entities ("rsociales_contactos"), by contact type.
namespace Dalrazo.Api.Host.Tablas;

public class RsocialContacto
{
    public string Rsocial_cod { get; set; } = "";

    public string Contactip_cod { get; set; } = "";

    public string Nombre { get; set; } = "";

    public string? Telefono { get; set; }

    public string? Email { get; set; }
}
