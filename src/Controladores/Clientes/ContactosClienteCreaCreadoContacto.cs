/*
 * Builds the response returned when a client contact is created, from the contact the create use
 * case hands back. Null maps to null, DeModeloDeCasoDeUso forwards to AModeloDeRespuesta, and all
 * properties are init-only.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Clientes;

[DataContract(Name = "ContactosClienteCreaCreadoContacto")]
public class ContactosClienteCreaCreadoContacto
{
    [Required]
    public string? Contactip_cod { get; init; }
    [Required]
    public string? Nombre { get; init; }
    public string? Telefono { get; init; }
    [EmailAddress]
    public string? Email { get; init; }

    public ContactosClienteCreaCreadoContacto(string? p_contactip_cod, string? p_nombre, string? p_telefono, string? p_email)
    {
        Contactip_cod = p_contactip_cod;
        Nombre = p_nombre;
        Telefono = p_telefono;
        Email = p_email;
    }

    public static ContactosClienteCreaCreadoContacto? AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IContactosClienteCrea.Contacto? p_valor)
    {
        // Email is converted with ToString before it reaches the constructor, while code, name and
        // phone pass through unchanged. The constructor checks nothing, so the attributes above
        // only describe the contract.
        return p_valor is null
            ? null
            : new ContactosClienteCreaCreadoContacto(p_contactip_cod: p_valor.Contactip_cod, p_nombre: p_valor.Nombre, p_telefono: p_valor.Telefono, p_email: p_valor.Email.ToString());
    }

    public static ContactosClienteCreaCreadoContacto? DeModeloDeCasoDeUso(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IContactosClienteCrea.Contacto? p_valor)
        => AModeloDeRespuesta(p_valor);
}
