/*
 * Returns the sales invoice types of one group company over GET. Unlike the other lists, the
 * company code comes from the route segment empgrupo_cod and is marked Required, so binding must
 * find it. The action checks model state and then builds Condicion and Ordenacion from the query
 * strings. It forwards the company code first, followed by filters, order and paging, to a private
 * helper. The helper calls the use case and maps each item to the response model.
 */
#nullable enable
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposFacturaVenta;
using Dalrazo.Api.Atributos;
using Dalrazo.Filtros;
using Dalrazo.Mvc.Atributos;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using ITiposFacturaVentaDameListaOld = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposFacturaVenta.
    ITiposFacturaVentaDameListaOld;
using TiposFacturaVentaDameListaOldOkTipoFacturaVenta = Dalrazo.Api.Modulo.B2B.Controladores.TiposFacturaVenta.
    TiposFacturaVentaDameListaOldOkTipoFacturaVenta;
using Microsoft.AspNetCore.Authorization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.TiposFacturaVenta;

/// <summary>
/// Each request receives its own use case from the container through [FromServices]; the controller
/// keeps no state.
/// </summary>
[ApiController]
[ExtensionOpenApi("x-evvedex-titulo", "Tipos de factura venta")]
public class TiposFacturaVentaController: ControllerBase
{
    /// <summary>
    /// Devuelve una lista de los tipos de factura venta existentes en una empresa de grupo.
    /// </summary>
    /// <param name="p_empgrupo_cod">Empresa de grupo.</param>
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
    [Route("/tipos-facturas-venta/{empgrupo_cod}", Name = "tiposFacturaVentaDameListaOld")]
    [HttpGet]
    [Produces("application/json")]
    [ProducesResponseType(200, Type = typeof(TiposFacturaVentaDameListaOldOkTipoFacturaVenta[]))]
    [ApiExplorerSettings(IgnoreApi = true)]
    [ValidacionDeModelo]
    public IActionResult AccionTiposFacturaVentaDameListaOld(
        [FromServices] ITiposFacturaVentaDameListaOld p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
        [FromQuery(Name = "filtros")] string? p_filtros,
        [FromQuery(Name = "orden")] string? p_orden,
        [FromQuery(Name = "pagina")] int? p_pagina = 1,
        [FromQuery(Name = "elementos"), ElementosLimitados] int? p_elementos = null)
    {
        // A failed Required check on empgrupo_cod, or an unparsable pagina or elementos, ends here
        // with 400 and the model state.
        if (!this.ModelState.IsValid) return this.BadRequest(this.ModelState);

        // For GET /tipos-facturas-venta/01?pagina=2, this passes "01", Condicion.Crea(null),
        // Ordenacion.Crea(null), 2 and null.
        return this.TiposFacturaVentaDameListaOld(p_empgrupo_cod, Condicion.Crea(p_filtros!),
            Ordenacion.Crea(p_orden!), p_pagina, p_elementos, p_casoDeUso!);
    }

    /// <summary>
    /// The argument order matches Ejecuta, with the company code placed before the filters.
    /// </summary>
    private IActionResult TiposFacturaVentaDameListaOld(
        string p_empgrupo_cod,
        Condicion p_filtros,
        Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos,
        ITiposFacturaVentaDameListaOld p_casoDeUso)
    {
        // The use case receives the company code along with the filters. Each result is copied
        // into a Cod and Descrip response model, and ToArray reads the whole sequence here.
        var resultado = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_filtros, p_orden, p_pagina, p_elementos).
            Select(p => p.ModeloDeRespuesta()).ToArray();

        // Answers 200 even when the company has no invoice types, returning an empty array.
        return Ok(resultado);
    }

}
