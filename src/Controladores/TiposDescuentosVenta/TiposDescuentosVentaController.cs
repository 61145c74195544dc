/*
 * Answers GET requests for the list of sales discount types. The action binds the optional
 * filtros, orden, pagina and elementos query values and stops with 400 if model state is invalid.
 * Otherwise it builds Condicion and Ordenacion from the raw strings. A private helper then passes
 * those objects with the paging values to the use case and converts each returned item to its
 * response model. Nothing is stored between requests.
 */
#nullable enable
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposDescuentosVenta;
using Dalrazo.Api.Atributos;
using Dalrazo.Filtros;
using Dalrazo.Mvc.Atributos;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using ITiposDescuentosVentaDameListaOld = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposDescuentosVenta.
    ITiposDescuentosVentaDameListaOld;
using TiposDescuentosVentaDameListaOldOkTipoDescuentoVenta = Dalrazo.Api.Modulo.B2B.Controladores.TiposDescuentosVenta.
    TiposDescuentosVentaDameListaOldOkTipoDescuentoVenta;
using Microsoft.AspNetCore.Authorization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.TiposDescuentosVenta;

/// <summary>
/// IgnoreApi on the action keeps this route out of the generated API description, but the route
/// still answers normal requests.
/// </summary>
[ApiController]
[ExtensionOpenApi("x-evvedex-titulo", "Tipos de descuentos de venta")]
public class TiposDescuentosVentaController: ControllerBase
{
    /// <summary>
    /// Devuelve una lista de los tipos de descuentos de venta existentes.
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
    [Route("/tipos-descuentos-venta", Name = "tiposDescuentosVentaDameListaOld")]
    [HttpGet]
    [Produces("application/json")]
    [ProducesResponseType(200, Type = typeof(TiposDescuentosVentaDameListaOldOkTipoDescuentoVenta[]))]
    [ApiExplorerSettings(IgnoreApi = true)]
    [ValidacionDeModelo]
    public IActionResult AccionTiposDescuentosVentaDameListaOld(
        [FromServices] ITiposDescuentosVentaDameListaOld p_casoDeUso,
        [FromQuery(Name = "filtros")] string? p_filtros,
        [FromQuery(Name = "orden")] string? p_orden,
        [FromQuery(Name = "pagina")] int? p_pagina = 1,
        [FromQuery(Name = "elementos"), ElementosLimitados] int? p_elementos = null)
    {
        // Runs first so that bad query values, for example elementos=x, return the model state
        // errors and never reach Condicion.Crea or the use case.
        if (!this.ModelState.IsValid) return this.BadRequest(this.ModelState);

        // Parsing happens here, so the helper only ever sees built objects. With no query string,
        // Crea receives null twice, pagina is 1 and elementos is null.
        return this.TiposDescuentosVentaDameListaOld(Condicion.Crea(p_filtros!),
            Ordenacion.Crea(p_orden!), p_pagina, p_elementos, p_casoDeUso!);
    }

    /// <summary>
    /// Separates execution from binding; its arguments map one to one onto Ejecuta.
    /// </summary>
    private IActionResult TiposDescuentosVentaDameListaOld(
        Condicion p_filtros,
        Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos,
        ITiposDescuentosVentaDameListaOld p_casoDeUso)
    {
        // Each item goes through ModeloDeRespuesta, which copies Cod and Descrip into the response
        // model. ToArray then reads the whole sequence before the response is built.
        var resultado = p_casoDeUso.Ejecuta(p_filtros, p_orden, p_pagina, p_elementos).
            Select(p => p.ModeloDeRespuesta()).ToArray();

        // Returns 200 with the array, which is empty when the use case yields nothing.
        return Ok(resultado);
    }

}
