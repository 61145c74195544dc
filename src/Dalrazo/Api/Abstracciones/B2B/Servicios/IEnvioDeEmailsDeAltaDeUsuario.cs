using Dalrazo.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.Servicios;

/// <summary>Sends the welcome mail of a new user.</summary>
public interface IEnvioDeEmailsDeAltaDeUsuario
{
    void Envia(Email p_a, string p_asunto, string p_html);
}
