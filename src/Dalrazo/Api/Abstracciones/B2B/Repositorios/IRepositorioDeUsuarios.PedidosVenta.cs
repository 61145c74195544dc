using Dalrazo.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

/// <summary>What the sales orders read of the users.</summary>
public partial interface IRepositorioDeUsuarios
{
    Usuario DameUsuario(Email p_email);

    public record Usuario(string Email, string? Idiomas_cod, string? Culture_info);
}
