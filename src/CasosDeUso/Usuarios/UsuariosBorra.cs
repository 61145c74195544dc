/*
 * Deletes a B2B user by email but refuses to let the requesting user delete their own account.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Usuarios;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Modelos;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Usuarios;

[CasoDeUso(typeof(IUsuariosBorra), ServiceLifetime.Scoped)]
public class UsuariosBorra : IUsuariosBorra
{
    private readonly IRepositorioDeUsuarios repositorio;
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly UsuarioDePeticion usuario;

    public UsuariosBorra(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeUsuarios repositorio, UsuarioDePeticion usuario)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = repositorio;
        this.usuario = usuario;
    }

    /// <summary>
    /// The self-deletion check compares the requesting user's email with the target's. It throws
    /// NoPermitidoException before any unit of work starts, so nothing is touched in that case.
    /// </summary>
    public void Ejecuta(IdUsuario p_id)
    {
        if (usuario.Email == p_id.Email)
        {
            throw new NoPermitidoException();
        }

        var v_email = p_id.Email;

        // "B2B" is passed as a fixed argument alongside the target's email.
        unidadDeTrabajo.Ejecuta(() => repositorio.BorraUsuario(v_email.ToString(), "B2B"));
    }
}
