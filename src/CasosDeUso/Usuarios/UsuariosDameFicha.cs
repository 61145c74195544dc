/*
 * Looks up one B2B user by the email inside its id. It returns the user in the administrator or
 * agent/customer shape, or null when no row is found.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Usuarios;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Modelos;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Usuarios;

[CasoDeUso(typeof(IUsuariosDameFicha), ServiceLifetime.Scoped)]
public class UsuariosDameFicha : IUsuariosDameFicha
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeUsuarios repositorio;

    public UsuariosDameFicha(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeUsuarios repositorio)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = repositorio;
    }

    /// <summary>
    /// A missing user gives null rather than an exception.
    /// </summary>
    public IUsuariosDameFicha.IUsuario? Ejecuta(IdUsuario p_id)
    {
        // Taken from the id once and used as the repository key.
        var v_email = p_id.Email;
        // Both the read and the mapping run inside this unit of work, and the lambda's result is
        // returned as is.
        return unidadDeTrabajo.Ejecuta(() =>
        {
            var v_usuario = repositorio.DameUsuario(v_email.ToString());
            // Any type other than "AD" takes the agent or customer shape, so unknown types are not
            // rejected here. Administrators carry Usrnom_cod as their last field, and others carry
            // Xxx_cod. The email comes from the stored row, while the id is the caller's p_id.
            return v_usuario == null
                ? null
                : v_usuario.Tip_user == "AD"
                    ? (IUsuariosDameFicha.IUsuario)new IUsuariosDameFicha.UsuarioAdministrador(p_id,
                                                                  (Email)v_usuario.Email,
                                                                  v_usuario.Nombre,
                                                                  v_usuario.Empgrupo_cod,
                                                                  v_usuario.Empgrupo_nom,
                                                                  v_usuario.Emp_cod,
                                                                  v_usuario.Emp_nom,
                                                                  v_usuario.Idiomas_cod,
                                                                  v_usuario.Idiomas_des,
                                                                  v_usuario.Culture_info,
                                                                  v_usuario.Tip_user,
                                                                  v_usuario.Usrnom_cod)
                    : new IUsuariosDameFicha.UsuarioAgenteOCliente(p_id,
                                                                   (Email)v_usuario.Email,
                                                                   v_usuario.Nombre,
                                                                   v_usuario.Empgrupo_cod,
                                                                   v_usuario.Empgrupo_nom,
                                                                   v_usuario.Emp_cod,
                                                                   v_usuario.Emp_nom,
                                                                   v_usuario.Idiomas_cod,
                                                                   v_usuario.Idiomas_des,
                                                                   v_usuario.Culture_info,
                                                                   v_usuario.Tip_user,
                                                                   v_usuario.Xxx_cod);
        });
    }
}
