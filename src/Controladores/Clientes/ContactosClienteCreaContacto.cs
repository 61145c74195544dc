/*
 * Request body for creating a client contact. The settable properties let the binder fill them,
 * Contactip_cod and Nombre are marked Required, and Email here has no EmailAddress attribute.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Clientes;

[DataContract(Name = "ContactosClienteCreaContacto")]
public class ContactosClienteCreaContacto
{
    [Required]
    public string? Contactip_cod { get; set; }
    [Required]
    public string? Nombre { get; set; }
    public string? Telefono { get; set; }
    public string? Email { get; set; }
}
