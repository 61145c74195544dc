/*
 * Sends order-confirmation emails through the general email service from the sender configured for
 * that email type. It attaches the order PDF when one is given and writes a trace line saying
 * which path was taken.
 */
using Microsoft.Extensions.Options;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Api.Modulo.B2B.Configuracion;
using Dalrazo.Emails.Configuraciones;
using Dalrazo.Emails.Servicios;
using Dalrazo.Impresion;
using Dalrazo.Modelos;
using System.Diagnostics;

namespace Dalrazo.Api.Modulo.B2B.Servicios;

public class EnvioDeEmailsDeConfirmacionDePedido: IEnvioDeEmailsDeConfirmacionDePedido
{
    private readonly IEnvioDeEmails envioDeEmails;
    private readonly OpcionesDeEmailDeConfirmacionDePedido opciones;

    public EnvioDeEmailsDeConfirmacionDePedido(IEnvioDeEmails p_envioDeEmails, IOptions<OpcionesDeEmailDeConfirmacionDePedido> p_opciones)
    {
        envioDeEmails = p_envioDeEmails;
        opciones = p_opciones.Value;
    }

    public void Envia(
        Email p_a,
        string p_asunto,
        string p_html,
        string p_nombrePdf,
        PdfEnMemoria p_pdf)
    {
        // A null PDF sends the email with no attachment, and the file name is then ignored.
        if (p_pdf is null)
        {
            Trace.WriteLine($"EnvioDeEmailsDeConfirmacionDePedido -> Enviamos email SIN adjunto. Remitente: {opciones.Remitente} ");
            envioDeEmails.Envia(opciones.Remitente, p_a, p_asunto, p_html);
        }
        else
        {
            // The stream is disposed when this method returns, so the email service must finish
            // reading it within Envia.
            using var pdf = p_pdf.Stream();
            var adjunto = new IEnvioDeEmails.Adjunto(
                    NombreArchivo: p_nombrePdf,
                    Archivo: pdf,
                    Tipo: "application/pdf");
            var adjuntos = new[] { adjunto };
            Trace.WriteLine($"EnvioDeEmailsDeConfirmacionDePedido -> Enviamos email CON adjunto. Remitente: {opciones.Remitente} ");
            envioDeEmails.Envia(opciones.Remitente, p_a, p_asunto, p_html, adjuntos);
        }
    }
}
