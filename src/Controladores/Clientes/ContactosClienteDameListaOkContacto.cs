/*
 * Maps one use-case contact record into a response item holding code, name, phone and email. Null
 * maps to null, and DeModeloDeCasoDeUso forwards to AModeloDeRespuesta.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Clientes;

[DataContract(Name = "ContactosClienteDameListaOkContacto")]
public class ContactosClienteDameListaOkContacto
{
    /// <summary>
    /// Contactip_cod and Nombre carry Required, but the constructor assigns whatever it is given,
    /// so a null from the source still reaches the response.
    /// </summary>
    [Required]
    public string? Contactip_cod { get; init; }
    [Required]
    public string? Nombre { get; init; }
    public string? Telefono { get; init; }
    public string? Email { get; init; }

    public ContactosClienteDameListaOkContacto(string? p_contactip_cod, string? p_nombre, string? p_telefono, string? p_email)
    {
        Contactip_cod = p_contactip_cod;
        Nombre = p_nombre;
        Telefono = p_telefono;
        Email = p_email;
    }

    public static ContactosClienteDameListaOkContacto? AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IContactosClienteDameLista.Contacto? p_valor)
    {
        return p_valor is null
            ? null
            : new ContactosClienteDameListaOkContacto(p_contactip_cod: p_valor.Contactip_cod, p_nombre: p_valor.Nombre, p_telefono: p_valor.Telefono, p_email: p_valor.Email);
    }

    public static ContactosClienteDameListaOkContacto? DeModeloDeCasoDeUso(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IContactosClienteDameLista.Contacto? p_valor)
        => AModeloDeRespuesta(p_valor);
}
