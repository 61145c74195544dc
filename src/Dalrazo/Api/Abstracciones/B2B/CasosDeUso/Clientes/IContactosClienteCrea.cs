/*
 * Contract creating a customer contact; the email goes in as a string and comes back as an Email
 * value.
 */
using Dalrazo.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;

public interface IContactosClienteCrea
{
    Contacto Ejecuta(string p_empgrupo_cod, int p_ggclipr_cod, string p_contactip_cod, string p_nombre, string p_telefono, string p_email);

    public record Contacto(string Contactip_cod, string Nombre, string Telefono, Email Email);
}
