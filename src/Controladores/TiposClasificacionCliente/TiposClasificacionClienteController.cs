/*
 * Serves the GET list of customer classification types. The public action takes the use case from
 * the service container and reads raw query values, then rejects invalid model state. It turns
 * filtros and orden into Condicion and Ordenacion and hands everything to a private helper. The
 * helper runs the use case, maps each item to the response model and returns the array with 200.
 * The class holds no state, so every value travels through parameters.
 */
#nullable enable
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposClasificacionCliente;
using Dalrazo.Api.Atributos;
using Dalrazo.Filtros;
using Dalrazo.Mvc.Atributos;
using System;
using System.Linq;
using ITiposClasificacionClienteDameListaOld = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposClasificacionCliente.ITiposClasificacionClienteDameListaOld;
using TiposClasificacionClienteDameListaOldOkTipoClasificacionCliente = Dalrazo.Api.Modulo.B2B.Controladores.TiposClasificacionCliente.
    TiposClasificacionClienteDameListaOldOkTipoClasificacionCliente;

namespace Dalrazo.Api.Modulo.B2B.Controladores.TiposClasificacionCliente;

/// <summary>
/// The use case arrives through [FromServices] on the action rather than the constructor, so it is
/// resolved per request and the controller keeps no fields.
/// </summary>
[ApiController]
[ExtensionOpenApi("x-evvedex-titulo", "Tipos de clasificación de cliente")]
public class TiposClasificacionClienteController: ControllerBase
{
    /// <summary>
    /// Devuelve una lista de los tipos de clasificación de cliente existentes.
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
    [Route("/tipos-clasificacion-cliente", Name = "tiposClasificacionClienteDameListaOld")]
    [HttpGet]
    [Produces("application/json", "text/plain")]
    [ProducesResponseType(200, Type = typeof(TiposClasificacionClienteDameListaOldOkTipoClasificacionCliente[]))]
    [ProducesResponseType(400, Type = typeof(string))]
    [ApiExplorerSettings(IgnoreApi = true)]
    [ValidacionDeModelo]
    public IActionResult AccionTiposClasificacionClienteDameListaOld(
        [FromServices] ITiposClasificacionClienteDameListaOld p_casoDeUso,
        [FromQuery(Name = "filtros")] string? p_filtros,
        [FromQuery(Name = "orden")] string? p_orden,
        [FromQuery(Name = "pagina")] int? p_pagina = 1,
        [FromQuery(Name = "elementos"), ElementosLimitados] int? p_elementos = null)
    {
        // An invalid binding, such as pagina=abc, answers 400 with the model state errors before
        // any parsing or use case call, so the use case never sees a partly bound request.
        if (!this.ModelState.IsValid) return this.BadRequest(this.ModelState);

        // The ! only silences the nullable warning: an omitted filtros or orden still reaches Crea
        // as null. An omitted pagina arrives as 1 from its default, and an omitted elementos
        // arrives as null.
        return this.TiposClasificacionClienteDameListaOld(Condicion.Crea(p_filtros!), Ordenacion.Crea(p_orden!), p_pagina, p_elementos, p_casoDeUso!);
    }

    /// <summary>
    /// Receives already built filter and order objects, so it never touches raw query text.
    /// </summary>
    private IActionResult TiposClasificacionClienteDameListaOld(
        Condicion p_filtros,
        Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos,
        ITiposClasificacionClienteDameListaOld p_casoDeUso)
    {
        // ToArray forces the use case's sequence to be read fully here, so an error while reading
        // surfaces inside the action rather than during serialization. A null item becomes a null
        // entry because DeModeloDeCasoDeUso returns null for null input.
        var resultado = p_casoDeUso.Ejecuta(p_filtros!, p_orden!, p_pagina, p_elementos).
            Select(p => p.ModeloDeRespuesta()).ToArray();

        // An empty result still answers 200 with an empty JSON array.
        return Ok(resultado);
    }

}
