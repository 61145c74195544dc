/*
 * Applies a set of JSON Patch operations to a B2B user found by email and returns that user as
 * stored afterwards. The update and the re-read share one unit of work, so the result reflects the
 * patched row. The stored user type then decides which result shape is built.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Usuarios;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Jsons.Modelos;
using Dalrazo.Modelos;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Usuarios;

[CasoDeUso(typeof(IUsuariosActualiza), ServiceLifetime.Scoped)]
public class UsuariosActualiza : IUsuariosActualiza
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeUsuarios repositorio;

    public UsuariosActualiza(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeUsuarios repositorio)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = repositorio;
    }

    /// <summary>
    /// The returned record keeps the caller's p_id as its identifier instead of deriving a new one;
    /// only the email inside it is used to find the row.
    /// </summary>
    public IUsuariosActualiza.IUsuario Ejecuta(IdUsuario p_id, JsonPatchOperacion[] p_valores)
    {
        // Read once outside the lambda and reused as the key for both the update and the
        // read-back.
        var v_email = p_id.Email;
        // Both repository calls run inside this single unit of work, and its result is returned
        // directly.
        return unidadDeTrabajo.Ejecuta(() =>
        {
            // "B2B" is passed as a fixed argument, and the operations in p_valores go to the
            // repository unchanged.
            repositorio.ActualizaUsuario(v_email.ToString(), "B2B", p_valores);
            // Read after the update within the same unit of work, so the result shows the row as
            // it now stands, including fields the patch left alone.
            var v_fila = repositorio.DameUsuario(v_email.ToString());
            // "AD" takes the administrator shape and the other profiles creation accepts ("A",
            // "C", "P", "S") the agent or customer shape; any other stored type throws
            // NotSupportedException, which undoes the update.
            return v_fila.Tip_user switch
            {
                "AD" => (IUsuariosActualiza.IUsuario)new IUsuariosActualiza.UsuarioAdministrador(p_id,
                                                                    v_email,
                                                                    v_fila.Nombre,
                                                                    v_fila.Empgrupo_cod,
                                                                    v_fila.Empgrupo_nom,
                                                                    v_fila.Emp_cod,
                                                                    v_fila.Emp_nom,
                                                                    v_fila.Idiomas_cod,
                                                                    v_fila.Idiomas_des,
                                                                    v_fila.Culture_info,
                                                                    v_fila.Tip_user,
                                                                    v_fila.Usrnom_cod),
                "A" or
                "C" or "P" or "S" => new IUsuariosActualiza.UsuarioAgenteOCliente(p_id,
                                                                   v_email,
                                                                   v_fila.Nombre,
                                                                   v_fila.Empgrupo_cod,
                                                                   v_fila.Empgrupo_nom,
                                                                   v_fila.Emp_cod,
                                                                   v_fila.Emp_nom,
                                                                   v_fila.Idiomas_cod,
                                                                   v_fila.Idiomas_des,
                                                                   v_fila.Culture_info,
                                                                   v_fila.Tip_user,
                                                                   v_fila.Xxx_cod),
                _ => throw new NotSupportedException(),
            };
        });
    }
}
