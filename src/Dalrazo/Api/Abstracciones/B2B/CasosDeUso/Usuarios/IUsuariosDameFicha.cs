/*
 * Contract for reading one user by id. The IUsuario marker has no members, so callers tell the two
 * result records apart by a type test.
 */
using Dalrazo.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Usuarios;

/// <summary>One user in the shape of its profile; null when there is none.</summary>
public interface IUsuariosDameFicha
{
    IUsuario? Ejecuta(IdUsuario p_id);

    public interface IUsuario;

    /// <summary>
    /// Xxx_cod is a string here, while in the agent-or-customer record it is an int?.
    /// </summary>
    public record UsuarioAdministrador(IdUsuario Id, Email Email, string Nombre, string Empgrupo_cod, string Empgrupo_nom, string Emp_cod, string Emp_nom, string Idiomas_cod, string Idiomas_des, string Idioma, string Tip_user, string Xxx_cod) : IUsuario;

    public record UsuarioAgenteOCliente(IdUsuario Id, Email Email, string Nombre, string Empgrupo_cod, string Empgrupo_nom, string Emp_cod, string Emp_nom, string Idiomas_cod, string Idiomas_des, string Idioma, string Tip_user, int? Xxx_cod) : IUsuario;
}
