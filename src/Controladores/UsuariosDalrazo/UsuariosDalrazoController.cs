using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.UsuariosDalrazo;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Atributos;
using Dalrazo.Filtros;
using Dalrazo.Mvc.Atributos;

namespace Dalrazo.Api.Modulo.B2B.Controladores.UsuariosDalrazo;
/// <summary>Controlador para tratar la información de los usuarios de Dalrazo.</summary>
[ApiController]
[ExtensionOpenApi("x-apigen-titulo", "Usuarios de Dalrazo")]
public class UsuariosDalrazoController : ControllerBase
{
  /// <summary>Devuelve una lista con los usuarios de Dalrazo existentes.</summary>
  /// <param name="p_filtros">Filtros que se tendran en cuenta para crear la lista.</param>
  /// <param name="p_pagina">Número de página que se desea obtener.</param>
  /// <param name="p_elementos">Número máximo de elementos que devolverá la petición.</param>
  /// <param name="p_orden">Determina como ordenar la información.</param>
  /// <param name="p_casoDeUso">Caso de uso solicitado.</param>
  [Authorize]
  [Route("/usuarios-dalrazo", Name = "usuariosDalrazoDameLista")]
  [HttpGet]
  [Produces("application/json", new[] { "text/plain", "application/problem+json" })]
  [ProducesResponseType(200, Type = typeof(UsuariosDalrazoDameListaOkUsuarioDalrazo[]))]
  [ProducesResponseType(400, Type = typeof(string))]
  [ValidacionDeModelo]
  public IActionResult AccionUsuariosDalrazoDameLista(
      [FromServices]IUsuariosDalrazoDameLista p_casoDeUso, [FromQuery(Name = "filtros")]string p_filtros,
      [FromQuery(Name = "orden")]string p_orden, [FromQuery(Name = "pagina")]int? p_pagina = 1,
      [FromQuery(Name = "elementos"), ElementosLimitados]int? p_elementos = default)
  {
    // Invalid query values, including an elementos value rejected by ElementosLimitados, return
    // 400 before any parsing.
    if (!ModelState.IsValid) return BadRequest(ModelState);

    // The raw filtros and orden strings are parsed into Condicion and Ordenacion here. pagina
    // defaults to 1 when absent, and elementos is left null when absent, so the use case decides
    // the page size.
    return UsuariosDalrazoDameLista(
      Condicion.Crea(p_filtros), Ordenacion.Crea(p_orden), p_pagina, p_elementos, p_casoDeUso);
  }

  private IActionResult UsuariosDalrazoDameLista(
      Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos,
      IUsuariosDalrazoDameLista p_casoDeUso)
  {
    // Each item is mapped one by one. A null item becomes a null entry in the array rather than
    // being dropped, and the whole result is materialized before responding.
    var v_usuarios = p_casoDeUso.Ejecuta(p_filtros, p_orden, p_pagina, p_elementos)
        .Select(p => p.ModeloDeRespuesta())
        .ToArray();

    return Ok(v_usuarios);
  }
}
