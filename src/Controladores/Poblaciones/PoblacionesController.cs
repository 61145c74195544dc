/*
 * Serves GET /poblaciones behind authorization. The action binds the country code, province code,
 * filter text, order text and paging values from the query string. It turns the filter and order
 * text into Condicion and Ordenacion objects and passes everything to the injected
 * IPoblacionesDameLista use case. Each result is mapped to its response model, and the results are
 * returned together as a JSON array.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Poblaciones;
using Dalrazo.Filtros;
using Dalrazo.Mvc.Atributos;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Poblaciones;

[ApiController]
public class PoblacionesController : ControllerBase
{
    [Authorize]
    [Route("/poblaciones", Name = "poblacionesDameLista")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(PoblacionesDameListaOkPoblacion[]))]
    [ProducesResponseType(400, Type = typeof(string))]
    [ValidacionDeModelo]
    public IActionResult? AccionPoblacionesDameLista(
        [FromServices] IPoblacionesDameLista p_casoDeUso,
        [FromQuery(Name = "paises_cod")] string p_paises_cod,
        [FromQuery(Name = "provi_cod")] string p_provi_cod,
        [FromQuery(Name = "filtros")] string? p_filtros,
        [FromQuery(Name = "orden")] string? p_orden,
        [FromQuery(Name = "pagina")] int? p_pagina = 1,
        [FromQuery(Name = "elementos")] [ElementosLimitadosAttribute] int? p_elementos = default)
    {
        // Bound input that is not valid, such as pagina=abc, yields 400 with the model-state
        // errors, and the use case is never called. An omitted pagina binds to 1 and an omitted
        // elementos binds to null.
        if (!ModelState.IsValid)
            return BadRequest(ModelState);
        return PoblacionesDameLista(p_paises_cod, p_provi_cod, Condicion.Crea(p_filtros),
            Ordenacion.Crea(p_orden), p_pagina, p_elementos, p_casoDeUso);
    }

    private IActionResult PoblacionesDameLista(
        string? p_paises_cod,
        string? p_provi_cod,
        Condicion? p_filtros,
        Ordenacion? p_orden,
        int? p_pagina,
        int? p_elementos,
        IPoblacionesDameLista p_casoDeUso)
    {
        // ToArray runs the use case and every ModeloDeRespuesta mapping before Ok is built. An
        // empty result gives 200 with an empty array.
        var retorno = p_casoDeUso.Ejecuta(
            p_paises_cod,
            p_provi_cod,
            p_filtros,
            p_orden,
            p_pagina,
            p_elementos)
            .Select(p
                => p.ModeloDeRespuesta())
            .ToArray();
        return Ok(retorno);
    }
}
