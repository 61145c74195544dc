// Stand-in of the data layer's session: the ERP database runs each request as its signed-in user,
// so the repositories know the profile and code of who asks without being told.
using System.Security.Claims;

namespace Dalrazo.Api.Host;

public static class SesionDeUsuario
{
    /// <summary>AD, A, C, P or S; null outside a signed-in request.</summary>
    public static string? Perfil(this IHttpContextAccessor p_contexto) =>
        p_contexto.HttpContext?.User.FindFirstValue(ClaimTypes.Role);

    /// <summary>The agent, customer or supplier code of the signed-in user.</summary>
    public static int? Codigo(this IHttpContextAccessor p_contexto) =>
        int.TryParse(p_contexto.HttpContext?.User.FindFirstValue("xxx_cod"), out var codigo) ? codigo : null;
}
