/*
 * Contract for creating a user. The two result records differ only in Xxx_cod's type: string for
 * an administrator and int? for an agent or customer. That is why the input p_xxx_cod is typed
 * object.
 */
using Dalrazo.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Usuarios;

/// <summary>Creates a user and sends it the welcome mail; returns it in the shape of its profile.</summary>
public interface IUsuariosCrea
{
    IUsuario Ejecuta(Email p_email, string p_tip_user, object p_xxx_cod, string p_empgrupo_cod, string p_emp_cod);

    /// <summary>
    /// This marker exposes name and language, and both records meet it through their positional
    /// properties. A caller can therefore read them without checking which record it got.
    /// </summary>
    public interface IUsuario
    {
        string Nombre { get; }

        string Idiomas_cod { get; }

        string Idioma { get; }
    }

    public record UsuarioAdministrador(IdUsuario Id, Email Email, string Nombre, string Empgrupo_cod, string Empgrupo_nom, string Emp_cod, string Emp_nom, string Idiomas_cod, string Idiomas_des, string Idioma, string Tip_user, string Xxx_cod) : IUsuario;

    public record UsuarioAgenteOCliente(IdUsuario Id, Email Email, string Nombre, string Empgrupo_cod, string Empgrupo_nom, string Emp_cod, string Emp_nom, string Idiomas_cod, string Idiomas_des, string Idioma, string Tip_user, int? Xxx_cod) : IUsuario;
}
