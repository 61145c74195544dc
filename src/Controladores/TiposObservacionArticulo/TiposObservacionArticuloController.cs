/*
 * Exposes a GET list of article observation types. Query values are bound, and invalid model state
 * is rejected with 400. The filter and order strings become Condicion and Ordenacion. A private
 * helper sends those objects and the paging values to the use case. It then maps each returned
 * item through ModeloDeRespuesta into the response model, whose Descrip carries no Required
 * attribute. The resulting array comes back with 200, and the controller keeps nothing between
 * calls.
 */
#nullable enable
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposObservacionArticulo;
using Dalrazo.Api.Atributos;
using Dalrazo.Filtros;
using Dalrazo.Mvc.Atributos;
using System;
using System.Linq;
using ITiposObservacionArticuloDameListaOld = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposObservacionArticulo.ITiposObservacionArticuloDameListaOld;
using TiposObservacionArticuloDameListaOldOkTiposObservacionArticulo = Dalrazo.Api.Modulo.B2B.Controladores.TiposObservacionArticulo.
    TiposObservacionArticuloDameListaOldOkTiposObservacionArticulo;

namespace Dalrazo.Api.Modulo.B2B.Controladores.TiposObservacionArticulo;

/// <summary>
/// The route name tiposObservacionArticuloDameListaOld on the action lets other code build links to
/// this list by name.
/// </summary>
[ApiController]
[ExtensionOpenApi("x-evvedex-titulo", "Tipos de observaciones de artículo")]
public class TiposObservacionArticuloController: ControllerBase
{
    /// <summary>
    /// Devuelve una lista de los tipos de observaciones de artículo existentes.
    /// </summary>
    /// <param name="p_filtros">
    /// Expresión de filtros.
    /// </param>
    /// <param name="p_orden">
    /// Ordenación.
    /// </param>
    /// <param name="p_pagina">
    /// Página que queremos consultar.
    /// </param>
    /// <param name="p_elementos">
    /// Número de elementos que queremos por página.
    /// </param>
    [Authorize]
    [Route("/tipos-observacion-articulo", Name = "tiposObservacionArticuloDameListaOld")]
    [HttpGet]
    [Produces("application/json", "text/plain")]
    [ProducesResponseType(200, Type = typeof(TiposObservacionArticuloDameListaOldOkTiposObservacionArticulo[]))]
    [ProducesResponseType(400, Type = typeof(string))]
    [ApiExplorerSettings(IgnoreApi = true)]
    [ValidacionDeModelo]
    public IActionResult AccionTiposObservacionArticuloDameListaOld(
        [FromServices] ITiposObservacionArticuloDameListaOld p_casoDeUso,
        [FromQuery(Name = "filtros")] string? p_filtros,
        [FromQuery(Name = "orden")] string? p_orden,
        [FromQuery(Name = "pagina")] int? p_pagina = 1,
        [FromQuery(Name = "elementos"), ElementosLimitados] int? p_elementos = null)
    {
        // Rejects any request whose query values failed to bind, before parsing or calling the use
        // case.
        if (!this.ModelState.IsValid) return this.BadRequest(this.ModelState);

        // The ! marks do not replace null, so Crea receives null for a missing filtros or orden.
        // An omitted pagina uses its default of 1.
        return this.TiposObservacionArticuloDameListaOld(Condicion.Crea(p_filtros!), Ordenacion.Crea(p_orden!), p_pagina, p_elementos, p_casoDeUso!);
    }

    /// <summary>
    /// Receives parsed objects only, which keeps query parsing entirely in the public action.
    /// </summary>
    private IActionResult TiposObservacionArticuloDameListaOld(
        Condicion p_filtros,
        Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos,
        ITiposObservacionArticuloDameListaOld p_casoDeUso)
    {
        // DeModeloDeCasoDeUso returns null for a null item, so nulls pass through as null array
        // entries. ToArray finishes reading the use case's sequence before the response is built.
        var resultado = p_casoDeUso.Ejecuta(p_filtros!, p_orden!, p_pagina, p_elementos).
            Select(p => p.ModeloDeRespuesta()).ToArray();

        // Returns 200 with the array, which is empty when no observation types are found.
        return Ok(resultado);
    }

}
