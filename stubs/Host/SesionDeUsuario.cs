// Stand-in of the data layer's session: the ERP database runs each request as its signed-in user,
// so the repositories know the profile and code of who asks without being told.
using Dalrazo.Api.Abstracciones.B2B.Modelos;

namespace Dalrazo.Api.Host;

public static class SesionDeUsuario
{
    /// <summary>The signed-in user of the current request (null outside one).</summary>
    public static UsuarioDePeticion? Usuario(this IHttpContextAccessor p_contexto) =>
        p_contexto.HttpContext?.RequestServices.GetService<UsuarioDePeticion>();

    /// <summary>AD, A, C, P or S; null outside a signed-in request.</summary>
    public static string? Perfil(this IHttpContextAccessor p_contexto) => p_contexto.Usuario()?.Perfil;

    /// <summary>The agent, customer or supplier code of the signed-in user.</summary>
    public static int? Codigo(this IHttpContextAccessor p_contexto) => p_contexto.Usuario()?.Xxx_cod;

    /// <summary>The profile rule of the sales side: an administrator sees every customer's data, an
    /// agent its own customers' (by their agent), a customer only its own.</summary>
    public static bool Ve(string? p_perfil, int? p_xxx_cod, int p_ggclipr_cod, int? p_gvagente_cod) => p_perfil switch
    {
        "AD" => true,
        "C" => p_xxx_cod == p_ggclipr_cod,
        "A" => p_xxx_cod is not null && p_xxx_cod == p_gvagente_cod,
        _ => false,
    };

    public static bool Ve(this UsuarioDePeticion? p_usuario, int p_ggclipr_cod, int? p_gvagente_cod) =>
        Ve(p_usuario?.Perfil, p_usuario?.Xxx_cod, p_ggclipr_cod, p_gvagente_cod);
}
