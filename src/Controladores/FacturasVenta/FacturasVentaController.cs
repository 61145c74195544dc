/*
 * Exposes read-only sales-invoice queries and a PDF print action as HTTP endpoints, each backed by
 * a use-case service injected into that action. Each public action binds route and query values
 * and returns 400 with the model state when binding or validation failed. Otherwise it passes the
 * values to a private helper with the same name minus the Accion prefix. The helpers call the use
 * case's Ejecuta (or EjecutaStream for the PDF), map each returned item through AModeloDeRespuesta
 * and return the result in a 200 response. The invoice list and the due-date list also add four
 * navigation headers holding absolute URLs for the first, previous, next and last pages.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta;
using Dalrazo.Api.Atributos;
using Dalrazo.Mvc.Atributos;
using System.ComponentModel.DataAnnotations;
using Dalrazo.Filtros;
using System.Net.Mime;
using System.Text.Json;
using System.Web;

namespace Dalrazo.Api.Modulo.B2B.Controladores.FacturasVenta;

/// <summary>
/// Every action has an absolute route starting with /facturas-venta, so the class adds no route
/// prefix. Each action requires the caller to hold role A or C, because a comma in Roles means any
/// one of the listed roles.
/// </summary>
[ApiController]
[ExtensionOpenApi("x-apigen-titulo", "Facturas de venta")]
public class FacturasVentaController : ControllerBase {
    /// <summary>
    /// Caso de uso 'Dame lista'
    /// </summary> 
    /// <param name="p_casoDeUso"></param> 
    /// <param name="p_empgrupo_cod">Identificador del grupo de empresas</param> 
    /// <param name="p_emp_cod">Identificador de la empresa</param> 
    /// <param name="p_filtros">Filtros</param> 
    /// <param name="p_orden">Orden</param> 
    /// <param name="p_pagina">Página</param> 
    /// <param name="p_elementos">Elementos</param> 
    /// <returns></returns>
    [HttpGet]
    [Route("/facturas-venta/{empgrupo_cod}/{emp_cod}", Name = "facturasVentaDameLista")]
    [ValidacionDeModelo]
    [ProduceCabeceraDeRespuesta(200, typeof(string), "pagina-primera", "Url de la primera  página")]
    [ProduceCabeceraDeRespuesta(200, typeof(string), "pagina-anterior", "Url de la página anterior")]
    [ProduceCabeceraDeRespuesta(200, typeof(string), "pagina-siguiente", "Url de la página siguiente")]
    [ProduceCabeceraDeRespuesta(200, typeof(string), "pagina-ultima", "Url de la última página")]
    [Produces(MediaTypeNames.Application.Json, "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(FacturasVentaDameListaOkFactura[]))]
    [Authorize(Roles = "A,C")]
    public IActionResult AccionFacturasVentaDameLista([FromServices] IFacturasVentaDameLista p_casoDeUso,
       [FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
            [FromRoute(Name = "emp_cod")][Required] string p_emp_cod,
            [FromQuery(Name = "filtros")] string? p_filtros,
            [FromQuery(Name = "orden")] string? p_orden,
                [FromQuery(Name = "pagina")] int? p_pagina = 1,
            [FromQuery(Name = "elementos")][ElementosLimitados] int? p_elementos = null
    ) {
        // Rejects the request with 400 and the collected binding and validation errors, such as a
        // missing route segment, so the use case is never reached.
        if (!ModelState.IsValid) {
            return BadRequest(ModelState);
        }

        // The raw filter and order strings are parsed into Condicion and Ordenacion objects here;
        // they may be null when the query omits them. The helper and the use case only see the
        // parsed values. pagina falls back to 1 when absent, and elementos stays null.
        return FacturasVentaDameLista(p_empgrupo_cod,p_emp_cod, Condicion.Crea(p_filtros), Ordenacion.Crea(p_orden), p_pagina, p_elementos, p_casoDeUso);
    }



   /// <summary>
   /// Runs the paged invoice query and turns its paging data into response headers before returning
   /// the page of invoices. resultado exposes nullable page numbers alongside the Resultado items.
   /// </summary>
   private IActionResult FacturasVentaDameLista(string p_empgrupo_cod,string p_emp_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos, IFacturasVentaDameLista p_casoDeUso) {
        // The use case receives the company keys, the parsed filters and order, and the requested
        // page and size. It decides which page numbers it reports back.
        var resultado = p_casoDeUso.Ejecuta(p_empgrupo_cod,p_emp_cod, p_filtros, p_orden, p_pagina, p_elementos);

        // Builds the first-page link from the scheme, host and path of the current request. It
        // then adds every current query parameter except pagina (matched ignoring case),
        // URL-encoding each key and value, and finally appends pagina with the reported number.
        // Example: /facturas-venta/G1/E1?orden=fecha&Pagina=4&elementos=10 with Pagina_primera 1
        // yields .../facturas-venta/G1/E1?orden=fecha&elementos=10&pagina=1. When the page number
        // has no value, null is passed as the header value instead.
        HttpContext.Response.Headers.Add("pagina-primera", resultado.Pagina_primera.HasValue ? $"{HttpContext.Request.Scheme}://{HttpContext.Request.Host}{HttpContext.Request.Path}?" + string.Join("&", HttpContext.Request.Query.Where(q => !q.Key.Equals("pagina", StringComparison.OrdinalIgnoreCase)).Append(new KeyValuePair<string, Microsoft.Extensions.Primitives.StringValues>("pagina", resultado.Pagina_primera.Value.ToString())).Select(q => $"{HttpUtility.UrlEncode(q.Key)}={HttpUtility.UrlEncode(q.Value)}")) : null);
        // Builds the previous-page link the same way. Dropping the old pagina before appending the
        // new one keeps exactly one pagina parameter in each link, and it always comes last.
        HttpContext.Response.Headers.Add("pagina-anterior", resultado.Pagina_anterior.HasValue ? $"{HttpContext.Request.Scheme}://{HttpContext.Request.Host}{HttpContext.Request.Path}?" + string.Join("&", HttpContext.Request.Query.Where(q => !q.Key.Equals("pagina", StringComparison.OrdinalIgnoreCase)).Append(new KeyValuePair<string, Microsoft.Extensions.Primitives.StringValues>("pagina", resultado.Pagina_anterior.Value.ToString())).Select(q => $"{HttpUtility.UrlEncode(q.Key)}={HttpUtility.UrlEncode(q.Value)}")) : null);
        // Builds the next-page link; for example, Pagina_siguiente 5 gives
        // ...?orden=fecha&elementos=10&pagina=5. Filters and ordering carry over unchanged, so
        // following the link repeats the same query on another page.
        HttpContext.Response.Headers.Add("pagina-siguiente", resultado.Pagina_siguiente.HasValue ? $"{HttpContext.Request.Scheme}://{HttpContext.Request.Host}{HttpContext.Request.Path}?" + string.Join("&", HttpContext.Request.Query.Where(q => !q.Key.Equals("pagina", StringComparison.OrdinalIgnoreCase)).Append(new KeyValuePair<string, Microsoft.Extensions.Primitives.StringValues>("pagina", resultado.Pagina_siguiente.Value.ToString())).Select(q => $"{HttpUtility.UrlEncode(q.Key)}={HttpUtility.UrlEncode(q.Value)}")) : null);
        // Builds the last-page link. UrlEncode turns spaces into + and reserved characters into
        // percent escapes, so a filtros value containing & or = is not split into separate
        // parameters.
        HttpContext.Response.Headers.Add("pagina-ultima", resultado.Pagina_ultima.HasValue ? $"{HttpContext.Request.Scheme}://{HttpContext.Request.Host}{HttpContext.Request.Path}?" + string.Join("&", HttpContext.Request.Query.Where(q => !q.Key.Equals("pagina", StringComparison.OrdinalIgnoreCase)).Append(new KeyValuePair<string, Microsoft.Extensions.Primitives.StringValues>("pagina", resultado.Pagina_ultima.Value.ToString())).Select(q => $"{HttpUtility.UrlEncode(q.Key)}={HttpUtility.UrlEncode(q.Value)}")) : null);

        // Only the items of the page are serialized as the JSON body; the paging data travels only
        // in the headers above.
        return Ok(resultado.Resultado.Select(v_resultado_Resultado_sub => v_resultado_Resultado_sub.AModeloDeRespuesta()).ToArray());
    }
    /// <summary>
    /// Caso de uso 'Dame ficha'
    /// </summary> 
    /// <param name="p_casoDeUso"></param> 
    /// <param name="p_empgrupo_cod">Identificador del grupo de empresas</param> 
    /// <param name="p_emp_cod">Identificador de la empresa</param> 
    /// <param name="p_factutipo_cod">Tipo de factura</param> 
    /// <param name="p_n_factura">Número de factura</param> 
    /// <returns></returns>
    [HttpGet]
    [Route("/facturas-venta/{empgrupo_cod}/{emp_cod}/{factutipo_cod}/{n_factura}", Name = "facturasVentaDameFicha")]
    [ValidacionDeModelo]
    [Produces(MediaTypeNames.Application.Json, "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(FacturasVentaDameFichaOkFactura))]
    [Authorize(Roles = "A,C")]
    public IActionResult AccionFacturasVentaDameFicha([FromServices] IFacturasVentaDameFicha p_casoDeUso,
       [FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
            [FromRoute(Name = "emp_cod")][Required] string p_emp_cod,
            [FromRoute(Name = "factutipo_cod")][Required] string p_factutipo_cod,
            [FromRoute(Name = "n_factura")][Required] int p_n_factura
    ) {
        // Returns 400 with the model state before any use-case call when, for example, n_factura
        // is not a valid integer.
        if (!ModelState.IsValid) {
            return BadRequest(ModelState);
        }

        // Hands the four key parts of a single invoice to the helper unchanged.
        return FacturasVentaDameFicha(p_empgrupo_cod,p_emp_cod,p_factutipo_cod,p_n_factura, p_casoDeUso);
    }



   /// <summary>
   /// Loads one invoice identified by group, company, type and number, and returns it as a 200
   /// response body.
   /// </summary>
   private IActionResult FacturasVentaDameFicha(string p_empgrupo_cod,string p_emp_cod,string p_factutipo_cod,int p_n_factura, IFacturasVentaDameFicha p_casoDeUso) {
        var resultado = p_casoDeUso.Ejecuta(p_empgrupo_cod,p_emp_cod,p_factutipo_cod,p_n_factura);

        // The use-case result is converted with AModeloDeRespuesta. This helper has no not-found
        // branch of its own, so the use case's handling of an unknown invoice decides the outcome.
        return Ok(resultado.AModeloDeRespuesta());
    }
    /// <summary>
    /// Caso de uso 'Dame lista'
    /// </summary> 
    /// <param name="p_casoDeUso"></param> 
    /// <param name="p_empgrupo_cod">Identificador del grupo de empresas</param> 
    /// <param name="p_emp_cod">Identificador de la empresa</param> 
    /// <param name="p_factutipo_cod">Tipo de factura</param> 
    /// <param name="p_n_factura">Número de factura</param> 
    /// <param name="p_filtros">Filtros</param> 
    /// <param name="p_orden">Orden</param> 
    /// <param name="p_pagina">Página</param> 
    /// <param name="p_elementos">Elementos</param> 
    /// <returns></returns>
    [HttpGet]
    [Route("/facturas-venta/{empgrupo_cod}/{emp_cod}/{factutipo_cod}/{n_factura}/lineas", Name = "lineasFacturaVentaDameLista")]
    [ValidacionDeModelo]
    [Produces(MediaTypeNames.Application.Json, "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(LineasFacturaVentaDameListaOkLinea[]))]
    [Authorize(Roles = "A,C")]
    public IActionResult AccionLineasFacturaVentaDameLista([FromServices] ILineasFacturaVentaDameLista p_casoDeUso,
       [FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
            [FromRoute(Name = "emp_cod")][Required] string p_emp_cod,
            [FromRoute(Name = "factutipo_cod")][Required] string p_factutipo_cod,
            [FromRoute(Name = "n_factura")][Required] int p_n_factura,
            [FromQuery(Name = "filtros")] string? p_filtros,
            [FromQuery(Name = "orden")] string? p_orden,
                [FromQuery(Name = "pagina")] int? p_pagina = 1,
            [FromQuery(Name = "elementos")][ElementosLimitados] int? p_elementos = null
    ) {
        // Stops with 400 and the validation errors before parsing filters or calling the use case.
        if (!ModelState.IsValid) {
            return BadRequest(ModelState);
        }

        // Filter and order strings are parsed here, as in the invoice list, while page and size
        // are passed on as nullable values.
        return LineasFacturaVentaDameLista(p_empgrupo_cod,p_emp_cod,p_factutipo_cod,p_n_factura, Condicion.Crea(p_filtros), Ordenacion.Crea(p_orden), p_pagina, p_elementos, p_casoDeUso);
    }



   /// <summary>
   /// Fetches the lines of one invoice, with filters, order and paging applied inside the use case.
   /// </summary>
   private IActionResult LineasFacturaVentaDameLista(string p_empgrupo_cod,string p_emp_cod,string p_factutipo_cod,int p_n_factura, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos, ILineasFacturaVentaDameLista p_casoDeUso) {
        var resultado = p_casoDeUso.Ejecuta(p_empgrupo_cod,p_emp_cod,p_factutipo_cod,p_n_factura, p_filtros, p_orden, p_pagina, p_elementos);

        // The use case returns the items directly rather than a wrapper with page numbers, so this
        // endpoint sends no navigation headers. Each line is mapped with AModeloDeRespuesta and
        // the resulting array becomes the body.
        return Ok(resultado.Select(v_resultado_sub => v_resultado_sub.AModeloDeRespuesta()).ToArray());
    }
    /// <summary>
    /// Caso de uso 'Dame lista'
    /// </summary> 
    /// <param name="p_casoDeUso"></param> 
    /// <param name="p_empgrupo_cod">Identificador del grupo de empresas</param> 
    /// <param name="p_emp_cod">Identificador de la empresa</param> 
    /// <param name="p_factutipo_cod">Tipo de factura</param> 
    /// <param name="p_n_factura">Número de factura</param> 
    /// <param name="p_filtros">Filtros</param> 
    /// <param name="p_orden">Orden</param> 
    /// <param name="p_pagina">Página</param> 
    /// <param name="p_elementos">Elementos</param> 
    /// <returns></returns>
    [HttpGet]
    [Route("/facturas-venta/{empgrupo_cod}/{emp_cod}/{factutipo_cod}/{n_factura}/descuentos", Name = "descuentosFacturaVentaDameLista")]
    [ValidacionDeModelo]
    [Produces(MediaTypeNames.Application.Json, "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(DescuentosFacturaVentaDameListaOkDescuento[]))]
    [Authorize(Roles = "A,C")]
    public IActionResult AccionDescuentosFacturaVentaDameLista([FromServices] IDescuentosFacturaVentaDameLista p_casoDeUso,
       [FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
            [FromRoute(Name = "emp_cod")][Required] string p_emp_cod,
            [FromRoute(Name = "factutipo_cod")][Required] string p_factutipo_cod,
            [FromRoute(Name = "n_factura")][Required] int p_n_factura,
            [FromQuery(Name = "filtros")] string? p_filtros,
            [FromQuery(Name = "orden")] string? p_orden,
                [FromQuery(Name = "pagina")] int? p_pagina = 1,
            [FromQuery(Name = "elementos")][ElementosLimitados] int? p_elementos = null
    ) {
        // Returns 400 with the collected errors when binding or validation fails.
        if (!ModelState.IsValid) {
            return BadRequest(ModelState);
        }

        // Follows the same parameter flow as the lines endpoint: first the invoice key, then the
        // parsed filters and order, then page and size.
        return DescuentosFacturaVentaDameLista(p_empgrupo_cod,p_emp_cod,p_factutipo_cod,p_n_factura, Condicion.Crea(p_filtros), Ordenacion.Crea(p_orden), p_pagina, p_elementos, p_casoDeUso);
    }



   /// <summary>
   /// Fetches the discounts of one invoice through its use case.
   /// </summary>
   private IActionResult DescuentosFacturaVentaDameLista(string p_empgrupo_cod,string p_emp_cod,string p_factutipo_cod,int p_n_factura, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos, IDescuentosFacturaVentaDameLista p_casoDeUso) {
        var resultado = p_casoDeUso.Ejecuta(p_empgrupo_cod,p_emp_cod,p_factutipo_cod,p_n_factura, p_filtros, p_orden, p_pagina, p_elementos);

        // Maps each discount to its response model; as with the lines list, no paging headers are
        // written.
        return Ok(resultado.Select(v_resultado_sub => v_resultado_sub.AModeloDeRespuesta()).ToArray());
    }
    /// <summary>
    /// Caso de uso 'Dame lista'
    /// </summary> 
    /// <param name="p_casoDeUso"></param> 
    /// <param name="p_empgrupo_cod">Identificador del grupo de empresaspropietarias de la factura</param> 
    /// <param name="p_emp_cod">Identificador de la empresa prpietaria de la factura</param> 
    /// <param name="p_factutipo_cod">Tipo de factura</param> 
    /// <param name="p_n_factura">Número de factura</param> 
    /// <param name="p_filtros">Filtros</param> 
    /// <param name="p_orden">Orden</param> 
    /// <param name="p_pagina">Página</param> 
    /// <param name="p_elementos">Elementos</param> 
    /// <returns></returns>
    [HttpGet]
    [Route("/facturas-venta/{empgrupo_cod}/{emp_cod}/{factutipo_cod}/{n_factura}/recargos", Name = "recargosFacturaVentaDameLista")]
    [ValidacionDeModelo]
    [Produces(MediaTypeNames.Application.Json, "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(RecargosFacturaVentaDameListaOkRecargo[]))]
    [Authorize(Roles = "A,C")]
    public IActionResult AccionRecargosFacturaVentaDameLista([FromServices] IRecargosFacturaVentaDameLista p_casoDeUso,
       [FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
            [FromRoute(Name = "emp_cod")][Required] string p_emp_cod,
            [FromRoute(Name = "factutipo_cod")][Required] string p_factutipo_cod,
            [FromRoute(Name = "n_factura")][Required] int p_n_factura,
            [FromQuery(Name = "filtros")] string? p_filtros,
            [FromQuery(Name = "orden")] string? p_orden,
                [FromQuery(Name = "pagina")] int? p_pagina = 1,
            [FromQuery(Name = "elementos")][ElementosLimitados] int? p_elementos = null
    ) {
        // Returns 400 when the route or query values fail binding or validation.
        if (!ModelState.IsValid) {
            return BadRequest(ModelState);
        }

        // Passes the invoice key, with the parsed filters and order, to the surcharges helper.
        return RecargosFacturaVentaDameLista(p_empgrupo_cod,p_emp_cod,p_factutipo_cod,p_n_factura, Condicion.Crea(p_filtros), Ordenacion.Crea(p_orden), p_pagina, p_elementos, p_casoDeUso);
    }



   /// <summary>
   /// Fetches the surcharges of one invoice through its use case.
   /// </summary>
   private IActionResult RecargosFacturaVentaDameLista(string p_empgrupo_cod,string p_emp_cod,string p_factutipo_cod,int p_n_factura, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos, IRecargosFacturaVentaDameLista p_casoDeUso) {
        var resultado = p_casoDeUso.Ejecuta(p_empgrupo_cod,p_emp_cod,p_factutipo_cod,p_n_factura, p_filtros, p_orden, p_pagina, p_elementos);

        // Each surcharge is mapped with AModeloDeRespuesta and returned as a JSON array without
        // paging headers.
        return Ok(resultado.Select(v_resultado_sub => v_resultado_sub.AModeloDeRespuesta()).ToArray());
    }
    /// <summary>
    /// Caso de uso 'Dame lista'
    /// </summary> 
    /// <param name="p_casoDeUso"></param> 
    /// <param name="p_empgrupo_cod">Identificador del grupo de empresas</param> 
    /// <param name="p_emp_cod">Identificador de la empresa</param> 
    /// <param name="p_filtros">Filtros</param> 
    /// <param name="p_orden">Orden</param> 
    /// <param name="p_pagina">Página</param> 
    /// <param name="p_elementos">Elementos</param> 
    /// <returns></returns>
    [HttpGet]
    [Route("/facturas-venta/{empgrupo_cod}/{emp_cod}/vencimientos", Name = "vencimientosFacturaVentaDameLista")]
    [ValidacionDeModelo]
    [ProduceCabeceraDeRespuesta(200, typeof(string), "pagina-primera", "Url de la primera  página")]
    [ProduceCabeceraDeRespuesta(200, typeof(string), "pagina-anterior", "Url de la página anterior")]
    [ProduceCabeceraDeRespuesta(200, typeof(string), "pagina-siguiente", "Url de la página siguiente")]
    [ProduceCabeceraDeRespuesta(200, typeof(string), "pagina-ultima", "Url de la última página")]
    [Produces(MediaTypeNames.Application.Json, "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(VencimientosFacturaVentaDameListaOkCobro[]))]
    [Authorize(Roles = "A,C")]
    public IActionResult AccionVencimientosFacturaVentaDameLista([FromServices] IVencimientosFacturaVentaDameLista p_casoDeUso,
       [FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
            [FromRoute(Name = "emp_cod")][Required] string p_emp_cod,
            [FromQuery(Name = "filtros")] string? p_filtros,
            [FromQuery(Name = "orden")] string? p_orden,
                [FromQuery(Name = "pagina")] int? p_pagina = 1,
            [FromQuery(Name = "elementos")][ElementosLimitados] int? p_elementos = null
    ) {
        // Returns 400 with the model state when validation fails.
        if (!ModelState.IsValid) {
            return BadRequest(ModelState);
        }

        // The due-date list is scoped only by group and company, not by a single invoice. It
        // therefore follows the same paged flow as the invoice list.
        return VencimientosFacturaVentaDameLista(p_empgrupo_cod,p_emp_cod, Condicion.Crea(p_filtros), Ordenacion.Crea(p_orden), p_pagina, p_elementos, p_casoDeUso);
    }



   /// <summary>
   /// Runs the paged due-date query and publishes its page numbers as link headers, in the same way
   /// as the invoice-list helper.
   /// </summary>
   private IActionResult VencimientosFacturaVentaDameLista(string p_empgrupo_cod,string p_emp_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos, IVencimientosFacturaVentaDameLista p_casoDeUso) {
        var resultado = p_casoDeUso.Ejecuta(p_empgrupo_cod,p_emp_cod, p_filtros, p_orden, p_pagina, p_elementos);

        // Builds the first-page link exactly as in the invoice list: the current query minus any
        // pagina, plus pagina with the reported value, or null when there is none.
        HttpContext.Response.Headers.Add("pagina-primera", resultado.Pagina_primera.HasValue ? $"{HttpContext.Request.Scheme}://{HttpContext.Request.Host}{HttpContext.Request.Path}?" + string.Join("&", HttpContext.Request.Query.Where(q => !q.Key.Equals("pagina", StringComparison.OrdinalIgnoreCase)).Append(new KeyValuePair<string, Microsoft.Extensions.Primitives.StringValues>("pagina", resultado.Pagina_primera.Value.ToString())).Select(q => $"{HttpUtility.UrlEncode(q.Key)}={HttpUtility.UrlEncode(q.Value)}")) : null);
        HttpContext.Response.Headers.Add("pagina-anterior", resultado.Pagina_anterior.HasValue ? $"{HttpContext.Request.Scheme}://{HttpContext.Request.Host}{HttpContext.Request.Path}?" + string.Join("&", HttpContext.Request.Query.Where(q => !q.Key.Equals("pagina", StringComparison.OrdinalIgnoreCase)).Append(new KeyValuePair<string, Microsoft.Extensions.Primitives.StringValues>("pagina", resultado.Pagina_anterior.Value.ToString())).Select(q => $"{HttpUtility.UrlEncode(q.Key)}={HttpUtility.UrlEncode(q.Value)}")) : null);
        HttpContext.Response.Headers.Add("pagina-siguiente", resultado.Pagina_siguiente.HasValue ? $"{HttpContext.Request.Scheme}://{HttpContext.Request.Host}{HttpContext.Request.Path}?" + string.Join("&", HttpContext.Request.Query.Where(q => !q.Key.Equals("pagina", StringComparison.OrdinalIgnoreCase)).Append(new KeyValuePair<string, Microsoft.Extensions.Primitives.StringValues>("pagina", resultado.Pagina_siguiente.Value.ToString())).Select(q => $"{HttpUtility.UrlEncode(q.Key)}={HttpUtility.UrlEncode(q.Value)}")) : null);
        // Builds the last-page link. Together the four headers let a client move between pages
        // without working out page numbers itself.
        HttpContext.Response.Headers.Add("pagina-ultima", resultado.Pagina_ultima.HasValue ? $"{HttpContext.Request.Scheme}://{HttpContext.Request.Host}{HttpContext.Request.Path}?" + string.Join("&", HttpContext.Request.Query.Where(q => !q.Key.Equals("pagina", StringComparison.OrdinalIgnoreCase)).Append(new KeyValuePair<string, Microsoft.Extensions.Primitives.StringValues>("pagina", resultado.Pagina_ultima.Value.ToString())).Select(q => $"{HttpUtility.UrlEncode(q.Key)}={HttpUtility.UrlEncode(q.Value)}")) : null);

        // Returns only the page items. To walk all due dates, a client follows pagina-siguiente
        // until that header has no link.
        return Ok(resultado.Resultado.Select(v_resultado_Resultado_sub => v_resultado_Resultado_sub.AModeloDeRespuesta()).ToArray());
    }

    /// <summary>
    /// Caso de uso 'Imprime'
    /// </summary> 
    /// <param name="p_casoDeUso"></param> 
    /// <param name="p_empgrupo_cod">Identificador del grupo de empresas</param> 
    /// <param name="p_emp_cod">Identificador de la empresa</param> 
    /// <param name="p_factutipo_cod">Tipo de factura</param> 
    /// <param name="p_n_factura">Número de factura</param> 
    /// <returns></returns>
    [HttpPost]
    [Route("/facturas-venta/{empgrupo_cod}/{emp_cod}/{factutipo_cod}/{n_factura}/pdf", Name = "facturaVentaImprime")]
    [ValidacionDeModelo]
    [Produces(MediaTypeNames.Application.Octet, MediaTypeNames.Application.Json, "application/problem+json")]
    [ProducesResponseType(typeof(byte[]), 200)]
    [ProducesResponseType(404)]
    [Authorize(Roles = "A,C")]
    public IActionResult AccionFacturaVentaImprime([FromServices] IFacturaVentaImprime p_casoDeUso,
    [FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")][Required] string p_emp_cod,
        [FromRoute(Name = "factutipo_cod")][Required] string p_factutipo_cod,
        [FromRoute(Name = "n_factura")][Required] int p_n_factura) {

        // Returns 400 with the model state when the route values fail binding or validation, so no
        // PDF is produced.
        if (!ModelState.IsValid) {
            return BadRequest(ModelState);
        }

        // Passes the invoice key unchanged to the print helper.
        return FacturaVentaImprime(p_empgrupo_cod,p_emp_cod, p_factutipo_cod, p_n_factura,  p_casoDeUso);
    }

    /// <summary>
    /// Gets the printed invoice from the use case and sends it back as a file download.
    /// </summary>
    private IActionResult FacturaVentaImprime(string p_empgrupo_cod,string p_emp_cod,string p_factutipo_cod,int p_n_factura, IFacturaVentaImprime p_casoDeUso) {
            // The result of the use case's EjecutaStream is passed straight to File without
            // further processing here.
            var resultado = p_casoDeUso.EjecutaStream(p_empgrupo_cod,p_emp_cod,p_factutipo_cod,p_n_factura);

        // File sets the content type to application/pdf and uses the third argument as the
        // download name. For example, type A and number 42 give A_42, with no .pdf extension
        // added.
        return File(resultado, $"application/pdf", p_factutipo_cod + "_" + p_n_factura.ToString());
    }
}
