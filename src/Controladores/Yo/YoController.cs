/*
 * Exposes two endpoints on /yo for the calling user: GET reads the user's record through
 * IYoDameFicha, and PATCH applies an array of JSON Patch operations through IYoActualiza. Each
 * public action returns 400 with the model state when it is invalid, and otherwise hands off to a
 * private method that runs the injected use case and maps its result to a response model. GET
 * picks the response type from the runtime type of the use case result, while PATCH always builds
 * a YoActualizaOkYo. Only callers in role AD or A may use PATCH.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Yo;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.ComponentModel.DataAnnotations;
using Dalrazo.Api.Atributos;
using Dalrazo.Jsons.Modelos;
using Dalrazo.Mvc.Atributos;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Yo;
/// <summary>Controlador para tratar la información del usuario.</summary>
[ApiController]
public class YoController : ControllerBase
{
  /// <summary>Devuelve los datos del usuario que realiza la petición.</summary>
  [Authorize]
  [Route("/yo", Name = "yoDameFicha")]
  [HttpGet]
  [Produces("application/json", new[] { "text/plain", "application/problem+json" })]
  [ProducesResponseType(200, Type = typeof(YoDameFichaOkYo))]
  [ProducesResponseType(400, Type = typeof(string))]
  [ValidacionDeModelo]
  public IActionResult AccionYoDameFicha([FromServices]IYoDameFicha p_casoDeUso)
  {
    if (!ModelState.IsValid) return BadRequest(ModelState);

    return YoDameFicha(p_casoDeUso);
  }

  private IActionResult YoDameFicha(IYoDameFicha p_casoDeUso)
  {
    var v_usuario = p_casoDeUso.Ejecuta();

    IActionResult v_resultado;

    // The runtime type of the result chooses the response model: the administrator model keeps
    // Xxx_cod as a string, and the agent-or-client model keeps it as int?, so the field serializes
    // differently in each case.
    switch(v_usuario)
    {
      case IYoDameFicha.YoAdministrador v_administrador:
        // These arguments follow the constructor's order, which puts Tip_user and Xxx_cod last
        // rather than after Email; shifting them would silently mix up string fields.
        v_resultado = Ok( new YoDameFichaOkYoAdministrador(
          v_administrador.Id.Hash, v_administrador.Email.ToString(),
          v_administrador.Nombre, v_administrador.Empgrupo_cod, v_administrador.Empgrupo_nom,
          v_administrador.Emp_cod, v_administrador.Emp_nom, v_administrador.Idiomas_cod,
          v_administrador.Idiomas_des, v_administrador.Idioma, v_administrador.Tip_user, v_administrador.Xxx_cod));
        break;

      case IYoDameFicha.YoAgenteOCliente v_agente:
        v_resultado = Ok( new YoDameFichaOkYoAgenteOCliente(
          v_agente.Id.Hash, v_agente.Email.ToString(),
          v_agente.Nombre, v_agente.Empgrupo_cod, v_agente.Empgrupo_nom, v_agente.Emp_cod,
          v_agente.Emp_nom, v_agente.Idiomas_cod, v_agente.Idiomas_des, v_agente.Idioma,
          v_agente.Tip_user, v_agente.Xxx_cod));
        break;

      // Any other result, including null, throws NotSupportedException instead of producing a
      // response.
      default:
        throw new NotSupportedException("No es un perfil válido.");
    }

    return v_resultado;
  }

  /// <summary>Actualiza la ficha del usuario que realiza la petición.</summary>
  [Authorize(Roles = "AD,A")]
  [Route("/yo", Name = "yoActualiza")]
  [HttpPatch]
  [Consumes("application/json-patch+json")]
  [Produces("application/json", new[] { "text/plain", "application/problem+json" })]
  [ProducesResponseType(200, Type = typeof(YoActualizaOkYo))]
  [ProducesResponseType(400, Type = typeof(string))]
  [ValidacionDeModelo]
  public IActionResult AccionYoActualiza(
      [FromServices]IYoActualiza p_casoDeUso, [FromBody][Required]JsonPatchOperacion[] p_peticion)
  {
    if (!ModelState.IsValid) return BadRequest(ModelState);

    return YoActualiza(p_peticion, p_casoDeUso);
  }

  private IActionResult YoActualiza(JsonPatchOperacion[] p_peticion, IYoActualiza p_casoDeUso)
  {
    // Id.Hash and Email.ToString() are dereferenced on the result, so the use case must return a
    // user whose Id and Email are not null.
    var v_usuario = p_casoDeUso.Ejecuta(p_peticion);

    return Ok(new YoActualizaOkYo(
      v_usuario.Id.Hash, v_usuario.Email.ToString(), v_usuario.Tip_user, v_usuario.Xxx_cod,
      v_usuario.Nombre, v_usuario.Empgrupo_cod, v_usuario.Empgrupo_nom,
      v_usuario.Emp_cod, v_usuario.Emp_nom, v_usuario.Idiomas_cod,
      v_usuario.Idiomas_des, v_usuario.Idioma));
  }
}
