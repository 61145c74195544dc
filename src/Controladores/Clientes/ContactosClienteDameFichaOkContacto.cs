/*
 * Builds the response for reading a single client contact from the use-case contact record; a null
 * record gives a null response.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Clientes;

[DataContract(Name = "ContactosClienteDameFichaOkContacto")]
public class ContactosClienteDameFichaOkContacto
{
    public string? Contactip_cod { get; init; }
    public string? Nombre { get; init; }
    public string? Telefono { get; init; }
    public string? Email { get; init; }

    public ContactosClienteDameFichaOkContacto(string? p_contactip_cod, string? p_nombre, string? p_telefono, string? p_email)
    {
        Contactip_cod = p_contactip_cod;
        Nombre = p_nombre;
        Telefono = p_telefono;
        Email = p_email;
    }

    public static ContactosClienteDameFichaOkContacto? AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IContactosClienteDameFicha.Contacto? p_valor)
    {
        return p_valor is null
            ? null
            : new ContactosClienteDameFichaOkContacto(p_contactip_cod: p_valor.Contactip_cod, p_nombre: p_valor.Nombre, p_telefono: p_valor.Telefono, p_email: p_valor.Email);
    }

    /// <summary>
    /// Forwards to AModeloDeRespuesta, so both names give the same result.
    /// </summary>
    public static ContactosClienteDameFichaOkContacto? DeModeloDeCasoDeUso(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IContactosClienteDameFicha.Contacto? p_valor)
        => AModeloDeRespuesta(p_valor);
}
