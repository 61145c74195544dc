using Dalrazo.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.Modelos;

/// <summary>
/// The signed-in user of the request, from its claims: the profile (AD, A, C, P or S), the ERP
/// user of an administrator and the agent, customer or supplier code of the others.
/// </summary>
public record UsuarioDePeticion(string Id, Email Email, string Perfil, string? Usrnom_cod, int? Xxx_cod)
{
    /// <summary>The agent's code when the user is an agent.</summary>
    public int? Gvagente_cod => Perfil == "A" ? Xxx_cod : null;

    /// <summary>The customer's code when the user is a customer.</summary>
    public int? Ggclipr_cod => Perfil == "C" ? Xxx_cod : null;
}
