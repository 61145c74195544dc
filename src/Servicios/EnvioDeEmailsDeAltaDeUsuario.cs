/*
 * Sends new-user emails through the general email service from the sender configured for that
 * email type, passing recipient, subject and HTML body unchanged.
 */
using Microsoft.Extensions.Options;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Api.Modulo.B2B.Configuracion;
using Dalrazo.Emails.Configuraciones;
using Dalrazo.Emails.Servicios;
using Dalrazo.Impresion;
using Dalrazo.Modelos;

namespace Dalrazo.Api.Modulo.B2B.Servicios;

public class EnvioDeEmailsDeAltaDeUsuario: IEnvioDeEmailsDeAltaDeUsuario
{
    private readonly IEnvioDeEmails envioDeEmails;
    private readonly OpcionesDeEmailDeAltaDeUsuario opciones;

    public EnvioDeEmailsDeAltaDeUsuario(IEnvioDeEmails p_envioDeEmails, IOptions<OpcionesDeEmailDeAltaDeUsuario> p_opciones)
    {
        envioDeEmails = p_envioDeEmails;
        // The sender comes from these options, read once at construction.
        opciones = p_opciones.Value;
    }

    public void Envia(
        Email p_a,
        string p_asunto,
        string p_html)
    {
        envioDeEmails.Envia(opciones.Remitente, p_a, p_asunto, p_html);
    }
}
