// Stand-in of the ERP's users table ("usuarios"): one row per user of the web platform.
namespace Dalrazo.Api.Host.Tablas;

public record Usuario
{
    public string Email { get; set; } = "";

    /// <summary>AD, A, C, P or S.</summary>
    public string Tip_user { get; set; } = "";

    public string? Nombre { get; set; }

    /// <summary>The ERP user of an administrator.</summary>
    public string? Usrnom_cod { get; set; }

    /// <summary>The agent, customer or supplier code of the others.</summary>
    public string? Xxx_cod { get; set; }

    public string? Empgrupo_cod { get; set; }

    public string? Emp_cod { get; set; }

    public string? Idiomas_cod { get; set; }
}
