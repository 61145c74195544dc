/*
 * HTTP endpoints that read and write the data of one section of a company, addressed by group
 * code, company code and section name in the route. Both actions check model state, then hand the
 * route values to a use case injected per request. Data passes through as untyped objects, so the
 * shape of the JSON is decided by the use cases.
 */
namespace Dalrazo.Api.Modulo.B2B.Controladores.SeccionesAjuste;

using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.SeccionesAjuste;
using Dalrazo.Api.Atributos;
using Dalrazo.Mvc.Atributos;

//*****************************************
//     Módulo/Controlador/Secciones
//*****************************************
[ApiController]
[ExtensionOpenApi(Clave: "x-apigen-titulo", Valor: "Secciones")]
public class SeccionesAjusteController : ControllerBase
{
    /// <summary>
    /// Any authenticated user may call this GET; the PUT below also requires the AD role.
    /// </summary>
    [Authorize]
    [Route("/secciones-ajustes/{empgrupo_cod}/{emp_cod}/{seccion}", Name = "seccionesAjusteDame")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(object))]
    [ProducesResponseType(400, Type = typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionSeccionesAjusteDame([FromServices] ISeccionesAjusteDame p_casoDeUso
        , [FromRoute(Name = "empgrupo_cod")] [Required] string p_empgrupo_cod
        , [FromRoute(Name = "emp_cod")] [Required] string p_emp_cod
        , [FromRoute(Name = "seccion")] [Required] string p_seccion
        )
    {
        // Sends the model state errors back as a 400, so the use case is never called with route
        // values that failed validation.
        if (!ModelState.IsValid)
        {
            return BadRequest(ModelState);
        }

        return SeccionesAjusteDame(p_empgrupo_cod, p_emp_cod, p_seccion, p_casoDeUso);
    }

    private IActionResult SeccionesAjusteDame(string p_empgrupo_cod, string p_emp_cod, string p_seccion, ISeccionesAjusteDame p_casoDeUso)
    {
        // Returns the result as is with 200, so whatever object the use case builds becomes the
        // JSON body. An exception from Ejecuta is not caught here.
        object modelo = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_seccion);
        return Ok(modelo);
    }

    /// <summary>
    /// Only callers in the AD role may write. The route is the same as the GET's, so the HTTP
    /// method alone picks the action.
    /// </summary>
    [Authorize(Roles="AD")]
    [Route("/secciones-ajustes/{empgrupo_cod}/{emp_cod}/{seccion}", Name = "seccionesAjusteActualiza")]
    [HttpPut]
    [Consumes("application/json")]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(204)]
    [ProducesResponseType(400, Type = typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionSeccionesAjusteActualiza([FromServices] ISeccionesAjusteActualiza p_casoDeUso
        , [FromRoute(Name = "empgrupo_cod")] [Required] string p_empgrupo_cod
        , [FromRoute(Name = "emp_cod")] [Required] string p_emp_cod
        , [FromRoute(Name = "seccion")] [Required] string p_seccion
        , [FromBody] [Required] object p_peticion
        )
    {
        if (!ModelState.IsValid)
        {
            return BadRequest(ModelState);
        }


        return SeccionesAjusteActualiza(p_empgrupo_cod, p_emp_cod, p_seccion, p_peticion, p_casoDeUso);
    }

    private IActionResult SeccionesAjusteActualiza(string p_empgrupo_cod, string p_emp_cod, string p_seccion, object p_peticion , ISeccionesAjusteActualiza p_casoDeUso)
    {
        // Forwards the body untouched and answers 204 with no body once Ejecuta returns without
        // throwing.
        p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_seccion, p_peticion);
        return NoContent();
    }
}
