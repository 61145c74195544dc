using Dalrazo.Impresion;
using Dalrazo.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.Servicios;

/// <summary>Sends the confirmation of an order, with its PDF when there is one.</summary>
public interface IEnvioDeEmailsDeConfirmacionDePedido
{
    void Envia(Email p_a, string p_asunto, string p_html, string p_nombrePdf, PdfEnMemoria p_pdf);
}
