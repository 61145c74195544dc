// Stand-in of the data layer: what the sales orders read of the users (the users table).
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Api.Procesos.B2B.Contextos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Modelos;

namespace Dalrazo.Api.Host.Repositorios;

public partial class RepositorioDeUsuarios(ContextoSPYROVA p_bd) : IRepositorioDeUsuarios
{
    /// <summary>The user's language and its culture (the company's first culture for it, else es-ES / en-GB).</summary>
    public IRepositorioDeUsuarios.Usuario DameUsuario(Email p_email)
    {
        var usuario = p_bd.Tabla<Usuario>("usuarios").FirstOrDefault(u => string.Equals(u.Email, p_email.Value, StringComparison.OrdinalIgnoreCase))
            ?? throw new NoExisteException();
        var cultura = usuario.Idiomas_cod?.ToUpperInvariant() switch
        {
            "EN" => "en-GB",
            _ => "es-ES",
        };
        return new IRepositorioDeUsuarios.Usuario(usuario.Email, usuario.Idiomas_cod, cultura);
    }
}
