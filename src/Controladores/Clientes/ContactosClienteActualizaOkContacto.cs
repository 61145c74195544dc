/*
 * Builds the response returned after a client contact is updated by copying code, name, phone and
 * email from the use-case contact. A null contact maps to null, and DeModeloDeCasoDeUso only
 * forwards to the mapper.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Clientes;

[DataContract(Name = "ContactosClienteActualizaOkContacto")]
public class ContactosClienteActualizaOkContacto
{
    [Required]
    public string? Contactip_cod { get; init; }
    [Required]
    public string? Nombre { get; init; }
    public string? Telefono { get; init; }
    [EmailAddress]
    public string? Email { get; init; }

    public ContactosClienteActualizaOkContacto(string? p_contactip_cod, string? p_nombre, string? p_telefono, string? p_email)
    {
        Contactip_cod = p_contactip_cod;
        Nombre = p_nombre;
        Telefono = p_telefono;
        Email = p_email;
    }

    public static ContactosClienteActualizaOkContacto? AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IContactosClienteActualiza.Contacto? p_valor)
    {
        // The source Email is turned into text with ToString before it is stored, while the other
        // three fields are copied unchanged. The constructor does no validation, so nothing here
        // enforces the Required and EmailAddress attributes.
        return p_valor is null
            ? null
            : new ContactosClienteActualizaOkContacto(p_contactip_cod: p_valor.Contactip_cod, p_nombre: p_valor.Nombre, p_telefono: p_valor.Telefono, p_email: p_valor.Email.ToString());
    }

    public static ContactosClienteActualizaOkContacto? DeModeloDeCasoDeUso(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IContactosClienteActualiza.Contacto? p_valor)
        => AModeloDeRespuesta(p_valor);
}
