/*
 * Serves the sales-offer API over HTTP. It covers offers, their revisions, and each revision's
 * discounts, surcharges, addresses, chapters and chapter lines, plus a spreadsheet template and a
 * validation call. Each endpoint is a public action that binds route, query and body values,
 * checks ModelState, and then hands off to a private method of the same name without the Accion
 * prefix. That method calls a use case injected for the request and turns its result into an HTTP
 * response. Identifiers nest down the URL: group code, company code, offer type, offer number,
 * revision, chapter, line. Most create endpoints answer 201 with a Location built from a named
 * route of this controller, so those route names must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.Mvc.Atributos;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Atributos;

namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta;

/// <summary>
/// The controller holds no fields, and every action receives its use case through [FromServices],
/// so nothing is shared between requests here. ASP.NET Core treats only public methods as actions,
/// which is why the private helpers below are not reachable as endpoints even though they share the
/// action names.
/// </summary>
[ApiController]
[ExtensionOpenApi("x-apigen-titulo", "Ofertas de venta")]
public class OfertasVentaController: ControllerBase
{
    /// <summary>
    /// GET on the company-level offer collection, which roles A or C may read. This is the one list
    /// in this controller that adds paging links, in the four response headers declared below.
    /// </summary>
    [Authorize(Roles = "A,C")]
    [Route("/ofertas-venta/{empgrupo_cod}/{emp_cod}", Name = "ofertasVentaDameLista")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(OfertasVentaDameListaOkRevision[]))]
    [ProducesResponseType(400, Type = typeof(string))]
    [ValidacionDeModeloAttribute]
    [ProduceCabeceraDeRespuestaAttribute(200, typeof(string), "pagina-primera", "Url de la primera  página")]
    [ProduceCabeceraDeRespuestaAttribute(200, typeof(string), "pagina-anterior", "Url de la página anterior")]
    [ProduceCabeceraDeRespuestaAttribute(200, typeof(string), "pagina-siguiente", "Url de la página siguiente")]
    [ProduceCabeceraDeRespuestaAttribute(200, typeof(string), "pagina-ultima", "Url de la última página")]
    public IActionResult AccionOfertasVentaDameLista(
        [FromServices] IOfertasVentaDameLista p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")] [Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")] [Required] string p_emp_cod,
        [FromQuery(Name = "filtros")] string? p_filtros,
        [FromQuery(Name = "orden")] string? p_orden,
        [FromQuery(Name = "pagina")] int? p_pagina = 1,
        [FromQuery(Name = "elementos")] [ElementosLimitados] int? p_elementos = null
    )
    {
        // Invalid ModelState, such as a missing route value or a pagina that is not an integer,
        // returns 400 with the collected errors, and the use case is never called.
        if (!ModelState.IsValid) return BadRequest(ModelState);
        // The raw filtros and orden query strings are turned into Condicion and Ordenacion objects
        // here, so the helper and the use case only see parsed forms. When absent from the query,
        // pagina arrives as 1 and elementos as null.
        return OfertasVentaDameLista(
            p_empgrupo_cod,
            p_emp_cod,
            Dalrazo.Filtros.Condicion.Crea(p_filtros),
            Dalrazo.Filtros.Ordenacion.Crea(p_orden),
            p_pagina,
            p_elementos,
            p_casoDeUso
        );
    }

    /// <summary>
    /// Takes already-parsed arguments and no binding attributes, so it only calls the use case and
    /// shapes the response.
    /// </summary>
    IActionResult OfertasVentaDameLista(
        string p_empgrupo_cod,
        string p_emp_cod,
        Dalrazo.Filtros.Condicion p_filtros,
        Dalrazo.Filtros.Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos,
        IOfertasVentaDameLista p_casoDeUso
    )
    {
        // The result carries the page of items in Resultado and four nullable page numbers (first,
        // previous, next, last), which feed the headers built next.
        var v_resultado = p_casoDeUso.Ejecuta(
            p_empgrupo_cod,
            p_emp_cod,
            p_filtros,
            p_orden,
            p_pagina,
            p_elementos
        );
        // Builds the first-page link from the scheme, host and path of the current request. It
        // keeps every query pair except pagina, compared ignoring case so Pagina=3 is dropped as
        // well, then appends pagina with the new number last, with each key and value URL-encoded.
        // Example: a request to /ofertas-venta/G/E?Pagina=3&orden=x with Pagina_primera 1 gives
        // .../ofertas-venta/G/E?orden=x&pagina=1. When the number is null, the header is still
        // added, with no value.
        HttpContext.Response.Headers.Add("pagina-primera", v_resultado.Pagina_primera is not null ? $"{HttpContext.Request.Scheme}://{HttpContext.Request.Host}{HttpContext.Request.Path}?{string.Join("&", HttpContext.Request.Query.Where(q => !q.Key.Equals("pagina", StringComparison.OrdinalIgnoreCase)).Append(new KeyValuePair<string, Microsoft.Extensions.Primitives.StringValues>("pagina", v_resultado.Pagina_primera.Value.ToString())).Select(q => $"{System.Web.HttpUtility.UrlEncode(q.Key)}={System.Web.HttpUtility.UrlEncode(q.Value)}"))}" : null);
        // Builds the previous-page link the same way from Pagina_anterior. If that number is null,
        // no link text is produced but the header name is still added.
        HttpContext.Response.Headers.Add("pagina-anterior", v_resultado.Pagina_anterior is not null ? $"{HttpContext.Request.Scheme}://{HttpContext.Request.Host}{HttpContext.Request.Path}?{string.Join("&", HttpContext.Request.Query.Where(q => !q.Key.Equals("pagina", StringComparison.OrdinalIgnoreCase)).Append(new KeyValuePair<string, Microsoft.Extensions.Primitives.StringValues>("pagina", v_resultado.Pagina_anterior.Value.ToString())).Select(q => $"{System.Web.HttpUtility.UrlEncode(q.Key)}={System.Web.HttpUtility.UrlEncode(q.Value)}"))}" : null);
        // Builds the next-page link from Pagina_siguiente. HttpUtility.UrlEncode writes a space as
        // '+'. A query key given twice becomes one pair whose values are joined by a comma,
        // because StringValues is turned into a single string before encoding.
        HttpContext.Response.Headers.Add("pagina-siguiente", v_resultado.Pagina_siguiente is not null ? $"{HttpContext.Request.Scheme}://{HttpContext.Request.Host}{HttpContext.Request.Path}?{string.Join("&", HttpContext.Request.Query.Where(q => !q.Key.Equals("pagina", StringComparison.OrdinalIgnoreCase)).Append(new KeyValuePair<string, Microsoft.Extensions.Primitives.StringValues>("pagina", v_resultado.Pagina_siguiente.Value.ToString())).Select(q => $"{System.Web.HttpUtility.UrlEncode(q.Key)}={System.Web.HttpUtility.UrlEncode(q.Value)}"))}" : null);
        // Builds the last-page link from Pagina_ultima. Headers.Add, unlike assigning through the
        // indexer, fails if a header with the same name is already present on the response, so
        // these four names must not be set earlier in the pipeline.
        HttpContext.Response.Headers.Add("pagina-ultima", v_resultado.Pagina_ultima is not null ? $"{HttpContext.Request.Scheme}://{HttpContext.Request.Host}{HttpContext.Request.Path}?{string.Join("&", HttpContext.Request.Query.Where(q => !q.Key.Equals("pagina", StringComparison.OrdinalIgnoreCase)).Append(new KeyValuePair<string, Microsoft.Extensions.Primitives.StringValues>("pagina", v_resultado.Pagina_ultima.Value.ToString())).Select(q => $"{System.Web.HttpUtility.UrlEncode(q.Key)}={System.Web.HttpUtility.UrlEncode(q.Value)}"))}" : null);
        // The body holds only the page's items, each mapped with AModeloDeRespuesta; paging
        // information travels only in the headers. ToArray materialises the sequence before it is
        // serialised.
        return Ok(v_resultado.Resultado.Select(v_resultado_Resultado_sub => v_resultado_Resultado_sub.AModeloDeRespuesta()).ToArray());
    }

    /// <summary>
    /// POST on the same collection URL creates an offer and is limited to role A. A 400 is declared
    /// with its own OfertasVentaCreaSolicitudIncorrectaOferta body type rather than a plain string.
    /// </summary>
    [Authorize(Roles = "A")]
    [Route("/ofertas-venta/{empgrupo_cod}/{emp_cod}", Name = "ofertasVentaCrea")]
    [HttpPost]
    [Consumes("application/json")]
    [Produces("application/json", "application/problem+json")]
    [ProducesResponseType(201, Type = typeof(OfertasVentaCreaCreadoOferta))]
    [ProducesResponseType(400, Type = typeof(OfertasVentaCreaSolicitudIncorrectaOferta))]
    [ValidacionDeModeloAttribute]
    public IActionResult AccionOfertasVentaCrea(
        [FromServices] IOfertasVentaCrea p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")] [Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")] [Required] string p_emp_cod,
        [FromQuery(Name = "auditar")] bool p_auditar,
        [FromBody] [Required] OfertasVentaCreaOferta p_peticion
    )
    {
        // Returns 400 with the binding and validation errors before any write is attempted.
        if (!ModelState.IsValid) return BadRequest(ModelState);
        // auditar is a non-nullable bool, so a request without it in the query string binds it as
        // false.
        return OfertasVentaCrea(p_empgrupo_cod, p_emp_cod, p_auditar, p_peticion, p_casoDeUso);
    }

    /// <summary>
    /// Passes the bound values to the use case in the same order as the action received them.
    /// </summary>
    IActionResult OfertasVentaCrea(
        string p_empgrupo_cod,
        string p_emp_cod,
        bool p_auditar,
        OfertasVentaCreaOferta p_peticion,
        IOfertasVentaCrea p_casoDeUso
    )
    {
        // The result supplies the numbers the new offer was given, which the Location below needs.
        var v_resultado = p_casoDeUso.Ejecuta(
            p_empgrupo_cod,
            p_emp_cod,
            p_auditar,
            p_peticion
        );
        // The Location points at the revision detail route. The offer type comes from the request
        // body (p_peticion.Ggofetip_cod), while the offer number and revision number come from the
        // use case result. Renaming the route revisionesOfertaVentaDameFicha or its parameter
        // names breaks this, because CreatedAtRoute fails when no route matches the values.
        return CreatedAtRoute(
            "revisionesOfertaVentaDameFicha",
            new
            {
                empgrupo_cod = p_empgrupo_cod,
                emp_cod = p_emp_cod,
                ggofetip_cod = p_peticion.Ggofetip_cod,
                n_ofe = v_resultado.N_ofe,
                n_revision = v_resultado.N_revision
            },
            OfertasVentaCreaCreadoOferta.DeModeloDeCasoDeUso(v_resultado)
        );
    }

    /// <summary>
    /// POST that returns a template file; only role A. tipo is an enum bound from the route, which
    /// accepts a member name or its number. A value matching neither leaves ModelState invalid.
    /// </summary>
    [Authorize(Roles = "A")]
    [Route("/ofertas-venta/plantillas/{tipo}", Name = "ofertaVentaPlantilla")]
    [HttpPost]
    [Produces("application/octet-stream", "application/json", "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(Byte[]))]
    [ProducesResponseType(404)]
    [ValidacionDeModeloAttribute]
    public IActionResult AccionOfertaVentaPlantilla(
        [FromServices] IOfertaVentaPlantilla p_casoDeUso,
        [FromRoute(Name = "tipo")] [Required] OfertaVentaPlantillaTipo p_tipo
    )
    {
        // A tipo that could not be bound stops here with 400.
        if (!ModelState.IsValid) return BadRequest(ModelState);
        // No company or offer identifiers are involved; only the template type is forwarded.
        return OfertaVentaPlantilla(p_tipo, p_casoDeUso);
    }

    /// <summary>
    /// Returns the template bytes as a file download instead of JSON.
    /// </summary>
    IActionResult OfertaVentaPlantilla(
        OfertaVentaPlantillaTipo p_tipo,
        IOfertaVentaPlantilla p_casoDeUso
    )
    {
        // EjecutaStream hands back a stream rather than a byte array, so the file is written
        // without first being copied into memory here.
        var v_resultado = p_casoDeUso.EjecutaStream(
            p_tipo
        );
        // The file result writes the stream to the response after this method returns, so the
        // stream must not be disposed here. The content type is the spreadsheet (xlsx) media type
        // and the suggested download name is plantilla, with no extension.
        return File(v_resultado, "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", "plantilla");
    }

    /// <summary>
    /// DELETE of a whole offer, addressed by type and number without a revision; only role A.
    /// </summary>
    [Authorize(Roles = "A")]
    [Route("/ofertas-venta/{empgrupo_cod}/{emp_cod}/{ggofetip_cod}/{n_ofe}", Name = "ofertaVentaBorra")]
    [HttpDelete]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(204)]
    [ProducesResponseType(400, Type = typeof(string))]
    [ValidacionDeModeloAttribute]
    public IActionResult AccionOfertaVentaBorra(
        [FromServices] IOfertaVentaBorra p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")] [Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")] [Required] string p_emp_cod,
        [FromRoute(Name = "ggofetip_cod")] [Required] string p_ggofetip_cod,
        [FromRoute(Name = "n_ofe")] [Required] int p_n_ofe
    )
    {
        // A non-integer n_ofe in the URL fails binding and ends here with 400.
        if (!ModelState.IsValid) return BadRequest(ModelState);
        // Forwards the four identifiers that locate the offer.
        return OfertaVentaBorra(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_casoDeUso);
    }

    /// <summary>
    /// Removes an offer and reports no content.
    /// </summary>
    IActionResult OfertaVentaBorra(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggofetip_cod,
        int p_n_ofe,
        IOfertaVentaBorra p_casoDeUso
    )
    {
        // Nothing is read back from this call. A normal return is all that leads to the 204 below.
        p_casoDeUso.Ejecuta(
            p_empgrupo_cod,
            p_emp_cod,
            p_ggofetip_cod,
            p_n_ofe
        );
        // 204 with an empty body; the client gets no copy of what was removed.
        return NoContent();
    }

    /// <summary>
    /// POST on an offer's revisions collection adds a new revision; only role A.
    /// </summary>
    [Authorize(Roles = "A")]
    [Route("/ofertas-venta/{empgrupo_cod}/{emp_cod}/{ggofetip_cod}/{n_ofe}/revisiones", Name = "revisionesOfertaVentaCrea")]
    [HttpPost]
    [Consumes("application/json")]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(201, Type = typeof(RevisionesOfertaVentaCreaCreadoRevision))]
    [ProducesResponseType(400, Type = typeof(string))]
    [ValidacionDeModeloAttribute]
    public IActionResult AccionRevisionesOfertaVentaCrea(
        [FromServices] IRevisionesOfertaVentaCrea p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")] [Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")] [Required] string p_emp_cod,
        [FromRoute(Name = "ggofetip_cod")] [Required] string p_ggofetip_cod,
        [FromRoute(Name = "n_ofe")] [Required] int p_n_ofe,
        [FromBody] [Required] RevisionesOfertaVentaCreaRevision p_peticion
    )
    {
        // Stops with 400 when the route numbers or the body fail binding or validation.
        if (!ModelState.IsValid) return BadRequest(ModelState);
        // The offer identifiers come from the route and the new revision's data from the body.
        return RevisionesOfertaVentaCrea(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_peticion, p_casoDeUso);
    }

    /// <summary>
    /// Creates a revision under an existing offer and answers 201.
    /// </summary>
    IActionResult RevisionesOfertaVentaCrea(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggofetip_cod,
        int p_n_ofe,
        RevisionesOfertaVentaCreaRevision p_peticion,
        IRevisionesOfertaVentaCrea p_casoDeUso
    )
    {
        // The result carries the revision number the use case assigned.
        var v_resultado = p_casoDeUso.Ejecuta(
            p_empgrupo_cod,
            p_emp_cod,
            p_ggofetip_cod,
            p_n_ofe,
            p_peticion
        );
        // Unlike the offer create, the offer type and number here come from the route, so only
        // n_revision is taken from the result. The Location targets the same revision detail
        // route.
        return CreatedAtRoute(
            "revisionesOfertaVentaDameFicha",
            new
            {
                empgrupo_cod = p_empgrupo_cod,
                emp_cod = p_emp_cod,
                ggofetip_cod = p_ggofetip_cod,
                n_ofe = p_n_ofe,
                n_revision = v_resultado.N_revision
            },
            RevisionesOfertaVentaCreaCreadoRevision.DeModeloDeCasoDeUso(v_resultado)
        );
    }

    /// <summary>
    /// GET of one revision; roles A or C. Its route name is the Location target for offer create,
    /// revision create and revision copy. The same URL template is shared with the PATCH and DELETE
    /// below, and the HTTP verb picks the action.
    /// </summary>
    [Authorize(Roles = "A,C")]
    [Route("/ofertas-venta/{empgrupo_cod}/{emp_cod}/{ggofetip_cod}/{n_ofe}/revisiones/{n_revision}", Name = "revisionesOfertaVentaDameFicha")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(RevisionesOfertaVentaDameFichaOkRevision))]
    [ProducesResponseType(400, Type = typeof(string))]
    [ValidacionDeModeloAttribute]
    public IActionResult AccionRevisionesOfertaVentaDameFicha(
        [FromServices] IRevisionesOfertaVentaDameFicha p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")] [Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")] [Required] string p_emp_cod,
        [FromRoute(Name = "ggofetip_cod")] [Required] string p_ggofetip_cod,
        [FromRoute(Name = "n_ofe")] [Required] int p_n_ofe,
        [FromRoute(Name = "n_revision")] [Required] int p_n_revision
    )
    {
        // Stops with 400 if any of the five route values fails binding.
        if (!ModelState.IsValid) return BadRequest(ModelState);
        // All five identifiers needed to locate the revision are forwarded unchanged.
        return RevisionesOfertaVentaDameFicha(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_casoDeUso);
    }

    /// <summary>
    /// Reads one revision and returns it as 200.
    /// </summary>
    IActionResult RevisionesOfertaVentaDameFicha(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggofetip_cod,
        int p_n_ofe,
        int p_n_revision,
        IRevisionesOfertaVentaDameFicha p_casoDeUso
    )
    {
        // Looks up the revision by group, company, offer type, offer number and revision number.
        var v_resultado = p_casoDeUso.Ejecuta(
            p_empgrupo_cod,
            p_emp_cod,
            p_ggofetip_cod,
            p_n_ofe,
            p_n_revision
        );
        // Maps the use case model to the response model before serialising.
        return Ok(v_resultado.AModeloDeRespuesta());
    }

    /// <summary>
    /// PATCH of a revision with a JSON Patch array in the body. "C,A" names the same two roles as
    /// "A,C"; order does not matter, and either role passes.
    /// </summary>
    [Authorize(Roles = "C,A")]
    [Route("/ofertas-venta/{empgrupo_cod}/{emp_cod}/{ggofetip_cod}/{n_ofe}/revisiones/{n_revision}", Name = "ofertaVentaActualiza")]
    [HttpPatch]
    [Consumes("application/json")]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(OfertaVentaActualizaOkOferta))]
    [ProducesResponseType(400, Type = typeof(string))]
    [ValidacionDeModeloAttribute]
    public IActionResult AccionOfertaVentaActualiza(
        [FromServices] IOfertaVentaActualiza p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")] [Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")] [Required] string p_emp_cod,
        [FromRoute(Name = "ggofetip_cod")] [Required] string p_ggofetip_cod,
        [FromRoute(Name = "n_ofe")] [Required] int p_n_ofe,
        [FromRoute(Name = "n_revision")] [Required] int p_n_revision,
        [FromBody] [Required] Dalrazo.Jsons.Modelos.JsonPatchOperacion[] p_peticion
    )
    {
        // Stops with 400 if the route values or the patch array fail binding.
        if (!ModelState.IsValid) return BadRequest(ModelState);
        // Forwards the operations unchanged; they are not inspected at this layer.
        return OfertaVentaActualiza(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_peticion, p_casoDeUso);
    }

    /// <summary>
    /// Applies the patch operations and returns the updated offer.
    /// </summary>
    IActionResult OfertaVentaActualiza(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggofetip_cod,
        int p_n_ofe,
        int p_n_revision,
        Dalrazo.Jsons.Modelos.JsonPatchOperacion[] p_peticion,
        IOfertaVentaActualiza p_casoDeUso
    )
    {
        // The operations are interpreted by the use case, along with the revision identifiers.
        var v_resultado = p_casoDeUso.Ejecuta(
            p_empgrupo_cod,
            p_emp_cod,
            p_ggofetip_cod,
            p_n_ofe,
            p_n_revision,
            p_peticion
        );
        // Answers 200 with the updated model rather than 204, so the client sees the result of the
        // patch.
        return Ok(v_resultado.AModeloDeRespuesta());
    }

    /// <summary>
    /// DELETE of a single revision, leaving the offer route above for removing the offer itself;
    /// only role A.
    /// </summary>
    [Authorize(Roles = "A")]
    [Route("/ofertas-venta/{empgrupo_cod}/{emp_cod}/{ggofetip_cod}/{n_ofe}/revisiones/{n_revision}", Name = "revisionesOfertaVentaBorra")]
    [HttpDelete]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(204)]
    [ProducesResponseType(400, Type = typeof(string))]
    [ValidacionDeModeloAttribute]
    public IActionResult AccionRevisionesOfertaVentaBorra(
        [FromServices] IRevisionesOfertaVentaBorra p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")] [Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")] [Required] string p_emp_cod,
        [FromRoute(Name = "ggofetip_cod")] [Required] string p_ggofetip_cod,
        [FromRoute(Name = "n_ofe")] [Required] int p_n_ofe,
        [FromRoute(Name = "n_revision")] [Required] int p_n_revision
    )
    {
        // Stops with 400 before anything is deleted.
        if (!ModelState.IsValid) return BadRequest(ModelState);
        // Forwards the five identifiers that locate the revision.
        return RevisionesOfertaVentaBorra(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_casoDeUso);
    }

    /// <summary>
    /// Removes one revision and reports no content.
    /// </summary>
    IActionResult RevisionesOfertaVentaBorra(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggofetip_cod,
        int p_n_ofe,
        int p_n_revision,
        IRevisionesOfertaVentaBorra p_casoDeUso
    )
    {
        // No value is taken from this call.
        p_casoDeUso.Ejecuta(
            p_empgrupo_cod,
            p_emp_cod,
            p_ggofetip_cod,
            p_n_ofe,
            p_n_revision
        );
        // 204 with an empty body.
        return NoContent();
    }

    /// <summary>
    /// POST on a revision's copias sub-collection makes a copy of that revision; only role A. The
    /// body describes the copy.
    /// </summary>
    [Authorize(Roles = "A")]
    [Route("/ofertas-venta/{empgrupo_cod}/{emp_cod}/{ggofetip_cod}/{n_ofe}/revisiones/{n_revision}/copias", Name = "revisionesOfertaVentaCopia")]
    [HttpPost]
    [Consumes("application/json")]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(201, Type = typeof(RevisionesOfertaVentaCopiaCreadoRevision))]
    [ProducesResponseType(400, Type = typeof(string))]
    [ValidacionDeModeloAttribute]
    public IActionResult AccionRevisionesOfertaVentaCopia(
        [FromServices] IRevisionesOfertaVentaCopia p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")] [Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")] [Required] string p_emp_cod,
        [FromRoute(Name = "ggofetip_cod")] [Required] string p_ggofetip_cod,
        [FromRoute(Name = "n_ofe")] [Required] int p_n_ofe,
        [FromRoute(Name = "n_revision")] [Required] int p_n_revision,
        [FromBody] [Required] RevisionesOfertaVentaCopiaCopia p_peticion
    )
    {
        // Stops with 400 before the copy is attempted.
        if (!ModelState.IsValid) return BadRequest(ModelState);
        // The source revision is identified by the route and the copy's settings by the body.
        return RevisionesOfertaVentaCopia(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_peticion, p_casoDeUso);
    }

    /// <summary>
    /// Copies a revision and answers 201 with a link to the copy.
    /// </summary>
    IActionResult RevisionesOfertaVentaCopia(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggofetip_cod,
        int p_n_ofe,
        int p_n_revision,
        RevisionesOfertaVentaCopiaCopia p_peticion,
        IRevisionesOfertaVentaCopia p_casoDeUso
    )
    {
        // The result identifies where the copy was placed.
        var v_resultado = p_casoDeUso.Ejecuta(
            p_empgrupo_cod,
            p_emp_cod,
            p_ggofetip_cod,
            p_n_ofe,
            p_n_revision,
            p_peticion
        );
        // Every identifier in the Location except group and company comes from the result,
        // including offer type and number. The link therefore follows wherever the use case placed
        // the copy, which need not be under the source offer.
        return CreatedAtRoute(
            "revisionesOfertaVentaDameFicha",
            new
            {
                empgrupo_cod = p_empgrupo_cod,
                emp_cod = p_emp_cod,
                ggofetip_cod = v_resultado.Ggofetip_cod,
                n_ofe = v_resultado.N_ofe,
                n_revision = v_resultado.N_revision
            },
            RevisionesOfertaVentaCopiaCreadoRevision.DeModeloDeCasoDeUso(v_resultado)
        );
    }

    /// <summary>
    /// POST on confirmaciones, allowed for roles A or C, turns a revision into an order.
    /// </summary>
    [Authorize(Roles = "A,C")]
    [Route("/ofertas-venta/{empgrupo_cod}/{emp_cod}/{ggofetip_cod}/{n_ofe}/revisiones/{n_revision}/confirmaciones", Name = "revisionesOfertaVentaConfirma")]
    [HttpPost]
    [Consumes("application/json")]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(RevisionesOfertaVentaConfirmaOkPedido))]
    [ProducesResponseType(400, Type = typeof(string))]
    [ValidacionDeModeloAttribute]
    public IActionResult AccionRevisionesOfertaVentaConfirma(
        [FromServices] IRevisionesOfertaVentaConfirma p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")] [Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")] [Required] string p_emp_cod,
        [FromRoute(Name = "ggofetip_cod")] [Required] string p_ggofetip_cod,
        [FromRoute(Name = "n_ofe")] [Required] int p_n_ofe,
        [FromRoute(Name = "n_revision")] [Required] int p_n_revision,
        [FromBody] [Required] RevisionesOfertaVentaConfirmaConfirmacion p_peticion
    )
    {
        // Stops with 400 before the confirmation runs.
        if (!ModelState.IsValid) return BadRequest(ModelState);
        // Forwards the revision identifiers and the confirmation body.
        return RevisionesOfertaVentaConfirma(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_peticion, p_casoDeUso);
    }

    /// <summary>
    /// Confirms a revision and links to the order it yields.
    /// </summary>
    IActionResult RevisionesOfertaVentaConfirma(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggofetip_cod,
        int p_n_ofe,
        int p_n_revision,
        RevisionesOfertaVentaConfirmaConfirmacion p_peticion,
        IRevisionesOfertaVentaConfirma p_casoDeUso
    )
    {
        // The result describes the order, including its type and number.
        var v_resultado = p_casoDeUso.Ejecuta(
            p_empgrupo_cod,
            p_emp_cod,
            p_ggofetip_cod,
            p_n_ofe,
            p_n_revision,
            p_peticion
        );
        // The Location points at the route named pedidosVentaDameFicha, built from the group and
        // company codes of the request plus the order type (Ggpedtip_cod) and order number
        // (N_pedido) from the result. CreatedAtRoute sends status 201.
        return CreatedAtRoute(
            "pedidosVentaDameFicha",
            new {empgrupo_cod = p_empgrupo_cod, emp_cod = p_emp_cod, ggpedtip_cod = v_resultado.Ggpedtip_cod, n_pedido = v_resultado.N_pedido},
            RevisionesOfertaVentaConfirmaOkPedido.DeModeloDeCasoDeUso(v_resultado)
        );
    }

    /// <summary>
    /// POST on rechazos, allowed for roles A or C, records a rejection with a reason in the body.
    /// </summary>
    [Authorize(Roles = "A,C")]
    [Route("/ofertas-venta/{empgrupo_cod}/{emp_cod}/{ggofetip_cod}/{n_ofe}/revisiones/{n_revision}/rechazos", Name = "revisionesOfertaVentaRechaza")]
    [HttpPost]
    [Consumes("application/json")]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(204)]
    [ProducesResponseType(400, Type = typeof(string))]
    [ValidacionDeModeloAttribute]
    public IActionResult AccionRevisionesOfertaVentaRechaza(
        [FromServices] IRevisionesOfertaVentaRechaza p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")] [Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")] [Required] string p_emp_cod,
        [FromRoute(Name = "ggofetip_cod")] [Required] string p_ggofetip_cod,
        [FromRoute(Name = "n_ofe")] [Required] int p_n_ofe,
        [FromRoute(Name = "n_revision")] [Required] int p_n_revision,
        [FromBody] [Required] RevisionesOfertaVentaRechazaMotivoDeRechazo p_peticion
    )
    {
        // Stops with 400 if the reason body fails validation.
        if (!ModelState.IsValid) return BadRequest(ModelState);
        // Forwards the revision identifiers and the reason.
        return RevisionesOfertaVentaRechaza(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_peticion, p_casoDeUso);
    }

    /// <summary>
    /// Rejects a revision and reports no content.
    /// </summary>
    IActionResult RevisionesOfertaVentaRechaza(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggofetip_cod,
        int p_n_ofe,
        int p_n_revision,
        RevisionesOfertaVentaRechazaMotivoDeRechazo p_peticion,
        IRevisionesOfertaVentaRechaza p_casoDeUso
    )
    {
        // The reason is passed as received; no value is read back.
        p_casoDeUso.Ejecuta(
            p_empgrupo_cod,
            p_emp_cod,
            p_ggofetip_cod,
            p_n_ofe,
            p_n_revision,
            p_peticion
        );
        // 204 with an empty body.
        return NoContent();
    }

    /// <summary>
    /// GET of a revision's discounts. It takes the same filtros, orden, pagina and elementos
    /// parameters as the offer list but sends no paging headers.
    /// </summary>
    [Authorize(Roles = "A,C")]
    [Route("/ofertas-venta/{empgrupo_cod}/{emp_cod}/{ggofetip_cod}/{n_ofe}/revisiones/{n_revision}/descuentos", Name = "descuentosOfertaVentaDameLista")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(DescuentosOfertaVentaDameListaOkDescuento[]))]
    [ProducesResponseType(400, Type = typeof(string))]
    [ValidacionDeModeloAttribute]
    public IActionResult AccionDescuentosOfertaVentaDameLista(
        [FromServices] IDescuentosOfertaVentaDameLista p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")] [Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")] [Required] string p_emp_cod,
        [FromRoute(Name = "ggofetip_cod")] [Required] string p_ggofetip_cod,
        [FromRoute(Name = "n_ofe")] [Required] int p_n_ofe,
        [FromRoute(Name = "n_revision")] [Required] int p_n_revision,
        [FromQuery(Name = "filtros")] string? p_filtros,
        [FromQuery(Name = "orden")] string? p_orden,
        [FromQuery(Name = "pagina")] int? p_pagina = 1,
        [FromQuery(Name = "elementos")] [ElementosLimitados] int? p_elementos = null
    )
    {
        // Stops with 400 on bad route values or a non-integer pagina or elementos.
        if (!ModelState.IsValid) return BadRequest(ModelState);
        // Parses filtros and orden before the call, as the offer list does.
        return DescuentosOfertaVentaDameLista(
            p_empgrupo_cod,
            p_emp_cod,
            p_ggofetip_cod,
            p_n_ofe,
            p_n_revision,
            Dalrazo.Filtros.Condicion.Crea(p_filtros),
            Dalrazo.Filtros.Ordenacion.Crea(p_orden),
            p_pagina,
            p_elementos,
            p_casoDeUso
        );
    }

    /// <summary>
    /// Lists discounts and returns them all as one JSON array.
    /// </summary>
    IActionResult DescuentosOfertaVentaDameLista(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggofetip_cod,
        int p_n_ofe,
        int p_n_revision,
        Dalrazo.Filtros.Condicion p_filtros,
        Dalrazo.Filtros.Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos,
        IDescuentosOfertaVentaDameLista p_casoDeUso
    )
    {
        // Paging and filtering are applied by the use case; this method only passes the values on.
        var v_resultado = p_casoDeUso.Ejecuta(
            p_empgrupo_cod,
            p_emp_cod,
            p_ggofetip_cod,
            p_n_ofe,
            p_n_revision,
            p_filtros,
            p_orden,
            p_pagina,
            p_elementos
        );
        // Each item is mapped to its response model, and ToArray fixes the sequence before it is
        // serialised.
        return Ok(v_resultado.Select(v_resultado_sub => v_resultado_sub.AModeloDeRespuesta()).ToArray());
    }

    /// <summary>
    /// GET of a revision's surcharges, with the same query parameters and the same lack of paging
    /// headers as the discount list.
    /// </summary>
    [Authorize(Roles = "A,C")]
    [Route("/ofertas-venta/{empgrupo_cod}/{emp_cod}/{ggofetip_cod}/{n_ofe}/revisiones/{n_revision}/recargos", Name = "recargosOfertaVentaDameLista")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(RecargosOfertaVentaDameListaOkRecargo[]))]
    [ProducesResponseType(400, Type = typeof(string))]
    [ValidacionDeModeloAttribute]
    public IActionResult AccionRecargosOfertaVentaDameLista(
        [FromServices] IRecargosOfertaVentaDameLista p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")] [Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")] [Required] string p_emp_cod,
        [FromRoute(Name = "ggofetip_cod")] [Required] string p_ggofetip_cod,
        [FromRoute(Name = "n_ofe")] [Required] int p_n_ofe,
        [FromRoute(Name = "n_revision")] [Required] int p_n_revision,
        [FromQuery(Name = "filtros")] string? p_filtros,
        [FromQuery(Name = "orden")] string? p_orden,
        [FromQuery(Name = "pagina")] int? p_pagina = 1,
        [FromQuery(Name = "elementos")] [ElementosLimitados] int? p_elementos = null
    )
    {
        // Stops with 400 when any route or query value fails binding.
        if (!ModelState.IsValid) return BadRequest(ModelState);
        // Converts the filter and order strings before delegating.
        return RecargosOfertaVentaDameLista(
            p_empgrupo_cod,
            p_emp_cod,
            p_ggofetip_cod,
            p_n_ofe,
            p_n_revision,
            Dalrazo.Filtros.Condicion.Crea(p_filtros),
            Dalrazo.Filtros.Ordenacion.Crea(p_orden),
            p_pagina,
            p_elementos,
            p_casoDeUso
        );
    }

    /// <summary>
    /// Lists surcharges and returns them as one array.
    /// </summary>
    IActionResult RecargosOfertaVentaDameLista(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggofetip_cod,
        int p_n_ofe,
        int p_n_revision,
        Dalrazo.Filtros.Condicion p_filtros,
        Dalrazo.Filtros.Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos,
        IRecargosOfertaVentaDameLista p_casoDeUso
    )
    {
        // The filter, order and page values reach the use case unchanged.
        var v_resultado = p_casoDeUso.Ejecuta(
            p_empgrupo_cod,
            p_emp_cod,
            p_ggofetip_cod,
            p_n_ofe,
            p_n_revision,
            p_filtros,
            p_orden,
            p_pagina,
            p_elementos
        );
        // Maps each surcharge to its response model.
        return Ok(v_resultado.Select(v_resultado_sub => v_resultado_sub.AModeloDeRespuesta()).ToArray());
    }

    /// <summary>
    /// GET of a revision's addresses, with filtering, ordering and paging parameters but no paging
    /// headers.
    /// </summary>
    [Authorize(Roles = "A,C")]
    [Route("/ofertas-venta/{empgrupo_cod}/{emp_cod}/{ggofetip_cod}/{n_ofe}/revisiones/{n_revision}/direcciones", Name = "direccionesOfertaVentaDameLista")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(DireccionesOfertaVentaDameListaOkDireccion[]))]
    [ProducesResponseType(400, Type = typeof(string))]
    [ValidacionDeModeloAttribute]
    public IActionResult AccionDireccionesOfertaVentaDameLista(
        [FromServices] IDireccionesOfertaVentaDameLista p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")] [Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")] [Required] string p_emp_cod,
        [FromRoute(Name = "ggofetip_cod")] [Required] string p_ggofetip_cod,
        [FromRoute(Name = "n_ofe")] [Required] int p_n_ofe,
        [FromRoute(Name = "n_revision")] [Required] int p_n_revision,
        [FromQuery(Name = "filtros")] string? p_filtros,
        [FromQuery(Name = "orden")] string? p_orden,
        [FromQuery(Name = "pagina")] int? p_pagina = 1,
        [FromQuery(Name = "elementos")] [ElementosLimitados] int? p_elementos = null
    )
    {
        // Stops with 400 on binding errors.
        if (!ModelState.IsValid) return BadRequest(ModelState);
        // Builds Condicion and Ordenacion from the raw query text.
        return DireccionesOfertaVentaDameLista(
            p_empgrupo_cod,
            p_emp_cod,
            p_ggofetip_cod,
            p_n_ofe,
            p_n_revision,
            Dalrazo.Filtros.Condicion.Crea(p_filtros),
            Dalrazo.Filtros.Ordenacion.Crea(p_orden),
            p_pagina,
            p_elementos,
            p_casoDeUso
        );
    }

    /// <summary>
    /// Lists addresses and returns them as one array.
    /// </summary>
    IActionResult DireccionesOfertaVentaDameLista(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggofetip_cod,
        int p_n_ofe,
        int p_n_revision,
        Dalrazo.Filtros.Condicion p_filtros,
        Dalrazo.Filtros.Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos,
        IDireccionesOfertaVentaDameLista p_casoDeUso
    )
    {
        // Forwards the revision identifiers followed by the list options.
        var v_resultado = p_casoDeUso.Ejecuta(
            p_empgrupo_cod,
            p_emp_cod,
            p_ggofetip_cod,
            p_n_ofe,
            p_n_revision,
            p_filtros,
            p_orden,
            p_pagina,
            p_elementos
        );
        // Maps each address to its response model.
        return Ok(v_resultado.Select(v_resultado_sub => v_resultado_sub.AModeloDeRespuesta()).ToArray());
    }

    /// <summary>
    /// GET of one address, picked by tipo, an enum bound from the last route segment by name or
    /// number; roles A or C. This route name is the Location target of the address create below.
    /// </summary>
    [Authorize(Roles = "A,C")]
    [Route("/ofertas-venta/{empgrupo_cod}/{emp_cod}/{ggofetip_cod}/{n_ofe}/revisiones/{n_revision}/direcciones/{tipo}", Name = "direccionesOfertaVentaDameFicha")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(DireccionesOfertaVentaDameFichaOkDireccion))]
    [ProducesResponseType(400, Type = typeof(string))]
    [ValidacionDeModeloAttribute]
    public IActionResult AccionDireccionesOfertaVentaDameFicha(
        [FromServices] IDireccionesOfertaVentaDameFicha p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")] [Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")] [Required] string p_emp_cod,
        [FromRoute(Name = "ggofetip_cod")] [Required] string p_ggofetip_cod,
        [FromRoute(Name = "n_ofe")] [Required] int p_n_ofe,
        [FromRoute(Name = "n_revision")] [Required] int p_n_revision,
        [FromRoute(Name = "tipo")] [Required] DireccionesOfertaVentaDameFichaTipo p_tipo
    )
    {
        // An unknown tipo fails binding and ends here with 400.
        if (!ModelState.IsValid) return BadRequest(ModelState);
        // Forwards the revision identifiers and the address type.
        return DireccionesOfertaVentaDameFicha(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_tipo, p_casoDeUso);
    }

    /// <summary>
    /// Reads one address of a revision by its type.
    /// </summary>
    IActionResult DireccionesOfertaVentaDameFicha(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggofetip_cod,
        int p_n_ofe,
        int p_n_revision,
        DireccionesOfertaVentaDameFichaTipo p_tipo,
        IDireccionesOfertaVentaDameFicha p_casoDeUso
    )
    {
        // There is no separate address number; the type together with the revision identifiers
        // locates the address.
        var v_resultado = p_casoDeUso.Ejecuta(
            p_empgrupo_cod,
            p_emp_cod,
            p_ggofetip_cod,
            p_n_ofe,
            p_n_revision,
            p_tipo
        );
        // Returns the mapped address with 200.
        return Ok(v_resultado.AModeloDeRespuesta());
    }

    /// <summary>
    /// PATCH of one address with JSON Patch operations, open to roles C or A like the revision
    /// patch.
    /// </summary>
    [Authorize(Roles = "C,A")]
    [Route("/ofertas-venta/{empgrupo_cod}/{emp_cod}/{ggofetip_cod}/{n_ofe}/revisiones/{n_revision}/direcciones/{tipo}", Name = "direccionesOfertaVentaActualiza")]
    [HttpPatch]
    [Consumes("application/json")]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(DireccionesOfertaVentaActualizaOkDireccion))]
    [ProducesResponseType(400, Type = typeof(string))]
    [ValidacionDeModeloAttribute]
    public IActionResult AccionDireccionesOfertaVentaActualiza(
        [FromServices] IDireccionesOfertaVentaActualiza p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")] [Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")] [Required] string p_emp_cod,
        [FromRoute(Name = "ggofetip_cod")] [Required] string p_ggofetip_cod,
        [FromRoute(Name = "n_ofe")] [Required] int p_n_ofe,
        [FromRoute(Name = "n_revision")] [Required] int p_n_revision,
        [FromRoute(Name = "tipo")] [Required] DireccionesOfertaVentaActualizaTipo p_tipo,
        [FromBody] [Required] Dalrazo.Jsons.Modelos.JsonPatchOperacion[] p_peticion
    )
    {
        // Stops with 400 if tipo or the patch array cannot be bound.
        if (!ModelState.IsValid) return BadRequest(ModelState);
        // Forwards identifiers, type and operations in that order.
        return DireccionesOfertaVentaActualiza(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_tipo, p_peticion, p_casoDeUso);
    }

    /// <summary>
    /// Patches one address and returns it.
    /// </summary>
    IActionResult DireccionesOfertaVentaActualiza(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggofetip_cod,
        int p_n_ofe,
        int p_n_revision,
        DireccionesOfertaVentaActualizaTipo p_tipo,
        Dalrazo.Jsons.Modelos.JsonPatchOperacion[] p_peticion,
        IDireccionesOfertaVentaActualiza p_casoDeUso
    )
    {
        // The operations are interpreted by the use case, not checked here.
        var v_resultado = p_casoDeUso.Ejecuta(
            p_empgrupo_cod,
            p_emp_cod,
            p_ggofetip_cod,
            p_n_ofe,
            p_n_revision,
            p_tipo,
            p_peticion
        );
        // Answers 200 with the address after the patch.
        return Ok(v_resultado.AModeloDeRespuesta());
    }

    /// <summary>
    /// POST to the same URL as the address detail creates the address of that tipo. The client
    /// chooses the key instead of receiving a generated one; roles C or A.
    /// </summary>
    [Authorize(Roles = "C,A")]
    [Route("/ofertas-venta/{empgrupo_cod}/{emp_cod}/{ggofetip_cod}/{n_ofe}/revisiones/{n_revision}/direcciones/{tipo}", Name = "direccionesOfertaVentaCrea")]
    [HttpPost]
    [Consumes("application/json")]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(201, Type = typeof(DireccionesOfertaVentaCreaCreadoDireccion))]
    [ProducesResponseType(400, Type = typeof(string))]
    [ValidacionDeModeloAttribute]
    public IActionResult AccionDireccionesOfertaVentaCrea(
        [FromServices] IDireccionesOfertaVentaCrea p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")] [Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")] [Required] string p_emp_cod,
        [FromRoute(Name = "ggofetip_cod")] [Required] string p_ggofetip_cod,
        [FromRoute(Name = "n_ofe")] [Required] int p_n_ofe,
        [FromRoute(Name = "n_revision")] [Required] int p_n_revision,
        [FromRoute(Name = "tipo")] [Required] DireccionesOfertaVentaCreaTipo p_tipo,
        [FromBody] [Required] DireccionesOfertaVentaCreaDireccion p_peticion
    )
    {
        // Stops with 400 before anything is created.
        if (!ModelState.IsValid) return BadRequest(ModelState);
        // Forwards identifiers, type and the new address body.
        return DireccionesOfertaVentaCrea(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_tipo, p_peticion, p_casoDeUso);
    }

    /// <summary>
    /// Creates an address at a known type and links back to it.
    /// </summary>
    IActionResult DireccionesOfertaVentaCrea(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggofetip_cod,
        int p_n_ofe,
        int p_n_revision,
        DireccionesOfertaVentaCreaTipo p_tipo,
        DireccionesOfertaVentaCreaDireccion p_peticion,
        IDireccionesOfertaVentaCrea p_casoDeUso
    )
    {
        // The result is used only for the response body; the Location needs nothing from it.
        var v_resultado = p_casoDeUso.Ejecuta(
            p_empgrupo_cod,
            p_emp_cod,
            p_ggofetip_cod,
            p_n_ofe,
            p_n_revision,
            p_tipo,
            p_peticion
        );
        // Every Location value is taken from the request, with tipo written into the URL through
        // its enum value. The link therefore matches the URL that was posted to.
        return CreatedAtRoute(
            "direccionesOfertaVentaDameFicha",
            new {empgrupo_cod = p_empgrupo_cod, emp_cod = p_emp_cod, ggofetip_cod = p_ggofetip_cod, n_ofe = p_n_ofe, n_revision = p_n_revision, tipo = p_tipo},
            DireccionesOfertaVentaCreaCreadoDireccion.DeModeloDeCasoDeUso(v_resultado)
        );
    }

    /// <summary>
    /// GET of a revision's chapters, with the same list parameters and no paging headers.
    /// </summary>
    [Authorize(Roles = "A,C")]
    [Route("/ofertas-venta/{empgrupo_cod}/{emp_cod}/{ggofetip_cod}/{n_ofe}/revisiones/{n_revision}/capitulos", Name = "capitulosOfertaVentaDameLista")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(CapitulosOfertaVentaDameListaOkCapituloDeOferta[]))]
    [ProducesResponseType(400, Type = typeof(string))]
    [ValidacionDeModeloAttribute]
    public IActionResult AccionCapitulosOfertaVentaDameLista(
        [FromServices] ICapitulosOfertaVentaDameLista p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")] [Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")] [Required] string p_emp_cod,
        [FromRoute(Name = "ggofetip_cod")] [Required] string p_ggofetip_cod,
        [FromRoute(Name = "n_ofe")] [Required] int p_n_ofe,
        [FromRoute(Name = "n_revision")] [Required] int p_n_revision,
        [FromQuery(Name = "filtros")] string? p_filtros,
        [FromQuery(Name = "orden")] string? p_orden,
        [FromQuery(Name = "pagina")] int? p_pagina = 1,
        [FromQuery(Name = "elementos")] [ElementosLimitados] int? p_elementos = null
    )
    {
        // Stops with 400 on binding errors.
        if (!ModelState.IsValid) return BadRequest(ModelState);
        // Parses filtros and orden before delegating.
        return CapitulosOfertaVentaDameLista(
            p_empgrupo_cod,
            p_emp_cod,
            p_ggofetip_cod,
            p_n_ofe,
            p_n_revision,
            Dalrazo.Filtros.Condicion.Crea(p_filtros),
            Dalrazo.Filtros.Ordenacion.Crea(p_orden),
            p_pagina,
            p_elementos,
            p_casoDeUso
        );
    }

    /// <summary>
    /// Lists chapters and returns them as one array.
    /// </summary>
    IActionResult CapitulosOfertaVentaDameLista(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggofetip_cod,
        int p_n_ofe,
        int p_n_revision,
        Dalrazo.Filtros.Condicion p_filtros,
        Dalrazo.Filtros.Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos,
        ICapitulosOfertaVentaDameLista p_casoDeUso
    )
    {
        // Forwards the revision identifiers followed by the list options.
        var v_resultado = p_casoDeUso.Ejecuta(
            p_empgrupo_cod,
            p_emp_cod,
            p_ggofetip_cod,
            p_n_ofe,
            p_n_revision,
            p_filtros,
            p_orden,
            p_pagina,
            p_elementos
        );
        // Maps each chapter to its response model.
        return Ok(v_resultado.Select(v_resultado_sub => v_resultado_sub.AModeloDeRespuesta()).ToArray());
    }

    /// <summary>
    /// POST that adds a chapter to a revision; only role A. It declares only the 201 response, and
    /// a text/plain output is not listed.
    /// </summary>
    [Authorize(Roles = "A")]
    [Route("/ofertas-venta/{empgrupo_cod}/{emp_cod}/{ggofetip_cod}/{n_ofe}/revisiones/{n_revision}/capitulos", Name = "capitulosOfertaVentaCrea")]
    [HttpPost]
    [Consumes("application/json")]
    [Produces("application/json", "application/problem+json")]
    [ProducesResponseType(201, Type = typeof(CapitulosOfertaVentaCreaCreadoCapituloDeOferta))]
    [ValidacionDeModeloAttribute]
    public IActionResult AccionCapitulosOfertaVentaCrea(
        [FromServices] ICapitulosOfertaVentaCrea p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")] [Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")] [Required] string p_emp_cod,
        [FromRoute(Name = "ggofetip_cod")] [Required] string p_ggofetip_cod,
        [FromRoute(Name = "n_ofe")] [Required] int p_n_ofe,
        [FromRoute(Name = "n_revision")] [Required] int p_n_revision,
        [FromBody] [Required] CapitulosOfertaVentaCreaCapituloDeOferta p_peticion
    )
    {
        // Stops with 400 before the chapter is created.
        if (!ModelState.IsValid) return BadRequest(ModelState);
        // Forwards the revision identifiers and the chapter body.
        return CapitulosOfertaVentaCrea(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_peticion, p_casoDeUso);
    }

    /// <summary>
    /// Creates a chapter and answers 201 with a link to it.
    /// </summary>
    IActionResult CapitulosOfertaVentaCrea(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggofetip_cod,
        int p_n_ofe,
        int p_n_revision,
        CapitulosOfertaVentaCreaCapituloDeOferta p_peticion,
        ICapitulosOfertaVentaCrea p_casoDeUso
    )
    {
        // The result carries the chapter number assigned by the use case.
        var v_resultado = p_casoDeUso.Ejecuta(
            p_empgrupo_cod,
            p_emp_cod,
            p_ggofetip_cod,
            p_n_ofe,
            p_n_revision,
            p_peticion
        );
        // The new chapter number from the result goes into both the Location and the body. The
        // body is built with the constructor from Capitulo, Descrip and Importe rather than a
        // mapping method, so a new field in the response model has to be added here as well.
        return CreatedAtRoute(
            "capitulosOfertaVentaDameFicha",
            new {empgrupo_cod = p_empgrupo_cod, emp_cod = p_emp_cod, ggofetip_cod = p_ggofetip_cod, n_ofe = p_n_ofe, n_revision = p_n_revision, capitulo = v_resultado.Capitulo},
            new CapitulosOfertaVentaCreaCreadoCapituloDeOferta(v_resultado.Capitulo, v_resultado.Descrip, v_resultado.Importe)
        );
    }

    /// <summary>
    /// GET of one chapter by number; roles A or C. This route name is the target of the chapter
    /// create above.
    /// </summary>
    [Authorize(Roles = "A,C")]
    [Route("/ofertas-venta/{empgrupo_cod}/{emp_cod}/{ggofetip_cod}/{n_ofe}/revisiones/{n_revision}/capitulos/{capitulo}", Name = "capitulosOfertaVentaDameFicha")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(CapitulosOfertaVentaDameFichaOkCapituloDeOferta))]
    [ProducesResponseType(400, Type = typeof(string))]
    [ValidacionDeModeloAttribute]
    public IActionResult AccionCapitulosOfertaVentaDameFicha(
        [FromServices] ICapitulosOfertaVentaDameFicha p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")] [Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")] [Required] string p_emp_cod,
        [FromRoute(Name = "ggofetip_cod")] [Required] string p_ggofetip_cod,
        [FromRoute(Name = "n_ofe")] [Required] int p_n_ofe,
        [FromRoute(Name = "n_revision")] [Required] int p_n_revision,
        [FromRoute(Name = "capitulo")] [Required] int p_capitulo
    )
    {
        // Stops with 400 if capitulo or another route value is not valid.
        if (!ModelState.IsValid) return BadRequest(ModelState);
        // Forwards the six identifiers that locate the chapter.
        return CapitulosOfertaVentaDameFicha(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_capitulo, p_casoDeUso);
    }

    /// <summary>
    /// Reads one chapter of a revision.
    /// </summary>
    IActionResult CapitulosOfertaVentaDameFicha(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggofetip_cod,
        int p_n_ofe,
        int p_n_revision,
        int p_capitulo,
        ICapitulosOfertaVentaDameFicha p_casoDeUso
    )
    {
        // The chapter is located by the revision identifiers plus its number.
        var v_resultado = p_casoDeUso.Ejecuta(
            p_empgrupo_cod,
            p_emp_cod,
            p_ggofetip_cod,
            p_n_ofe,
            p_n_revision,
            p_capitulo
        );
        // Returns the mapped chapter with 200.
        return Ok(v_resultado.AModeloDeRespuesta());
    }

    /// <summary>
    /// DELETE of one chapter; only role A.
    /// </summary>
    [Authorize(Roles = "A")]
    [Route("/ofertas-venta/{empgrupo_cod}/{emp_cod}/{ggofetip_cod}/{n_ofe}/revisiones/{n_revision}/capitulos/{capitulo}", Name = "capitulosOfertaVentaBorra")]
    [HttpDelete]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(204)]
    [ProducesResponseType(400, Type = typeof(string))]
    [ValidacionDeModeloAttribute]
    public IActionResult AccionCapitulosOfertaVentaBorra(
        [FromServices] ICapitulosOfertaVentaBorra p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")] [Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")] [Required] string p_emp_cod,
        [FromRoute(Name = "ggofetip_cod")] [Required] string p_ggofetip_cod,
        [FromRoute(Name = "n_ofe")] [Required] int p_n_ofe,
        [FromRoute(Name = "n_revision")] [Required] int p_n_revision,
        [FromRoute(Name = "capitulo")] [Required] int p_capitulo
    )
    {
        // Stops with 400 before anything is deleted.
        if (!ModelState.IsValid) return BadRequest(ModelState);
        // Forwards the six identifiers.
        return CapitulosOfertaVentaBorra(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_capitulo, p_casoDeUso);
    }

    /// <summary>
    /// Removes one chapter and reports no content.
    /// </summary>
    IActionResult CapitulosOfertaVentaBorra(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggofetip_cod,
        int p_n_ofe,
        int p_n_revision,
        int p_capitulo,
        ICapitulosOfertaVentaBorra p_casoDeUso
    )
    {
        // No value is read back from the use case.
        p_casoDeUso.Ejecuta(
            p_empgrupo_cod,
            p_emp_cod,
            p_ggofetip_cod,
            p_n_ofe,
            p_n_revision,
            p_capitulo
        );
        // 204 with an empty body.
        return NoContent();
    }

    /// <summary>
    /// PATCH of one chapter. Unlike the revision and address patches, it is limited to role A.
    /// </summary>
    [Authorize(Roles = "A")]
    [Route("/ofertas-venta/{empgrupo_cod}/{emp_cod}/{ggofetip_cod}/{n_ofe}/revisiones/{n_revision}/capitulos/{capitulo}", Name = "capitulosOfertaVentaActualiza")]
    [HttpPatch]
    [Consumes("application/json")]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(CapitulosOfertaVentaActualizaOkCapituloDeOferta))]
    [ProducesResponseType(400, Type = typeof(string))]
    [ValidacionDeModeloAttribute]
    public IActionResult AccionCapitulosOfertaVentaActualiza(
        [FromServices] ICapitulosOfertaVentaActualiza p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")] [Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")] [Required] string p_emp_cod,
        [FromRoute(Name = "ggofetip_cod")] [Required] string p_ggofetip_cod,
        [FromRoute(Name = "n_ofe")] [Required] int p_n_ofe,
        [FromRoute(Name = "n_revision")] [Required] int p_n_revision,
        [FromRoute(Name = "capitulo")] [Required] int p_capitulo,
        [FromBody] [Required] Dalrazo.Jsons.Modelos.JsonPatchOperacion[] p_peticion
    )
    {
        // Stops with 400 on bad route values or patch body.
        if (!ModelState.IsValid) return BadRequest(ModelState);
        // Forwards identifiers and operations.
        return CapitulosOfertaVentaActualiza(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_capitulo, p_peticion, p_casoDeUso);
    }

    /// <summary>
    /// Patches a chapter and returns the result.
    /// </summary>
    IActionResult CapitulosOfertaVentaActualiza(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggofetip_cod,
        int p_n_ofe,
        int p_n_revision,
        int p_capitulo,
        Dalrazo.Jsons.Modelos.JsonPatchOperacion[] p_peticion,
        ICapitulosOfertaVentaActualiza p_casoDeUso
    )
    {
        // The chapter number comes just before the operations in the use case arguments.
        var v_resultado = p_casoDeUso.Ejecuta(
            p_empgrupo_cod,
            p_emp_cod,
            p_ggofetip_cod,
            p_n_ofe,
            p_n_revision,
            p_capitulo,
            p_peticion
        );
        // Answers 200 with the patched chapter.
        return Ok(v_resultado.AModeloDeRespuesta());
    }

    /// <summary>
    /// GET of the lines inside one chapter, the deepest list here; it sends no paging headers.
    /// </summary>
    [Authorize(Roles = "A,C")]
    [Route("/ofertas-venta/{empgrupo_cod}/{emp_cod}/{ggofetip_cod}/{n_ofe}/revisiones/{n_revision}/capitulos/{capitulo}/lineas", Name = "lineasCapituloOfertaVentaDameLista")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(LineasCapituloOfertaVentaDameListaOkLinea[]))]
    [ProducesResponseType(400, Type = typeof(string))]
    [ValidacionDeModeloAttribute]
    public IActionResult AccionLineasCapituloOfertaVentaDameLista(
        [FromServices] ILineasCapituloOfertaVentaDameLista p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")] [Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")] [Required] string p_emp_cod,
        [FromRoute(Name = "ggofetip_cod")] [Required] string p_ggofetip_cod,
        [FromRoute(Name = "n_ofe")] [Required] int p_n_ofe,
        [FromRoute(Name = "n_revision")] [Required] int p_n_revision,
        [FromRoute(Name = "capitulo")] [Required] int p_capitulo,
        [FromQuery(Name = "filtros")] string? p_filtros,
        [FromQuery(Name = "orden")] string? p_orden,
        [FromQuery(Name = "pagina")] int? p_pagina = 1,
        [FromQuery(Name = "elementos")] [ElementosLimitados] int? p_elementos = null
    )
    {
        // Stops with 400 when any of the six route values or the query values fail binding.
        if (!ModelState.IsValid) return BadRequest(ModelState);
        // Parses the filter and order text, then delegates with the chapter number included.
        return LineasCapituloOfertaVentaDameLista(
            p_empgrupo_cod,
            p_emp_cod,
            p_ggofetip_cod,
            p_n_ofe,
            p_n_revision,
            p_capitulo,
            Dalrazo.Filtros.Condicion.Crea(p_filtros),
            Dalrazo.Filtros.Ordenacion.Crea(p_orden),
            p_pagina,
            p_elementos,
            p_casoDeUso
        );
    }

    /// <summary>
    /// Lists a chapter's lines and returns them as one array.
    /// </summary>
    IActionResult LineasCapituloOfertaVentaDameLista(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggofetip_cod,
        int p_n_ofe,
        int p_n_revision,
        int p_capitulo,
        Dalrazo.Filtros.Condicion p_filtros,
        Dalrazo.Filtros.Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos,
        ILineasCapituloOfertaVentaDameLista p_casoDeUso
    )
    {
        // Forwards the chapter identifiers followed by the list options.
        var v_resultado = p_casoDeUso.Ejecuta(
            p_empgrupo_cod,
            p_emp_cod,
            p_ggofetip_cod,
            p_n_ofe,
            p_n_revision,
            p_capitulo,
            p_filtros,
            p_orden,
            p_pagina,
            p_elementos
        );
        // Maps each line to its response model.
        return Ok(v_resultado.Select(v_resultado_sub => v_resultado_sub.AModeloDeRespuesta()).ToArray());
    }

    /// <summary>
    /// POST that adds a line to a chapter; only role A. It declares 200, although the helper
    /// answers through CreatedAtRoute.
    /// </summary>
    [Authorize(Roles = "A")]
    [Route("/ofertas-venta/{empgrupo_cod}/{emp_cod}/{ggofetip_cod}/{n_ofe}/revisiones/{n_revision}/capitulos/{capitulo}/lineas", Name = "lineasCapituloOfertaVentaCrea")]
    [HttpPost]
    [Consumes("application/json")]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(LineasCapituloOfertaVentaCreaOkLinea))]
    [ProducesResponseType(400, Type = typeof(string))]
    [ValidacionDeModeloAttribute]
    public IActionResult AccionLineasCapituloOfertaVentaCrea(
        [FromServices] ILineasCapituloOfertaVentaCrea p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")] [Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")] [Required] string p_emp_cod,
        [FromRoute(Name = "ggofetip_cod")] [Required] string p_ggofetip_cod,
        [FromRoute(Name = "n_ofe")] [Required] int p_n_ofe,
        [FromRoute(Name = "n_revision")] [Required] int p_n_revision,
        [FromRoute(Name = "capitulo")] [Required] int p_capitulo,
        [FromBody] [Required] LineasCapituloOfertaVentaCreaLinea p_peticion
    )
    {
        // Stops with 400 before the line is created.
        if (!ModelState.IsValid) return BadRequest(ModelState);
        // Forwards the chapter identifiers and the line body.
        return LineasCapituloOfertaVentaCrea(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_capitulo, p_peticion, p_casoDeUso);
    }

    /// <summary>
    /// Creates a line and links to it.
    /// </summary>
    IActionResult LineasCapituloOfertaVentaCrea(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggofetip_cod,
        int p_n_ofe,
        int p_n_revision,
        int p_capitulo,
        LineasCapituloOfertaVentaCreaLinea p_peticion,
        ILineasCapituloOfertaVentaCrea p_casoDeUso
    )
    {
        // The result carries the line number assigned by the use case.
        var v_resultado = p_casoDeUso.Ejecuta(
            p_empgrupo_cod,
            p_emp_cod,
            p_ggofetip_cod,
            p_n_ofe,
            p_n_revision,
            p_capitulo,
            p_peticion
        );
        // The Location reuses the chapter identifiers from the route and takes only n_lin from the
        // result. It targets lineasCapituloOfertaVentaDameFicha, so that route's name and
        // parameter names must stay in step.
        return CreatedAtRoute(
            "lineasCapituloOfertaVentaDameFicha",
            new {empgrupo_cod = p_empgrupo_cod, emp_cod = p_emp_cod, ggofetip_cod = p_ggofetip_cod, n_ofe = p_n_ofe, n_revision = p_n_revision, capitulo = p_capitulo, n_lin = v_resultado.N_lin},
            LineasCapituloOfertaVentaCreaOkLinea.DeModeloDeCasoDeUso(v_resultado)
        );
    }

    /// <summary>
    /// GET of one chapter line; roles A or C. It shares its template with the PATCH and DELETE that
    /// follow.
    /// </summary>
    [Authorize(Roles = "A,C")]
    [Route("/ofertas-venta/{empgrupo_cod}/{emp_cod}/{ggofetip_cod}/{n_ofe}/revisiones/{n_revision}/capitulos/{capitulo}/lineas/{n_lin}", Name = "lineasCapituloOfertaVentaDameFicha")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(LineasCapituloOfertaVentaDameFichaOkLinea))]
    [ProducesResponseType(400, Type = typeof(string))]
    [ValidacionDeModeloAttribute]
    public IActionResult AccionLineasCapituloOfertaVentaDameFicha(
        [FromServices] ILineasCapituloOfertaVentaDameFicha p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")] [Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")] [Required] string p_emp_cod,
        [FromRoute(Name = "ggofetip_cod")] [Required] string p_ggofetip_cod,
        [FromRoute(Name = "n_ofe")] [Required] int p_n_ofe,
        [FromRoute(Name = "n_revision")] [Required] int p_n_revision,
        [FromRoute(Name = "capitulo")] [Required] int p_capitulo,
        [FromRoute(Name = "n_lin")] [Required] int p_n_lin
    )
    {
        // Stops with 400 if any of the seven route values fails binding.
        if (!ModelState.IsValid) return BadRequest(ModelState);
        // Forwards all seven identifiers.
        return LineasCapituloOfertaVentaDameFicha(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_capitulo, p_n_lin, p_casoDeUso);
    }

    /// <summary>
    /// Reads one line of a chapter.
    /// </summary>
    IActionResult LineasCapituloOfertaVentaDameFicha(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggofetip_cod,
        int p_n_ofe,
        int p_n_revision,
        int p_capitulo,
        int p_n_lin,
        ILineasCapituloOfertaVentaDameFicha p_casoDeUso
    )
    {
        // The line is located by chapter identifiers plus n_lin.
        var v_resultado = p_casoDeUso.Ejecuta(
            p_empgrupo_cod,
            p_emp_cod,
            p_ggofetip_cod,
            p_n_ofe,
            p_n_revision,
            p_capitulo,
            p_n_lin
        );
        // Returns the mapped line with 200.
        return Ok(v_resultado.AModeloDeRespuesta());
    }

    /// <summary>
    /// PATCH of one line; only role A.
    /// </summary>
    [Authorize(Roles = "A")]
    [Route("/ofertas-venta/{empgrupo_cod}/{emp_cod}/{ggofetip_cod}/{n_ofe}/revisiones/{n_revision}/capitulos/{capitulo}/lineas/{n_lin}", Name = "lineasCapituloOfertaVentaActualiza")]
    [HttpPatch]
    [Consumes("application/json")]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(LineasCapituloOfertaVentaActualizaOkLinea))]
    [ProducesResponseType(400, Type = typeof(string))]
    [ValidacionDeModeloAttribute]
    public IActionResult AccionLineasCapituloOfertaVentaActualiza(
        [FromServices] ILineasCapituloOfertaVentaActualiza p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")] [Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")] [Required] string p_emp_cod,
        [FromRoute(Name = "ggofetip_cod")] [Required] string p_ggofetip_cod,
        [FromRoute(Name = "n_ofe")] [Required] int p_n_ofe,
        [FromRoute(Name = "n_revision")] [Required] int p_n_revision,
        [FromRoute(Name = "capitulo")] [Required] int p_capitulo,
        [FromRoute(Name = "n_lin")] [Required] int p_n_lin,
        [FromBody] [Required] Dalrazo.Jsons.Modelos.JsonPatchOperacion[] p_peticion
    )
    {
        // Stops with 400 on binding errors.
        if (!ModelState.IsValid) return BadRequest(ModelState);
        // Forwards identifiers and the patch operations.
        return LineasCapituloOfertaVentaActualiza(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_capitulo, p_n_lin, p_peticion, p_casoDeUso);
    }

    /// <summary>
    /// Patches a line and returns it.
    /// </summary>
    IActionResult LineasCapituloOfertaVentaActualiza(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggofetip_cod,
        int p_n_ofe,
        int p_n_revision,
        int p_capitulo,
        int p_n_lin,
        Dalrazo.Jsons.Modelos.JsonPatchOperacion[] p_peticion,
        ILineasCapituloOfertaVentaActualiza p_casoDeUso
    )
    {
        // The operations follow the line number in the use case arguments.
        var v_resultado = p_casoDeUso.Ejecuta(
            p_empgrupo_cod,
            p_emp_cod,
            p_ggofetip_cod,
            p_n_ofe,
            p_n_revision,
            p_capitulo,
            p_n_lin,
            p_peticion
        );
        // Answers 200 with the patched line.
        return Ok(v_resultado.AModeloDeRespuesta());
    }

    /// <summary>
    /// DELETE of one line; only role A.
    /// </summary>
    [Authorize(Roles = "A")]
    [Route("/ofertas-venta/{empgrupo_cod}/{emp_cod}/{ggofetip_cod}/{n_ofe}/revisiones/{n_revision}/capitulos/{capitulo}/lineas/{n_lin}", Name = "lineasCapituloOfertaVentaBorra")]
    [HttpDelete]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(204)]
    [ProducesResponseType(400, Type = typeof(string))]
    [ValidacionDeModeloAttribute]
    public IActionResult AccionLineasCapituloOfertaVentaBorra(
        [FromServices] ILineasCapituloOfertaVentaBorra p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")] [Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")] [Required] string p_emp_cod,
        [FromRoute(Name = "ggofetip_cod")] [Required] string p_ggofetip_cod,
        [FromRoute(Name = "n_ofe")] [Required] int p_n_ofe,
        [FromRoute(Name = "n_revision")] [Required] int p_n_revision,
        [FromRoute(Name = "capitulo")] [Required] int p_capitulo,
        [FromRoute(Name = "n_lin")] [Required] int p_n_lin
    )
    {
        // Stops with 400 before anything is deleted.
        if (!ModelState.IsValid) return BadRequest(ModelState);
        // Forwards the seven identifiers.
        return LineasCapituloOfertaVentaBorra(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_capitulo, p_n_lin, p_casoDeUso);
    }

    /// <summary>
    /// Removes one line and reports no content.
    /// </summary>
    IActionResult LineasCapituloOfertaVentaBorra(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggofetip_cod,
        int p_n_ofe,
        int p_n_revision,
        int p_capitulo,
        int p_n_lin,
        ILineasCapituloOfertaVentaBorra p_casoDeUso
    )
    {
        // No value is read back from this call.
        p_casoDeUso.Ejecuta(
            p_empgrupo_cod,
            p_emp_cod,
            p_ggofetip_cod,
            p_n_ofe,
            p_n_revision,
            p_capitulo,
            p_n_lin
        );
        // 204 with an empty body.
        return NoContent();
    }

    /// <summary>
    /// POST on validaciones checks offer data sent in the body. It can answer in two shapes, a full
    /// Oferta or a JSON Patch operation array, and the Accept header chooses which.
    /// </summary>
    [Authorize(Roles = "A")]
    [Route("/ofertas-venta/{empgrupo_cod}/{emp_cod}/validaciones", Name = "ofertasVentaValida")]
    [HttpPost]
    [Consumes("application/json")]
    [Produces("application/json", "application/json-patch+json", "text/plain", "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(Oferta))]
    [ProducesResponseType(200, Type = typeof(Dalrazo.Jsons.Modelos.JsonPatchOperacion[]))]
    [ProducesResponseType(400, Type = typeof(string))]
    [ValidacionDeModeloAttribute]
    public IActionResult AccionOfertasVentaValida(
        [FromServices] IOfertasVentaValida p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")] [Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")] [Required] string p_emp_cod,
        [FromBody] [Required] OfertasVentaValidaValidacion p_peticion
    )
    {
        // Stops with 400 before the validation runs.
        if (!ModelState.IsValid) return BadRequest(ModelState);
        // Forwards the company codes and the body; the Accept header is read later, in the helper.
        return OfertasVentaValida(p_empgrupo_cod, p_emp_cod, p_peticion, p_casoDeUso);
    }

    /// <summary>
    /// Chooses between the two validation results according to what the client accepts.
    /// </summary>
    IActionResult OfertasVentaValida(
        string p_empgrupo_cod,
        string p_emp_cod,
        OfertasVentaValidaValidacion p_peticion,
        IOfertasVentaValida p_casoDeUso
    )
    {
        // Holds the raw Accept header, which can carry more than one value.
        Microsoft.Extensions.Primitives.StringValues v_accept;
        // A request without an Accept header is treated as asking for plain JSON.
        if(!this.HttpContext.Request.Headers.TryGetValue("Accept", out v_accept))
        {
            // The default makes the full-offer branch below the outcome for clients that send no
            // Accept header.
            v_accept = "application/json";
        }
        // This is an exact, case-sensitive comparison against one value. Accept
        // "application/json-patch+json" takes this branch, but "application/json-patch+json,
        // application/json", a quality suffix such as ";q=0.9", or a second header value all fall
        // through to the full offer.
        if(v_accept == "application/json-patch+json")
        {
            // EjecutaJsonPatch returns operations rather than an offer, for a client that applies
            // changes itself.
            var v_operaciones = p_casoDeUso.EjecutaJsonPatch(p_empgrupo_cod, p_emp_cod, p_peticion);
            // Answers 200 with the operation array as the body.
            return Ok(v_operaciones);
        }
        // All other Accept values reach Ejecuta, which returns the whole validated offer.
        var v_oferta = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_peticion);
        // Maps the offer to its response model and answers 200.
        return Ok(v_oferta.AModeloDeRespuesta());
    }
}
