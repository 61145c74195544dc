/*
 * Serves the article catalogue as HTTP GET endpoints for roles A or C. They cover a paged list,
 * searches, one article's full sheet, and that article's images, accessories, related and proposed
 * articles. Every public action follows the same path: it binds route and query values, checks
 * model state, and, where the endpoint accepts them, turns the raw filter and order strings into
 * Condicion and Ordenacion objects. It then hands everything to a private helper, which calls
 * Ejecuta on the use case injected for that request and maps each returned item with
 * AModeloDeRespuesta before answering 200. Only the list and related-articles helpers also write
 * pagination headers, each holding a rebuilt URL of the current request that points to another
 * page.
 */
using Microsoft.AspNetCore.Mvc;
using System.ComponentModel.DataAnnotations;
using Dalrazo.Api.Atributos;
using Dalrazo.Mvc.Atributos;
using Microsoft.AspNetCore.Authorization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Articulos;

/// <summary>
/// Servicios web relacionados con el catálogo de artículos
/// </summary>
[ApiController]
[ExtensionOpenApi("x-apigen-titulo", "Artículos")]
public class ArticulosController : ControllerBase
{
/// <summary>
/// Obtener una lista de artículos
/// </summary>
/// <param name="p_casoDeUso">(Servicio) Caso de uso</param>
/// <param name="p_empgrupo_cod">Empresa</param>
/// <param name="p_emp_cod">Empresa del grupo</param>
/// <param name="p_ggclipr_cod">Grupo de clientes y proveedores de la empresa</param>
/// <param name="p_filtros">Filtros en formato JSON</param>
/// <param name="p_orden">Orden en formato dalrazo</param>
/// <param name="p_pagina">Número de página</param>
/// <param name="p_elementos">Número de elementos por página</param>
/// <param name="p_formatoImagen">Formato de las imágenes</param>
/// <returns>Respuesta Http</returns>
[Authorize(Roles = "A,C")]
[Route("/articulos/{empgrupo_cod}", Name = "articulosDameLista")]
[HttpGet]
[Produces("application/json", "text/plain", "application/problem+json")]
[ProducesResponseType(typeof(ArticulosDameListaOkArticulo[]), 200)]
[ProducesResponseType(typeof(string), 400)]
[ValidacionDeModelo]
[ProduceCabeceraDeRespuesta(200, typeof(string), "pagina-primera", "Url de la primera  página")]
[ProduceCabeceraDeRespuesta(200, typeof(string), "pagina-anterior", "Url de la página anterior")]
[ProduceCabeceraDeRespuesta(200, typeof(string), "pagina-siguiente", "Url de la página siguiente")]
[ProduceCabeceraDeRespuesta(200, typeof(string), "pagina-ultima", "Url de la última página")]
public IActionResult AccionArticulosDameLista([FromServices] Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDameLista p_casoDeUso,  [Required, FromRoute(Name = "empgrupo_cod")]string p_empgrupo_cod, [Required, FromQuery(Name = "emp_cod")]string p_emp_cod, [FromQuery(Name = "ggclipr_cod")]int? p_ggclipr_cod,  [FromQuery(Name = "filtros")]string p_filtros, [FromQuery(Name = "orden")]string p_orden, [FromQuery(Name = "pagina")]int? p_pagina=1, [ElementosLimitados][FromQuery(Name = "elementos")]int? p_elementos=null, [FromQuery(Name = "formatoImagen")]ArticulosDameListaFormatoImagen p_formatoImagen =ArticulosDameListaFormatoImagen.L)
{
// With [ApiController], ASP.NET Core normally answers an invalid model with 400 before the action
// runs, unless that behaviour is turned off. This check is a second guard so the use case is never
// reached with unbound or failed required values such as empgrupo_cod or emp_cod.
if (!ModelState.IsValid)
{
// The body is the model-state dictionary, so the client sees each failing parameter name with its
// messages rather than a single text.
return BadRequest(ModelState);
}

// The filters and order arrive as plain query strings and are converted here, before the use case
// is called. Any failure inside Crea therefore happens in the action, ahead of any work in the
// helper.
return ArticulosDameLista(
p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, Dalrazo.Filtros.Condicion.Crea(p_filtros), Dalrazo.Filtros.Ordenacion.Crea(p_orden), p_pagina, p_elementos, p_formatoImagen
                                 , p_casoDeUso);
}

/// <summary>
/// Being private, this method is not exposed as an action. It runs the use case, writes the four
/// pagination headers and then the body, so the headers are set before Ok is returned.
/// </summary>
private IActionResult ArticulosDameLista(
string p_empgrupo_cod, string p_emp_cod, int? p_ggclipr_cod, Dalrazo.Filtros.Condicion p_filtros, Dalrazo.Filtros.Ordenacion p_orden, int? p_pagina, int? p_elementos, ArticulosDameListaFormatoImagen p_formatoImagen
                                 , Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDameLista p_casoDeUso)
{
// The argument order must match the use case's Ejecuta signature exactly. The result carries both
// the page of items (Resultado) and the optional page numbers used for the headers below.
var resultado = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_filtros, p_orden, p_pagina, p_elementos, p_formatoImagen);

// Rebuilds the URL of the current request, keeping scheme, host, path and every query parameter
// except pagina (matched ignoring case), then appends pagina with the first page number. For
// example, /articulos/G1?emp_cod=E1&PAGINA=4&elementos=20 with a first page of 1 gives the other
// parameters in their enumerated order followed by pagina=1. Keys and values are URL-encoded one
// by one. A repeated parameter is joined into one comma-separated value. When the use case reports
// no first page, the header is added with a null value instead of a URL.
HttpContext.Response.Headers.Add("pagina-primera", resultado.Pagina_primera == null ? null : HttpContext.Request.Scheme + "://" + HttpContext.Request.Host + HttpContext.Request.Path + "?" + string.Join("&", HttpContext.Request.Query.Where(q=>!q.Key.Equals("pagina", StringComparison.OrdinalIgnoreCase)).Append(new KeyValuePair<string, Microsoft.Extensions.Primitives.StringValues>("pagina",resultado.Pagina_primera.Value.ToString())).Select(q=>System.Web.HttpUtility.UrlEncode(q.Key) + "=" + System.Web.HttpUtility.UrlEncode(q.Value))));
// Same construction as the first-page header, but with Pagina_anterior. For instance, on page 1
// the use case can leave this null and no previous URL is produced. Headers.Add is used, so each
// header name may be added only once per response.
HttpContext.Response.Headers.Add("pagina-anterior", resultado.Pagina_anterior == null ? null : HttpContext.Request.Scheme + "://" + HttpContext.Request.Host + HttpContext.Request.Path + "?" + string.Join("&", HttpContext.Request.Query.Where(q=>!q.Key.Equals("pagina", StringComparison.OrdinalIgnoreCase)).Append(new KeyValuePair<string, Microsoft.Extensions.Primitives.StringValues>("pagina",resultado.Pagina_anterior.Value.ToString())).Select(q=>System.Web.HttpUtility.UrlEncode(q.Key) + "=" + System.Web.HttpUtility.UrlEncode(q.Value))));
// Same construction with Pagina_siguiente: a request with pagina=2 and a next page of 3 yields the
// same URL with pagina=3 at the end. Because pagina is stripped before appending, the link never
// carries two pagina values.
HttpContext.Response.Headers.Add("pagina-siguiente", resultado.Pagina_siguiente == null ? null : HttpContext.Request.Scheme + "://" + HttpContext.Request.Host + HttpContext.Request.Path + "?" + string.Join("&", HttpContext.Request.Query.Where(q=>!q.Key.Equals("pagina", StringComparison.OrdinalIgnoreCase)).Append(new KeyValuePair<string, Microsoft.Extensions.Primitives.StringValues>("pagina",resultado.Pagina_siguiente.Value.ToString())).Select(q=>System.Web.HttpUtility.UrlEncode(q.Key) + "=" + System.Web.HttpUtility.UrlEncode(q.Value))));
// Same construction with Pagina_ultima, letting a client jump straight to the end without
// computing the page count from elementos itself.
HttpContext.Response.Headers.Add("pagina-ultima", resultado.Pagina_ultima == null ? null : HttpContext.Request.Scheme + "://" + HttpContext.Request.Host + HttpContext.Request.Path + "?" + string.Join("&", HttpContext.Request.Query.Where(q=>!q.Key.Equals("pagina", StringComparison.OrdinalIgnoreCase)).Append(new KeyValuePair<string, Microsoft.Extensions.Primitives.StringValues>("pagina",resultado.Pagina_ultima.Value.ToString())).Select(q=>System.Web.HttpUtility.UrlEncode(q.Key) + "=" + System.Web.HttpUtility.UrlEncode(q.Value))));
// Only Resultado goes in the body. Each item is mapped and the sequence is materialised with
// ToArray, so the JSON is always an array, which is empty when the page has no items.
return Ok(resultado.Resultado.Select(v_resultado_Resultado_sub=> v_resultado_Resultado_sub.AModeloDeRespuesta()).ToArray());
}

/// <summary>
/// Búsquedas
/// </summary>
/// <param name="p_casoDeUso">(Servicio) Caso de uso</param>
/// <param name="p_empgrupo_cod">Empresa</param>
/// <param name="p_emp_cod">Empresa del grupo</param>
/// <param name="p_formatoImagen">Formato de las imágenes</param>
/// <param name="p_filtros">Filtros en formato JSON</param>
/// <param name="p_orden">Orden en formato dalrazo</param>
/// <param name="p_pagina">Número de página</param>
/// <param name="p_elementos">Número de elementos por página</param>
/// <returns>Respuesta Http</returns>
[Authorize(Roles = "A,C")]
[Route("/articulos/{empgrupo_cod}/documentosBusquedas", Name = "articulosDocumentosBusquedas")]
[HttpGet]
[Produces("application/json", "text/plain", "application/problem+json")]
[ProducesResponseType(typeof(ArticulosDocumentosBusquedasOkArticulo[]), 200)]
[ProducesResponseType(typeof(string), 400)]
[ValidacionDeModelo]
public IActionResult AccionArticulosDocumentosBusquedas([FromServices] Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDocumentosBusquedas p_casoDeUso,  [Required, FromRoute(Name = "empgrupo_cod")]string p_empgrupo_cod, [Required, FromQuery(Name = "emp_cod")]string p_emp_cod, [FromQuery(Name = "formatoImagen")]ArticulosDocumentosBusquedasFormatoImagen p_formatoImagen,  [FromQuery(Name = "filtros")]string p_filtros, [FromQuery(Name = "orden")]string p_orden, [FromQuery(Name = "pagina")]int? p_pagina=1, [ElementosLimitados][FromQuery(Name = "elementos")]int? p_elementos=null)
{
// The route's literal segment documentosBusquedas takes precedence over the {gaart_cod} parameter,
// so this URL reaches this action and is never read as the sheet of an article with that code.
// formatoImagen has no default value here, unlike the list endpoint.
if (!ModelState.IsValid)
{
// Same 400 response as the other actions, listing each invalid parameter.
return BadRequest(ModelState);
}

// The parameters are reordered on the way to the helper: formatoImagen is passed before the parsed
// filters and order, matching this use case's signature.
return ArticulosDocumentosBusquedas(
p_empgrupo_cod, p_emp_cod, p_formatoImagen, Dalrazo.Filtros.Condicion.Crea(p_filtros), Dalrazo.Filtros.Ordenacion.Crea(p_orden), p_pagina, p_elementos
                                 , p_casoDeUso);
}

/// <summary>
/// Although this endpoint accepts pagina and elementos, its use case returns a plain sequence with
/// no page numbers, so no pagination headers are written.
/// </summary>
private IActionResult ArticulosDocumentosBusquedas(
string p_empgrupo_cod, string p_emp_cod, ArticulosDocumentosBusquedasFormatoImagen p_formatoImagen, Dalrazo.Filtros.Condicion p_filtros, Dalrazo.Filtros.Ordenacion p_orden, int? p_pagina, int? p_elementos
                                 , Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDocumentosBusquedas p_casoDeUso)
{
// pagina defaults to 1 and elementos to null in the public action. Whatever limit a null elementos
// implies is left to the use case.
var resultado = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_formatoImagen, p_filtros, p_orden, p_pagina, p_elementos);

// Every search result is mapped to its response model and returned as a JSON array with status
// 200.
return Ok(resultado.Select(v_resultado_sub=> v_resultado_sub.AModeloDeRespuesta()).ToArray());
}

/// <summary>
/// Obtener la ficha completa de un artículo
/// </summary>
/// <param name="p_casoDeUso">(Servicio) Caso de uso</param>
/// <param name="p_empgrupo_cod">Empresa</param>
/// <param name="p_emp_cod">Empresa del grupo</param>
/// <param name="p_gaart_cod">Código de artículo</param>
/// <param name="p_ggclipr_cod">Grupo de clientes y proveedores de la empresa</param>
/// <returns>Respuesta Http</returns>
[Authorize(Roles = "A,C")]
[Route("/articulos/{empgrupo_cod}/{gaart_cod}", Name = "articulosDameFicha")]
[HttpGet]
[Produces("application/json", "text/plain", "application/problem+json")]
[ProducesResponseType(typeof(ArticulosDameFichaOkArticulo), 200)]
[ProducesResponseType(typeof(string), 400)]
[ProducesResponseType(403)]
[ProducesResponseType(404)]
[ValidacionDeModelo]
public IActionResult AccionArticulosDameFicha([FromServices] Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDameFicha p_casoDeUso,  [Required, FromRoute(Name = "empgrupo_cod")]string p_empgrupo_cod, [Required, FromQuery(Name = "emp_cod")]string p_emp_cod,  [Required, FromRoute(Name = "gaart_cod")]string p_gaart_cod, [FromQuery(Name = "ggclipr_cod")]int? p_ggclipr_cod)
{
// The article code comes from the route and emp_cod from the query string. Both are required, so a
// missing emp_cod stops the request here with a 400.
if (!ModelState.IsValid)
{
return BadRequest(ModelState);
}

// This endpoint takes no filters, order or paging, so the values are passed through unchanged.
return ArticulosDameFicha(
p_empgrupo_cod, p_emp_cod, p_gaart_cod, p_ggclipr_cod
                                 , p_casoDeUso);
}

/// <summary>
/// It handles a single article, so the use case returns one object rather than a sequence.
/// </summary>
private IActionResult ArticulosDameFicha(
string p_empgrupo_cod, string p_emp_cod, string p_gaart_cod, int? p_ggclipr_cod
                                 , Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDameFicha p_casoDeUso)
{
// ggclipr_cod is optional and reaches the use case as null when the query omits it.
var resultado = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_gaart_cod, p_ggclipr_cod);

// A single mapped object is returned, so the body is a JSON object, not an array. The only results
// built in this method are 200. The 403 and 404 declared on the action are not produced here.
return Ok(resultado.AModeloDeRespuesta());
}

/// <summary>
/// Obtener las imagenes de un artículo
/// </summary>
/// <param name="p_casoDeUso">(Servicio) Caso de uso</param>
/// <param name="p_empgrupo_cod">Empresa</param>
/// <param name="p_emp_cod">Empresa del grupo</param>
/// <param name="p_gaart_cod">Código de artículo</param>
/// <param name="p_pagina">Número de página</param>
/// <param name="p_elementos">Número de elementos por página</param>
/// <returns>Respuesta Http</returns>
[Authorize(Roles = "A,C")]
[Route("/articulos/{empgrupo_cod}/{gaart_cod}/imagenes", Name = "articulosDameImagenes")]
[HttpGet]
[Produces("application/json", "text/plain", "application/problem+json")]
[ProducesResponseType(typeof(ArticulosDameImagenesOkImagen[]), 200)]
[ProducesResponseType(typeof(string), 400)]
[ValidacionDeModelo]
public IActionResult AccionArticulosDameImagenes([FromServices] Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDameImagenes p_casoDeUso,  [Required, FromRoute(Name = "empgrupo_cod")]string p_empgrupo_cod, [Required, FromQuery(Name = "emp_cod")]string p_emp_cod,  [Required, FromRoute(Name = "gaart_cod")]string p_gaart_cod, [FromQuery(Name = "pagina")]int? p_pagina=1, [ElementosLimitados][FromQuery(Name = "elementos")]int? p_elementos=null)
{
// As in the other actions, a missing required route or query value ends here with 400, before the
// use case is resolved into work.
if (!ModelState.IsValid)
{
return BadRequest(ModelState);
}

// Images accept paging but no filters or order, so only pagina and elementos follow the article
// code.
return ArticulosDameImagenes(
p_empgrupo_cod, p_emp_cod, p_gaart_cod, p_pagina, p_elementos
                                 , p_casoDeUso);
}

/// <summary>
/// It returns the requested page of one article's images without pagination headers, even though it
/// takes pagina and elementos.
/// </summary>
private IActionResult ArticulosDameImagenes(
string p_empgrupo_cod, string p_emp_cod, string p_gaart_cod, int? p_pagina, int? p_elementos
                                 , Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDameImagenes p_casoDeUso)
{
// pagina is 1 when the client omits it, because of the default value on the public action's
// parameter.
var resultado = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_gaart_cod, p_pagina, p_elementos);

// Each image is mapped and collected into an array, so an article without images yields 200 with
// an empty list.
return Ok(resultado.Select(v_resultado_sub=> v_resultado_sub.AModeloDeRespuesta()).ToArray());
}

/// <summary>
/// Obtener los accesorios de un artículo
/// </summary>
/// <param name="p_casoDeUso">(Servicio) Caso de uso</param>
/// <param name="p_empgrupo_cod">Empresa</param>
/// <param name="p_emp_cod">Empresa del grupo</param>
/// <param name="p_gaart_cod">Código de artículo</param>
/// <param name="p_ggclipr_cod">Grupo de clientes y proveedores de la empresa</param>
/// <param name="p_filtros">Filtros en formato JSON</param>
/// <param name="p_orden">Orden en formato dalrazo</param>
/// <param name="p_pagina">Número de página</param>
/// <param name="p_elementos">Número de elementos por página</param>
/// <returns>Respuesta Http</returns>
[Authorize(Roles = "A,C")]
[Route("/articulos/{empgrupo_cod}/{gaart_cod}/accesorios", Name = "articulosDameAccesorios")]
[HttpGet]
[Produces("application/json", "text/plain", "application/problem+json")]
[ProducesResponseType(typeof(ArticulosDameAccesoriosOkAccesorio[]), 200)]
[ProducesResponseType(typeof(string), 400)]
[ValidacionDeModelo]
public IActionResult AccionArticulosDameAccesorios([FromServices] Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDameAccesorios p_casoDeUso,  [Required, FromRoute(Name = "empgrupo_cod")]string p_empgrupo_cod, [Required, FromQuery(Name = "emp_cod")]string p_emp_cod,  [Required, FromRoute(Name = "gaart_cod")]string p_gaart_cod, [FromQuery(Name = "ggclipr_cod")]int? p_ggclipr_cod,  [FromQuery(Name = "filtros")]string p_filtros, [FromQuery(Name = "orden")]string p_orden, [FromQuery(Name = "pagina")]int? p_pagina=1, [ElementosLimitados][FromQuery(Name = "elementos")]int? p_elementos=null)
{
// Accessories use the same validation gate, so the route's empgrupo_cod and gaart_cod and the
// query's emp_cod must all be present.
if (!ModelState.IsValid)
{
return BadRequest(ModelState);
}

// Filters and order are parsed here with the same Crea calls used by the list endpoint, so both
// endpoints read those strings the same way.
return ArticulosDameAccesorios(
p_empgrupo_cod, p_emp_cod, p_gaart_cod, p_ggclipr_cod, Dalrazo.Filtros.Condicion.Crea(p_filtros), Dalrazo.Filtros.Ordenacion.Crea(p_orden), p_pagina, p_elementos
                                 , p_casoDeUso);
}

/// <summary>
/// Unlike the related-articles helper, this one returns a plain sequence and writes no pagination
/// headers.
/// </summary>
private IActionResult ArticulosDameAccesorios(
string p_empgrupo_cod, string p_emp_cod, string p_gaart_cod, int? p_ggclipr_cod, Dalrazo.Filtros.Condicion p_filtros, Dalrazo.Filtros.Ordenacion p_orden, int? p_pagina, int? p_elementos
                                 , Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDameAccesorios p_casoDeUso)
{
// The client group, filters, order and paging are all forwarded. Which accessories fall on a given
// page is decided inside the use case.
var resultado = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_gaart_cod, p_ggclipr_cod, p_filtros, p_orden, p_pagina, p_elementos);

// The accessories are mapped item by item and returned as a JSON array.
return Ok(resultado.Select(v_resultado_sub=> v_resultado_sub.AModeloDeRespuesta()).ToArray());
}

/// <summary>
/// Obtener los artículos relacionados de un artículo
/// </summary>
/// <param name="p_casoDeUso">(Servicio) Caso de uso</param>
/// <param name="p_empgrupo_cod">Empresa</param>
/// <param name="p_emp_cod">Empresa del grupo</param>
/// <param name="p_gaart_cod">Código de artículo</param>
/// <param name="p_ggclipr_cod">Grupo de clientes y proveedores de la empresa</param>
/// <param name="p_filtros">Filtros en formato JSON</param>
/// <param name="p_orden">Orden en formato dalrazo</param>
/// <param name="p_pagina">Número de página</param>
/// <param name="p_elementos">Número de elementos por página</param>
/// <returns>Respuesta Http</returns>
[Authorize(Roles = "A,C")]
[Route("/articulos/{empgrupo_cod}/{gaart_cod}/relacionados", Name = "articulosDameRelacionados")]
[HttpGet]
[Produces("application/json", "text/plain", "application/problem+json")]
[ProducesResponseType(typeof(ArticulosDameRelacionadosOkRelacionado[]), 200)]
[ProducesResponseType(typeof(string), 400)]
[ValidacionDeModelo]
[ProduceCabeceraDeRespuesta(200, typeof(string), "pagina-primera", "Url de la primera  página")]
[ProduceCabeceraDeRespuesta(200, typeof(string), "pagina-anterior", "Url de la página anterior")]
[ProduceCabeceraDeRespuesta(200, typeof(string), "pagina-siguiente", "Url de la página siguiente")]
[ProduceCabeceraDeRespuesta(200, typeof(string), "pagina-ultima", "Url de la última página")]
public IActionResult AccionArticulosDameRelacionados([FromServices] Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDameRelacionados p_casoDeUso,  [Required, FromRoute(Name = "empgrupo_cod")]string p_empgrupo_cod, [Required, FromQuery(Name = "emp_cod")]string p_emp_cod,  [Required, FromRoute(Name = "gaart_cod")]string p_gaart_cod, [FromQuery(Name = "ggclipr_cod")]int? p_ggclipr_cod,  [FromQuery(Name = "filtros")]string p_filtros, [FromQuery(Name = "orden")]string p_orden, [FromQuery(Name = "pagina")]int? p_pagina=1, [ElementosLimitados][FromQuery(Name = "elementos")]int? p_elementos=null)
{
// Validation failure returns 400 before any filter string is parsed, because Crea is only called
// after this check.
if (!ModelState.IsValid)
{
return BadRequest(ModelState);
}

// This call has the same shape as the accessories call. Only the injected use case type differs,
// and that type decides the result.
return ArticulosDameRelacionados(
p_empgrupo_cod, p_emp_cod, p_gaart_cod, p_ggclipr_cod, Dalrazo.Filtros.Condicion.Crea(p_filtros), Dalrazo.Filtros.Ordenacion.Crea(p_orden), p_pagina, p_elementos
                                 , p_casoDeUso);
}

/// <summary>
/// Mirrors the list helper. The use case result carries the page numbers, so the same four
/// pagination headers are built from the current request's URL.
/// </summary>
private IActionResult ArticulosDameRelacionados(
string p_empgrupo_cod, string p_emp_cod, string p_gaart_cod, int? p_ggclipr_cod, Dalrazo.Filtros.Condicion p_filtros, Dalrazo.Filtros.Ordenacion p_orden, int? p_pagina, int? p_elementos
                                 , Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDameRelacionados p_casoDeUso)
{
// The result exposes Resultado and the four optional page numbers, each read once below.
var resultado = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_gaart_cod, p_ggclipr_cod, p_filtros, p_orden, p_pagina, p_elementos);

// Builds the first-page link exactly as the list endpoint does: drop any pagina parameter whatever
// its case, append pagina with Pagina_primera, and URL-encode each key and value.
HttpContext.Response.Headers.Add("pagina-primera", resultado.Pagina_primera == null ? null : HttpContext.Request.Scheme + "://" + HttpContext.Request.Host + HttpContext.Request.Path + "?" + string.Join("&", HttpContext.Request.Query.Where(q=>!q.Key.Equals("pagina", StringComparison.OrdinalIgnoreCase)).Append(new KeyValuePair<string, Microsoft.Extensions.Primitives.StringValues>("pagina",resultado.Pagina_primera.Value.ToString())).Select(q=>System.Web.HttpUtility.UrlEncode(q.Key) + "=" + System.Web.HttpUtility.UrlEncode(q.Value))));
// This is the previous-page link. A null Pagina_anterior, as on a first page, adds the header with
// a null value instead of a URL.
HttpContext.Response.Headers.Add("pagina-anterior", resultado.Pagina_anterior == null ? null : HttpContext.Request.Scheme + "://" + HttpContext.Request.Host + HttpContext.Request.Path + "?" + string.Join("&", HttpContext.Request.Query.Where(q=>!q.Key.Equals("pagina", StringComparison.OrdinalIgnoreCase)).Append(new KeyValuePair<string, Microsoft.Extensions.Primitives.StringValues>("pagina",resultado.Pagina_anterior.Value.ToString())).Select(q=>System.Web.HttpUtility.UrlEncode(q.Key) + "=" + System.Web.HttpUtility.UrlEncode(q.Value))));
// This is the next-page link. With pagina=5 and Pagina_siguiente 6, the header ends in pagina=6
// and keeps the remaining query parameters.
HttpContext.Response.Headers.Add("pagina-siguiente", resultado.Pagina_siguiente == null ? null : HttpContext.Request.Scheme + "://" + HttpContext.Request.Host + HttpContext.Request.Path + "?" + string.Join("&", HttpContext.Request.Query.Where(q=>!q.Key.Equals("pagina", StringComparison.OrdinalIgnoreCase)).Append(new KeyValuePair<string, Microsoft.Extensions.Primitives.StringValues>("pagina",resultado.Pagina_siguiente.Value.ToString())).Select(q=>System.Web.HttpUtility.UrlEncode(q.Key) + "=" + System.Web.HttpUtility.UrlEncode(q.Value))));
// This is the last-page link, built from Pagina_ultima with the same rules as the three headers
// above.
HttpContext.Response.Headers.Add("pagina-ultima", resultado.Pagina_ultima == null ? null : HttpContext.Request.Scheme + "://" + HttpContext.Request.Host + HttpContext.Request.Path + "?" + string.Join("&", HttpContext.Request.Query.Where(q=>!q.Key.Equals("pagina", StringComparison.OrdinalIgnoreCase)).Append(new KeyValuePair<string, Microsoft.Extensions.Primitives.StringValues>("pagina",resultado.Pagina_ultima.Value.ToString())).Select(q=>System.Web.HttpUtility.UrlEncode(q.Key) + "=" + System.Web.HttpUtility.UrlEncode(q.Value))));
// Only the related items go into the body, mapped and materialised as an array. The paging data
// travels solely in the headers.
return Ok(resultado.Resultado.Select(v_resultado_Resultado_sub=> v_resultado_Resultado_sub.AModeloDeRespuesta()).ToArray());
}

/// <summary>
/// Obtener los artículos pueden utilizarse en conjunto con un artículo
/// </summary>
/// <param name="p_casoDeUso">(Servicio) Caso de uso</param>
/// <param name="p_empgrupo_cod">Empresa</param>
/// <param name="p_emp_cod">Empresa del grupo</param>
/// <param name="p_gaart_cod">Código de artículo</param>
/// <param name="p_ggclipr_cod">Grupo de clientes y proveedores de la empresa</param>
/// <returns>Respuesta Http</returns>
[Authorize(Roles = "A,C")]
[Route("/articulos/{empgrupo_cod}/{gaart_cod}/propuestos", Name = "articulosDamePropuestos")]
[HttpGet]
[Produces("application/json", "text/plain", "application/problem+json")]
[ProducesResponseType(typeof(ArticulosDamePropuestosOkPropuesto[]), 200)]
[ProducesResponseType(typeof(string), 400)]
[ValidacionDeModelo]
public IActionResult AccionArticulosDamePropuestos([FromServices] Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDamePropuestos p_casoDeUso,  [Required, FromRoute(Name = "empgrupo_cod")]string p_empgrupo_cod, [Required, FromQuery(Name = "emp_cod")]string p_emp_cod,  [Required, FromRoute(Name = "gaart_cod")]string p_gaart_cod, [FromQuery(Name = "ggclipr_cod")]int? p_ggclipr_cod)
{
// Proposed articles need the same required values as the sheet endpoint and fail the same way when
// one is missing.
if (!ModelState.IsValid)
{
return BadRequest(ModelState);
}

// No filters, order or paging are accepted, so only identifiers and the optional client group are
// passed on.
return ArticulosDamePropuestos(
p_empgrupo_cod, p_emp_cod, p_gaart_cod, p_ggclipr_cod
                                 , p_casoDeUso);
}

/// <summary>
/// The use case receives just the article, company and optional client group. Its whole result is
/// returned unpaged.
/// </summary>
private IActionResult ArticulosDamePropuestos(
string p_empgrupo_cod, string p_emp_cod, string p_gaart_cod, int? p_ggclipr_cod
                                 , Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDamePropuestos p_casoDeUso)
{
// ggclipr_cod stays null when not supplied, and the use case decides what that means for the
// proposals.
var resultado = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_gaart_cod, p_ggclipr_cod);

// Each proposed article is mapped and sent as a JSON array. When there are no proposals the array
// is empty and the status is still 200.
return Ok(resultado.Select(v_resultado_sub=> v_resultado_sub.AModeloDeRespuesta()).ToArray());
}

}
