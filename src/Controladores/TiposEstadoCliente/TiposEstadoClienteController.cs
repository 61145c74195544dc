/*
 * Lists customer status types over GET. The flow runs from query binding through a model state
 * check to Condicion and Ordenacion creation. It then goes to a private helper that calls the use
 * case with the paging values. Each use case item is copied into a response model holding Cod and
 * Descrip, and the collected array is returned with 200. Per request, the only shared piece is the
 * use case injected into the action.
 */
#nullable enable
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposEstadoCliente;
using Dalrazo.Api.Atributos;
using Dalrazo.Filtros;
using Dalrazo.Mvc.Atributos;
using System;
using System.Linq;
using ITiposEstadoClienteDameListaOld = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposEstadoCliente.ITiposEstadoClienteDameListaOld;
using TiposEstadoClienteDameListaOldOkTipoEstadoCliente = Dalrazo.Api.Modulo.B2B.Controladores.TiposEstadoCliente.
    TiposEstadoClienteDameListaOldOkTipoEstadoCliente;

namespace Dalrazo.Api.Modulo.B2B.Controladores.TiposEstadoCliente;

/// <summary>
/// The controller has no constructor or fields; everything it needs is bound on the action.
/// </summary>
[ApiController]
[ExtensionOpenApi("x-evvedex-titulo", "Tipos de estado de cliente")]
public class TiposEstadoClienteController: ControllerBase
{
    /// <summary>
    /// Devuelve una lista de los tipos de estado de cliente existentes.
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
    [Route("/tipos-estado-cliente", Name = "tiposEstadoClienteDameListaOld")]
    [HttpGet]
    [Produces("application/json", "text/plain")]
    [ProducesResponseType(200, Type = typeof(TiposEstadoClienteDameListaOldOkTipoEstadoCliente[]))]
    [ProducesResponseType(400, Type = typeof(string))]
    [ApiExplorerSettings(IgnoreApi = true)]
    [ValidacionDeModelo]
    public IActionResult AccionTiposEstadoClienteDameListaOld(
        [FromServices] ITiposEstadoClienteDameListaOld p_casoDeUso,
        [FromQuery(Name = "filtros")] string? p_filtros,
        [FromQuery(Name = "orden")] string? p_orden,
        [FromQuery(Name = "pagina")] int? p_pagina = 1,
        [FromQuery(Name = "elementos"), ElementosLimitados] int? p_elementos = null)
    {
        // Returns 400 with the binding errors; only valid requests reach the parsing below.
        if (!this.ModelState.IsValid) return this.BadRequest(this.ModelState);

        // Passing null through ! is allowed at run time, so Crea must accept a missing filtros or
        // orden. The default gives pagina 1 when the query omits it.
        return this.TiposEstadoClienteDameListaOld(Condicion.Crea(p_filtros!), Ordenacion.Crea(p_orden!), p_pagina, p_elementos, p_casoDeUso!);
    }

    /// <summary>
    /// Works only with parsed values and the injected use case, never with the HTTP request itself.
    /// </summary>
    private IActionResult TiposEstadoClienteDameListaOld(
        Condicion p_filtros,
        Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos,
        ITiposEstadoClienteDameListaOld p_casoDeUso)
    {
        // ToArray materializes the mapped items before Ok, so the serializer receives a finished
        // array rather than a pending query.
        var resultado = p_casoDeUso.Ejecuta(p_filtros!, p_orden!, p_pagina, p_elementos).
            Select(p => p.ModeloDeRespuesta()).ToArray();

        // A use case that yields nothing still produces 200 with [].
        return Ok(resultado);
    }

}
