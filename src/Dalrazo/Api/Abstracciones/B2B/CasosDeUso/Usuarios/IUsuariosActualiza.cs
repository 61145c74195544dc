using Dalrazo.Jsons.Modelos;
using Dalrazo.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Usuarios;

/// <summary>Applies a JSON patch to a user and returns it as stored, in the shape of its profile.</summary>
public interface IUsuariosActualiza
{
    IUsuario Ejecuta(IdUsuario p_id, JsonPatchOperacion[] p_valores);

    public interface IUsuario;

    public record UsuarioAdministrador(IdUsuario Id, Email Email, string Nombre, string Empgrupo_cod, string Empgrupo_nom, string Emp_cod, string Emp_nom, string Idiomas_cod, string Idiomas_des, string Idioma, string Tip_user, string Xxx_cod) : IUsuario;

    public record UsuarioAgenteOCliente(IdUsuario Id, Email Email, string Nombre, string Empgrupo_cod, string Empgrupo_nom, string Emp_cod, string Emp_nom, string Idiomas_cod, string Idiomas_des, string Idioma, string Tip_user, int? Xxx_cod) : IUsuario;
}
