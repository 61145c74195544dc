/*
 * Serves the authorized GET /formas-pago list. Filter and sort text from the query becomes
 * Condicion and Ordenacion objects. These go with the page number and page size to the injected
 * IFormasPagoDameLista use case. Each returned item is copied into a FormasPagoDameListaOkFpago,
 * and the result is sent as a 200 JSON array.
 */
using Dalrazo.Api.Atributos;
using Dalrazo.Mvc.Atributos;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FormasPago;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Dalrazo.Api.Modulo.B2B.Controladores.FormasPago;

[ApiController]
[ExtensionOpenApi("x-apigen-titulo", "Formas de pago")]
public class FormasPagoController : ControllerBase
{
    /// <summary>
    /// If the query leaves out pagina it is 1, and elementos is null; both values reach the use
    /// case unchanged.
    /// </summary>
    [Authorize]
    [Route("/formas-pago", Name = "formasPagoDameLista")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(FormasPagoDameListaOkFpago[]))]
    [ProducesResponseType(400, Type = typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionFormasPagoDameLista([FromServices] IFormasPagoDameLista p_casoDeUso, [FromQuery(Name = "filtros")] string p_filtros, [FromQuery(Name = "orden")] string p_orden, [FromQuery(Name = "pagina")] int? p_pagina = 1, [FromQuery(Name = "elementos"), ElementosLimitados] int? p_elementos = null)
    {
        // Filters and order are parsed only after the model-state check. If validation fails, the
        // action never calls Condicion.Crea or Ordenacion.Crea.
        return !ModelState.IsValid ? BadRequest(ModelState) :
            FormasPagoDameLista(p_filtros: Dalrazo.Filtros.Condicion.Crea(p_filtros), p_orden: Dalrazo.Filtros.Ordenacion.Crea(p_orden), p_pagina: p_pagina, p_elementos: p_elementos, p_casoDeUso);
    }

    private IActionResult FormasPagoDameLista(Dalrazo.Filtros.Condicion p_filtros, Dalrazo.Filtros.Ordenacion p_orden, int? p_pagina, int? p_elementos, IFormasPagoDameLista p_casoDeUso)
    {
        // Items are built inline from Cod and Descrip, not through the Extensiones helpers.
        // ToArray runs the use case's sequence here, inside the action.
        FormasPagoDameListaOkFpago[] valores =
            p_casoDeUso
            .Ejecuta(p_filtros: p_filtros, p_orden: p_orden, p_pagina: p_pagina, p_elementos: p_elementos)
            .Select(p_valores => new FormasPagoDameListaOkFpago(
                p_cod: p_valores.Cod,
                p_descrip: p_valores.Descrip))
            .ToArray();

        return this.Ok(valores);
    }
}
