using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Primitives;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;
using Dalrazo.Api.Atributos;
using Dalrazo.Filtros;
using Dalrazo.Jsons.Modelos;
using Dalrazo.Mvc.Atributos;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Web;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Clientes;
using Filtros = Dalrazo.Filtros;

/// <summary>
/// Every action pairs a public method, which holds the routing, binding, role and documentation
/// attributes, with a private method that calls the use case and shapes the response. The use cases
/// come from dependency injection per call through [FromServices], so the controller holds no
/// state. Role rules differ per route: a bare [Authorize] needs only an authenticated user. "A"
/// alone guards customer creation and both forecast routes. "C,A" or "A,C" guards the rest.
/// </summary>
[ApiController]
public class ClientesController : ControllerBase
{
    /// <summary>
    /// <para>
    /// 	Devuelve una lista de clientes.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso del que se obtiene la lista de clientes.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_emp_cod">Código de la compañía a la que pertenece el cliente.</param>
    /// <param name="p_filtros">Conjunto de expresiones lógicas siguiendo la notación binaria. Eg.: 'edad>=21-edad<65-género=M'. Operadores: '-' (AND); ',' (OR); '>=' (mayor o igual); '<=' (menor o igual); '<>' (distinto); '>' (mayor); '<' (menor); '=' (igual); '!' (Negación).</param>
    /// <param name="p_orden">Campos del recurso por los que se ordenarán los elementos para presentarlos al usuario. Eg.: '-nombre-apellidos'. Al usarse el operador '-' se ordena de forma descendente. En caso contrario será ascendente.</param>
    /// <param name="p_pagina">Número de página que se desea obtener. Primera página igual a 1.</param>
    /// <param name="p_elementos">Número de elementos por página. Máximo 250 elementos por página.</param>
    [Authorize]
    [Route("/clientes/{empgrupo_cod}", Name = "clientesDameLista")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(statusCode: StatusCodes.Status200OK, type: typeof(ClientesDameListaOkCliente[]))]
    [ProducesResponseType(statusCode: StatusCodes.Status400BadRequest, type: typeof(string))]
    [ValidacionDeModelo]
    [ProduceCabeceraDeRespuesta(statusCode: StatusCodes.Status200OK, type: typeof(string), name: "pagina-primera", description: "Url de la primera  página")]
    [ProduceCabeceraDeRespuesta(statusCode: StatusCodes.Status200OK, type: typeof(string), name: "pagina-anterior", description: "Url de la página anterior")]
    [ProduceCabeceraDeRespuesta(statusCode: StatusCodes.Status200OK, type: typeof(string), name: "pagina-siguiente", description: "Url de la página siguiente")]
    [ProduceCabeceraDeRespuesta(statusCode: StatusCodes.Status200OK, type: typeof(string), name: "pagina-ultima", description: "Url de la última página")]
    public IActionResult AccionClientesDameLista([FromServices] IClientesDameLista p_casoDeUso,
	[FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod, [FromQuery(Name = "emp_cod")][Required] string p_emp_cod, [FromQuery(Name = "filtros")] string? p_filtros, [FromQuery(Name = "orden")] string? p_orden, [FromQuery(Name = "pagina")] int? p_pagina = 1, [FromQuery(Name = "elementos"), ElementosLimitados] int? p_elementos = null)
    {
	// With [ApiController], an invalid model is normally answered with 400 before the action runs.
	// This check keeps the same 400 with the ModelState body if that automatic response is
	// switched off. The filter and order strings are parsed only after validation has passed.
	if (ModelState.IsValid == false) return BadRequest(ModelState);
	// Each paging header is rebuilt from the request's scheme, host, path and query string. Any
	// query key equal to "pagina" in any letter case is dropped, and the new page is appended
	// last, with every key and value URL-encoded. For example, ?emp_cod=01&pagina=3&elementos=50
	// with a next page of 4 becomes ?emp_cod=01&elementos=50&pagina=4. When a page number equals
	// its default, that header gets the default value in place of a URL.
	return ClientesDameLista(p_empgrupo_cod, p_emp_cod, Filtros.Condicion.Crea(p_filtros), Filtros.Ordenacion.Crea(p_orden), p_pagina, p_elementos, p_casoDeUso);
    }
    /// <summary>
    /// <para>
    /// 	Devuelve una lista de clientes.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso del que se obtiene la lista de clientes.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_emp_cod">Código de la compañía a la que pertenece el cliente.</param>
    /// <param name="p_filtros">Conjunto de expresiones lógicas siguiendo la notación binaria. Eg.: 'edad>=21-edad<65-género=M'. Operadores: '-' (AND); ',' (OR); '>=' (mayor o igual); '<=' (menor o igual); '<>' (distinto); '>' (mayor); '<' (menor); '=' (igual); '!' (Negación).</param>
    /// <param name="p_orden">Campos del recurso por los que se ordenarán los elementos para presentarlos al usuario. Eg.: '-nombre-apellidos'. Al usarse el operador '-' se ordena de forma descendente. En caso contrario será ascendente.</param>
    /// <param name="p_pagina">Número de página que se desea obtener. Primera página igual a 1.</param>
    /// <param name="p_elementos">Número de elementos por página. Máximo 250 elementos por página.</param>
    private IActionResult ClientesDameLista(string p_empgrupo_cod, string p_emp_cod, Filtros.Condicion p_filtros, Filtros.Ordenacion p_orden, int? p_pagina, int? p_elementos, IClientesDameLista p_casoDeUso)
    {
	    // The use case gets the filter and order already parsed, plus the raw page and size. A
	    // null size is passed through unchanged, so the use case decides the default page length.
	    // The returned object carries both the rows and the four page numbers used for the headers
	    // below.
	    var resultados = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_filtros, p_orden, p_pagina, p_elementos);
	    ///<summary>
	    ///	<para>
	    ///		Página resultado (PAGINA_PRIMERA)
	    ///	</para>
	    ///	<list type="bullet">
	    ///		<item>
	    ///			<term>Descripción</term>
	    ///			<description>Página más antigua</description>
	    ///		</item>
	    ///	</list>
	    ///</summary>
	    HttpContext.Response.Headers.Add(
		    "pagina-primera",
		    resultados.Pagina_primera != default
		    ? $"{HttpContext.Request.Scheme}://{HttpContext.Request.Host}{HttpContext.Request.Path}?{string.Join("&", HttpContext.Request.Query.Where(q => q.Key.Equals("pagina", StringComparison.OrdinalIgnoreCase) == false).Append(new KeyValuePair<string, StringValues>("pagina", resultados.Pagina_primera.ToString())).Select(q => $"{HttpUtility.UrlEncode(q.Key)}={HttpUtility.UrlEncode(q.Value)}"))}"
		    : default
		);
	    ///<summary>
	    ///	<para>
	    ///		Página resultado (PAGINA_ANTERIOR)
	    ///	</para>
	    ///	<list type="bullet">
	    ///		<item>
	    ///			<term>Descripción</term>
	    ///			<description>Página mas antigua que la actual y mas moderna que la primera</description>
	    ///		</item>
	    ///	</list>
	    ///</summary>
	    HttpContext.Response.Headers.Add(
		    "pagina-anterior",
		    resultados.Pagina_anterior != default
		    ? $"{HttpContext.Request.Scheme}://{HttpContext.Request.Host}{HttpContext.Request.Path}?{string.Join("&", HttpContext.Request.Query.Where(q => q.Key.Equals("pagina", StringComparison.OrdinalIgnoreCase) == false).Append(new KeyValuePair<string, StringValues>("pagina", resultados.Pagina_anterior.ToString())).Select(q => $"{HttpUtility.UrlEncode(q.Key)}={HttpUtility.UrlEncode(q.Value)}"))}"
		    : default
		);
	    ///<summary>
	    ///	<para>
	    ///		Página resultado (PAGINA_SIGUIENTE)
	    ///	</para>
	    ///	<list type="bullet">
	    ///		<item>
	    ///			<term>Descripción</term>
	    ///			<description>Página mas moderna que la actual y mas antigua que la última</description>
	    ///		</item>
	    ///	</list>
	    ///</summary>
	    HttpContext.Response.Headers.Add(
		    "pagina-siguiente",
		    resultados.Pagina_siguiente != default
		    ? $"{HttpContext.Request.Scheme}://{HttpContext.Request.Host}{HttpContext.Request.Path}?{string.Join("&", HttpContext.Request.Query.Where(q => q.Key.Equals("pagina", StringComparison.OrdinalIgnoreCase) == false).Append(new KeyValuePair<string, StringValues>("pagina", resultados.Pagina_siguiente.ToString())).Select(q => $"{HttpUtility.UrlEncode(q.Key)}={HttpUtility.UrlEncode(q.Value)}"))}"
		    : default
		);
	    ///<summary>
	    ///	<para>
	    ///		Página resultado (PAGINA_ULTIMA)
	    ///	</para>
	    ///	<list type="bullet">
	    ///		<item>
	    ///			<term>Descripción</term>
	    ///			<description>Página más moderna</description>
	    ///		</item>
	    ///	</list>
	    ///</summary>
	    HttpContext.Response.Headers.Add(
		    "pagina-ultima",
		    resultados.Pagina_ultima != default
		    ? $"{HttpContext.Request.Scheme}://{HttpContext.Request.Host}{HttpContext.Request.Path}?{string.Join("&", HttpContext.Request.Query.Where(q => q.Key.Equals("pagina", StringComparison.OrdinalIgnoreCase) == false).Append(new KeyValuePair<string, StringValues>("pagina", resultados.Pagina_ultima.ToString())).Select(q => $"{HttpUtility.UrlEncode(q.Key)}={HttpUtility.UrlEncode(q.Value)}"))}"
		    : default
		);
	    // Only the rows are serialized into the body. The page numbers travel in the pagina-*
	    // headers added above, so a client has to read both to page through the list. Each row is
	    // mapped with AModeloDeRespuesta, so the JSON shape is that of the response model, not the
	    // use-case result.
	    return Ok(resultados.Resultado.Select(v_resultado_Resultado_sub => v_resultado_Resultado_sub.AModeloDeRespuesta()).ToArray());
    }
    /// <summary>
    /// <para>
    /// 	Permite crear un cliente.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso que crea el cliente.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_peticion">Datos del cliente a crear.</param>
    [Authorize(Roles = "A")]
    [Route("/clientes/{empgrupo_cod}", Name = "clientesCrea")]
    [HttpPost]
    [Consumes("application/json")]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(statusCode: StatusCodes.Status200OK, type: typeof(ClientesCreaOkCliente))]
    [ProducesResponseType(statusCode: StatusCodes.Status400BadRequest, type: typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionClientesCrea([FromServices] IClientesCrea p_casoDeUso,
	[FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod, [FromQuery(Name = "emp_cod")][Required] string p_emp_cod, [FromBody, Required] ClientesCreaCliente p_peticion)
    {
	if (ModelState.IsValid == false) return BadRequest(ModelState);
	// The customer is created under the group in the route and the company in emp_cod. It is
	// answered with 200 and the mapped customer, not with 201 as addresses and contacts are.
	return ClientesCrea(p_empgrupo_cod, p_emp_cod, p_peticion, p_casoDeUso);
    }
    /// <summary>
    /// <para>
    /// 	Permite crear un cliente.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso que crea el cliente.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_peticion">Datos del cliente a crear.</param>
    private IActionResult ClientesCrea(string p_empgrupo_cod, string p_emp_cod, ClientesCreaCliente p_peticion, IClientesCrea p_casoDeUso)
    {
	    var cliente = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod ,p_peticion);
	    // The body is the mapped customer that the use case returns.
	    return Ok(cliente.AModeloDeRespuesta());
    }
    /// <summary>
    /// <para>
    /// 	Devuelve los datos asociados a un cliente.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso del que se obtienen los datos del cliente.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_ggclipr_cod">Código interno del cliente.</param>
    [Authorize(Roles = "C,A")]
    [Route("/clientes/{empgrupo_cod}/{ggclipr_cod}", Name = "clientesDameFicha")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(statusCode: StatusCodes.Status200OK, type: typeof(ClientesDameFichaOkCliente))]
    [ProducesResponseType(statusCode: StatusCodes.Status400BadRequest, type: typeof(string))]
    [ProducesResponseType(statusCode: StatusCodes.Status403Forbidden)]
    [ProducesResponseType(statusCode: StatusCodes.Status404NotFound)]
    [ValidacionDeModelo]
    public IActionResult AccionClientesDameFicha([FromServices] IClientesDameFicha p_casoDeUso,
	[FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod, [FromQuery(Name = "emp_cod")][Required] string p_emp_cod, [FromRoute(Name = "ggclipr_cod")][Required] int p_ggclipr_cod)
    {
	if (ModelState.IsValid == false) return BadRequest(ModelState);
	// The group and customer code come from the route and emp_cod from the query. All three are
	// required.
	return ClientesDameFicha(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_casoDeUso);
    }
    /// <summary>
    /// <para>
    /// 	Devuelve los datos asociados a un cliente.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso del que se obtienen los datos del cliente.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_ggclipr_cod">Código interno del cliente.</param>
    private IActionResult ClientesDameFicha(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, IClientesDameFicha p_casoDeUso)
    {
	    var cliente = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod);
	    // The body is the mapped customer. Not-found and forbidden cases are left to the use case.
	    return Ok(cliente.AModeloDeRespuesta());
    }
    /// <summary>
    /// <para>
    /// 	Permite aplicar cambios a un cliente.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso que actualiza el cliente.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_ggclipr_cod">Código interno del cliente.</param>
    [Authorize(Roles = "C,A")]
    [Route("/clientes/{empgrupo_cod}/{ggclipr_cod}", Name = "clientesActualiza")]
    [HttpPatch]
    [Consumes("application/json")]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(statusCode: StatusCodes.Status200OK, type: typeof(ClientesActualizaOkCliente))]
    [ProducesResponseType(statusCode: StatusCodes.Status400BadRequest, type: typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionClientesActualiza([FromServices] IClientesActualiza p_casoDeUso,
	[FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod, [FromQuery(Name = "emp_cod")][Required] string p_emp_cod, [FromRoute(Name = "ggclipr_cod")][Required] int p_ggclipr_cod, [FromBody, Required] JsonPatchOperacion[] p_peticion)
    {
	if (ModelState.IsValid == false) return BadRequest(ModelState);
	// The body is an array of patch operations, applied by the use case to the customer identified
	// by group, company and internal code.
	return ClientesActualiza(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_peticion, p_casoDeUso);
    }
    /// <summary>
    /// <para>
    /// 	Permite aplicar cambios a un cliente.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso que actualiza el cliente.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_ggclipr_cod">Código interno del cliente.</param>
    private IActionResult ClientesActualiza(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, JsonPatchOperacion[] p_peticion, IClientesActualiza p_casoDeUso)
    {
	    var cliente = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_peticion);
	    // The body is the customer as it stands after the patch.
	    return Ok(cliente.AModeloDeRespuesta());
    }
    /// <summary>
    /// <para>
    /// 	Devuelve una lista de direcciones del cliente.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso del que se obtiene la lista de direcciones.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_ggclipr_cod">Código interno del cliente.</param>
    /// <param name="p_filtros">Conjunto de expresiones lógicas siguiendo la notación binaria. Eg.: 'edad>=21-edad<65-género=M'. Operadores: '-' (AND); ',' (OR); '>=' (mayor o igual); '<=' (menor o igual); '<>' (distinto); '>' (mayor); '<' (menor); '=' (igual); '!' (Negación).</param>
    /// <param name="p_orden">Campos del recurso por los que se ordenarán los elementos para presentarlos al usuario. Eg.: '-nombre-apellidos'. Al usarse el operador '-' se ordena de forma descendente. En caso contrario será ascendente.</param>
    /// <param name="p_pagina">Número de página que se desea obtener. Primera página igual a 1.</param>
    /// <param name="p_elementos">Número de elementos por página. Máximo 250 elementos por página.</param>
    [Authorize(Roles = "C,A")]
    [Route("/clientes/{empgrupo_cod}/{ggclipr_cod}/direcciones", Name = "direccionesClienteDameLista")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(statusCode: StatusCodes.Status200OK, type: typeof(DireccionesClienteDameListaOkDireccion[]))]
    [ProducesResponseType(statusCode: StatusCodes.Status400BadRequest, type: typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionDireccionesClienteDameLista([FromServices] IDireccionesClienteDameLista p_casoDeUso,
	[FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod, [FromRoute(Name = "ggclipr_cod")][Required] int p_ggclipr_cod, [FromQuery(Name = "filtros")] string? p_filtros, [FromQuery(Name = "orden")] string? p_orden, [FromQuery(Name = "pagina")] int? p_pagina = 1, [FromQuery(Name = "elementos"), ElementosLimitados] int? p_elementos = null)
    {
	if (ModelState.IsValid == false) return BadRequest(ModelState);
	// Unlike the customer list, this list adds no paging headers, even though it takes page and
	// size. The caller gets only the rows for the requested page. Also unlike the customer list,
	// no emp_cod is bound, so the use case receives only the group and customer codes.
	return DireccionesClienteDameLista(p_empgrupo_cod, p_ggclipr_cod, Filtros.Condicion.Crea(p_filtros), Filtros.Ordenacion.Crea(p_orden), p_pagina, p_elementos, p_casoDeUso);
    }
    /// <summary>
    /// <para>
    /// 	Devuelve una lista de direcciones del cliente.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso del que se obtiene la lista de direcciones.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_ggclipr_cod">Código interno del cliente.</param>
    /// <param name="p_filtros">Conjunto de expresiones lógicas siguiendo la notación binaria. Eg.: 'edad>=21-edad<65-género=M'. Operadores: '-' (AND); ',' (OR); '>=' (mayor o igual); '<=' (menor o igual); '<>' (distinto); '>' (mayor); '<' (menor); '=' (igual); '!' (Negación).</param>
    /// <param name="p_orden">Campos del recurso por los que se ordenarán los elementos para presentarlos al usuario. Eg.: '-nombre-apellidos'. Al usarse el operador '-' se ordena de forma descendente. En caso contrario será ascendente.</param>
    /// <param name="p_pagina">Número de página que se desea obtener. Primera página igual a 1.</param>
    /// <param name="p_elementos">Número de elementos por página. Máximo 250 elementos por página.</param>
    private IActionResult DireccionesClienteDameLista(string p_empgrupo_cod, int p_ggclipr_cod, Filtros.Condicion p_filtros, Filtros.Ordenacion p_orden, int? p_pagina, int? p_elementos, IDireccionesClienteDameLista p_casoDeUso)
    {
	    var resultados = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_ggclipr_cod, p_filtros, p_orden, p_pagina, p_elementos);
	    // Each address is mapped to the response model before serialization.
	    return Ok(resultados.Select(v_resultado_sub => v_resultado_sub.AModeloDeRespuesta()).ToArray());
    }
    /// <summary>
    /// <para>
    /// 	Devuelve una dirección del cliente.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso del que se obtiene la dirección.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_ggclipr_cod">Código interno del cliente.</param>
    [Authorize(Roles = "C,A")]
    [Route("/clientes/{empgrupo_cod}/{ggclipr_cod}/direcciones/{tipo}", Name = "direccionesClienteDameFicha")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(statusCode: StatusCodes.Status200OK, type: typeof(DireccionesClienteDameFichaOkDireccion))]
    [ProducesResponseType(statusCode: StatusCodes.Status400BadRequest, type: typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionDireccionesClienteDameFicha([FromServices] IDireccionesClienteDameFicha p_casoDeUso,
	[FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod, [FromRoute(Name = "ggclipr_cod")][Required] int p_ggclipr_cod, [FromRoute(Name = "tipo")][Required] DireccionesClienteDameFichaTipo p_tipo)
    {
	if (ModelState.IsValid == false) return BadRequest(ModelState);
	// tipo binds to an enum from the route. An unknown value makes ModelState invalid and returns
	// 400.
	return DireccionesClienteDameFicha(p_empgrupo_cod, p_ggclipr_cod, p_tipo, p_casoDeUso);
    }
    /// <summary>
    /// <para>
    /// 	Devuelve una dirección del cliente.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso del que se obtiene la dirección.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_ggclipr_cod">Código interno del cliente.</param>
    private IActionResult DireccionesClienteDameFicha(string p_empgrupo_cod, int p_ggclipr_cod, DireccionesClienteDameFichaTipo p_tipo, IDireccionesClienteDameFicha p_casoDeUso)
    {
	    var direccion = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_ggclipr_cod, p_tipo);
	    // The body is the single address of the requested tipo.
	    return Ok(direccion.AModeloDeRespuesta());
    }
    /// <summary>
    /// <para>
    /// 	Permite crear una dirección del cliente.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso que crea la dirección.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_ggclipr_cod">Código interno del cliente.</param>
    /// <param name="p_emp_cod">Código de la compañía a la que pertenece el cliente.</param>
    /// <param name="p_peticion">Datos de la dirección a crear.</param>
    [Authorize(Roles = "C,A")]
    [Route("/clientes/{empgrupo_cod}/{ggclipr_cod}/direcciones/{tipo}", Name = "direccionesClienteCrea")]
    [HttpPost]
    [Consumes("application/json")]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(statusCode: StatusCodes.Status201Created, type: typeof(DireccionesClienteCreaCreadoDireccion))]
    [ProducesResponseType(statusCode: StatusCodes.Status400BadRequest, type: typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionDireccionesClienteCrea([FromServices] IDireccionesClienteCrea p_casoDeUso,
	[FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod, [FromRoute(Name = "ggclipr_cod")][Required] int p_ggclipr_cod, [FromQuery(Name = "emp_cod")][Required] string p_emp_cod, [FromRoute(Name = "tipo")][Required] DireccionesClienteCreaTipo p_tipo, [FromBody, Required] DireccionesClienteCreaDireccion p_peticion)
    {
	if (ModelState.IsValid == false) return BadRequest(ModelState);
	// The group and customer code come from the route and emp_cod from the query. The use case
	// receives them in that order, before tipo and the body.
	return DireccionesClienteCrea(p_empgrupo_cod, p_ggclipr_cod, p_emp_cod, p_tipo, p_peticion, p_casoDeUso);
    }
    /// <summary>
    /// <para>
    /// 	Permite crear una dirección del cliente.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso que crea la dirección.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_ggclipr_cod">Código interno del cliente.</param>
    /// <param name="p_emp_cod">Código de la compañía a la que pertenece el cliente.</param>
    /// <param name="p_peticion">Datos de la dirección a crear.</param>
    private IActionResult DireccionesClienteCrea(string p_empgrupo_cod, int p_ggclipr_cod, string p_emp_cod, DireccionesClienteCreaTipo p_tipo, DireccionesClienteCreaDireccion p_peticion, IDireccionesClienteCrea p_casoDeUso)
    {
	    var direccion = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_ggclipr_cod, p_emp_cod , p_tipo , p_peticion );
	    // CreatedAtAction is given no action name, so it resolves against the current action and
	    // route values. The body is the created address mapped through AModeloDeRespuesta.
	    return CreatedAtAction(default, direccion.AModeloDeRespuesta());
    }
    /// <summary>
    /// <para>
    /// 	Permite borrar una dirección.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_ggclipr_cod">Código interno del cliente.</param>
    /// <param name="p_emp_cod">Código de la compañía a la que pertenece el cliente.</param>
    [Authorize(Roles = "C,A")]
    [Route("/clientes/{empgrupo_cod}/{ggclipr_cod}/direcciones/{tipo}", Name = "direccionesClienteBorra")]
    [HttpDelete]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(statusCode: StatusCodes.Status204NoContent)]
    [ProducesResponseType(statusCode: StatusCodes.Status400BadRequest, type: typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionDireccionesClienteBorra([FromServices] IDireccionesClienteBorra p_casoDeUso,
	[FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod, [FromRoute(Name = "ggclipr_cod")][Required] int p_ggclipr_cod, [FromQuery(Name = "emp_cod")][Required] string p_emp_cod, [FromRoute(Name = "tipo")][Required] DireccionesClienteBorraTipo p_tipo)
    {
	if (ModelState.IsValid == false) return BadRequest(ModelState);
	// Deleting an address needs emp_cod as well as the route values.
	return DireccionesClienteBorra(p_empgrupo_cod, p_ggclipr_cod, p_emp_cod, p_tipo, p_casoDeUso);
    }
    /// <summary>
    /// <para>
    /// 	Permite borrar una dirección.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_ggclipr_cod">Código interno del cliente.</param>
    /// <param name="p_emp_cod">Código de la compañía a la que pertenece el cliente.</param>
    private IActionResult DireccionesClienteBorra(string p_empgrupo_cod, int p_ggclipr_cod, string p_emp_cod, DireccionesClienteBorraTipo p_tipo, IDireccionesClienteBorra p_casoDeUso)
    {
	    // The use case returns nothing here, so success is always answered with 204 and an empty
	    // body. Any failure has to surface from the use case itself.
	    p_casoDeUso.Ejecuta(p_empgrupo_cod, p_ggclipr_cod, p_emp_cod , p_tipo );
	    return NoContent();
    }
    /// <summary>
    /// <para>
    /// 	Permite aplicar cambios a una dirección.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso que actualiza la dirección.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_ggclipr_cod">Código interno del cliente.</param>
    /// <param name="p_emp_cod">Código de la compañía a la que pertenece el cliente.</param>
    [Authorize(Roles = "C,A")]
    [Route("/clientes/{empgrupo_cod}/{ggclipr_cod}/direcciones/{tipo}", Name = "direccionesClienteActualiza")]
    [HttpPatch]
    [Consumes("application/json")]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(statusCode: StatusCodes.Status200OK, type: typeof(DireccionesClienteActualizaOkDireccion))]
    [ProducesResponseType(statusCode: StatusCodes.Status400BadRequest, type: typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionDireccionesClienteActualiza([FromServices] IDireccionesClienteActualiza p_casoDeUso,
	[FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod, [FromRoute(Name = "ggclipr_cod")][Required] int p_ggclipr_cod, [FromQuery(Name = "emp_cod")][Required] string p_emp_cod, [FromRoute(Name = "tipo")][Required] DireccionesClienteActualizaTipo p_tipo, [FromBody, Required] JsonPatchOperacion[] p_peticion)
    {
	if (ModelState.IsValid == false) return BadRequest(ModelState);
	// The address is identified by customer and tipo. Here emp_cod is also required, though
	// reading a single address does not bind it.
	return DireccionesClienteActualiza(p_empgrupo_cod, p_ggclipr_cod, p_emp_cod, p_tipo, p_peticion, p_casoDeUso);
    }
    /// <summary>
    /// <para>
    /// 	Permite aplicar cambios a una dirección.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso que actualiza la dirección.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_ggclipr_cod">Código interno del cliente.</param>
    /// <param name="p_emp_cod">Código de la compañía a la que pertenece el cliente.</param>
    private IActionResult DireccionesClienteActualiza(string p_empgrupo_cod, int p_ggclipr_cod, string p_emp_cod, DireccionesClienteActualizaTipo p_tipo, JsonPatchOperacion[] p_peticion, IDireccionesClienteActualiza p_casoDeUso)
    {
	    var direccion = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_ggclipr_cod, p_emp_cod, p_tipo, p_peticion);
	    // The body is the address as it stands after the patch.
	    return Ok(direccion.AModeloDeRespuesta());
    }
    /// <summary>
    /// <para>
    /// 	Devuelve una lista de contactos del cliente.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso del que se obtiene la lista de contactos.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_ggclipr_cod">Código interno del cliente.</param>
    /// <param name="p_filtros">Conjunto de expresiones lógicas siguiendo la notación binaria. Eg.: 'edad>=21-edad<65-género=M'. Operadores: '-' (AND); ',' (OR); '>=' (mayor o igual); '<=' (menor o igual); '<>' (distinto); '>' (mayor); '<' (menor); '=' (igual); '!' (Negación).</param>
    /// <param name="p_orden">Campos del recurso por los que se ordenarán los elementos para presentarlos al usuario. Eg.: '-nombre-apellidos'. Al usarse el operador '-' se ordena de forma descendente. En caso contrario será ascendente.</param>
    /// <param name="p_pagina">Número de página que se desea obtener. Primera página igual a 1.</param>
    /// <param name="p_elementos">Número de elementos por página. Máximo 250 elementos por página.</param>
    [Authorize]
    [Route("/clientes/{empgrupo_cod}/{ggclipr_cod}/contactos", Name = "contactosClienteDameLista")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(statusCode: StatusCodes.Status200OK, type: typeof(ContactosClienteDameListaOkContacto[]))]
    [ProducesResponseType(statusCode: StatusCodes.Status400BadRequest, type: typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionContactosClienteDameLista([FromServices] IContactosClienteDameLista p_casoDeUso,
	[FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod, [FromRoute(Name = "ggclipr_cod")][Required] int p_ggclipr_cod, [FromQuery(Name = "filtros")] string? p_filtros, [FromQuery(Name = "orden")] string? p_orden, [FromQuery(Name = "pagina")] int? p_pagina = 1, [FromQuery(Name = "elementos"), ElementosLimitados] int? p_elementos = null)
    {
	if (ModelState.IsValid == false) return BadRequest(ModelState);
	// This list takes page and size but adds no paging headers, so only the rows of the requested
	// page are returned. It is also open to any authenticated user, while the single-contact
	// routes need role C or A.
	return ContactosClienteDameLista(p_empgrupo_cod, p_ggclipr_cod, Filtros.Condicion.Crea(p_filtros), Filtros.Ordenacion.Crea(p_orden), p_pagina, p_elementos, p_casoDeUso);
    }
    /// <summary>
    /// <para>
    /// 	Devuelve una lista de contactos del cliente.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso del que se obtiene la lista de contactos.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_ggclipr_cod">Código interno del cliente.</param>
    /// <param name="p_filtros">Conjunto de expresiones lógicas siguiendo la notación binaria. Eg.: 'edad>=21-edad<65-género=M'. Operadores: '-' (AND); ',' (OR); '>=' (mayor o igual); '<=' (menor o igual); '<>' (distinto); '>' (mayor); '<' (menor); '=' (igual); '!' (Negación).</param>
    /// <param name="p_orden">Campos del recurso por los que se ordenarán los elementos para presentarlos al usuario. Eg.: '-nombre-apellidos'. Al usarse el operador '-' se ordena de forma descendente. En caso contrario será ascendente.</param>
    /// <param name="p_pagina">Número de página que se desea obtener. Primera página igual a 1.</param>
    /// <param name="p_elementos">Número de elementos por página. Máximo 250 elementos por página.</param>
    private IActionResult ContactosClienteDameLista(string p_empgrupo_cod, int p_ggclipr_cod, Filtros.Condicion p_filtros, Filtros.Ordenacion p_orden, int? p_pagina, int? p_elementos, IContactosClienteDameLista p_casoDeUso)
    {
	    var contacto = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_ggclipr_cod, p_filtros, p_orden, p_pagina, p_elementos);
	    // Each contact is mapped to the response model before serialization.
	    return Ok(contacto.Select(v_resultado_sub => v_resultado_sub.AModeloDeRespuesta()).ToArray());
    }
    /// <summary>
    /// <para>
    /// 	Permite crear un contacto.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso que crea el contacto.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_ggclipr_cod">Código interno del cliente.</param>
    /// <param name="p_peticion">Datos del contacto a crear.</param>
    [Authorize(Roles = "C,A")]
    [Route("/clientes/{empgrupo_cod}/{ggclipr_cod}/contactos", Name = "contactosClienteCrea")]
    [HttpPost]
    [Consumes("application/json")]
    [Produces("application/json", "application/problem+json")]
    [ProducesResponseType(statusCode: StatusCodes.Status201Created, type: typeof(ContactosClienteCreaCreadoContacto))]
    [ValidacionDeModelo]
    public IActionResult AccionContactosClienteCrea([FromServices] IContactosClienteCrea p_casoDeUso,
	[FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod, [FromRoute(Name = "ggclipr_cod")][Required] int p_ggclipr_cod, [FromBody, Required] ContactosClienteCreaContacto p_peticion)
    {
	if (ModelState.IsValid == false) return BadRequest(ModelState);
	// No emp_cod is bound here, so the contact is created only under the group and customer.
	return ContactosClienteCrea(p_empgrupo_cod, p_ggclipr_cod, p_peticion, p_casoDeUso);
    }
    /// <summary>
    /// <para>
    /// 	Permite crear un contacto.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso que crea el contacto.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_ggclipr_cod">Código interno del cliente.</param>
    /// <param name="p_peticion">Datos del contacto a crear.</param>
    private IActionResult ContactosClienteCrea(string p_empgrupo_cod, int p_ggclipr_cod, ContactosClienteCreaContacto p_peticion, IContactosClienteCrea p_casoDeUso)
    {
	    var contacto = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_ggclipr_cod , p_peticion );
	    // CreatedAtAction is given no action name, so it resolves against the current action and
	    // route values. The body is the created contact mapped through AModeloDeRespuesta.
	    return CreatedAtAction(default, contacto.AModeloDeRespuesta());
    }
    /// <summary>
    /// <para>
    /// 	Devuelve los datos de un contacto del cliente.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso del que se obtienen los datos del contacto.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_ggclipr_cod">Código interno del cliente.</param>
    [Authorize(Roles = "C,A")]
    [Route("/clientes/{empgrupo_cod}/{ggclipr_cod}/contactos/{contactip_cod}/{nombre}", Name = "contactosClienteDameFicha")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(statusCode: StatusCodes.Status200OK, type: typeof(ContactosClienteDameFichaOkContacto))]
    [ProducesResponseType(statusCode: StatusCodes.Status400BadRequest, type: typeof(string))]
    [ProducesResponseType(statusCode: StatusCodes.Status404NotFound, type: typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionContactosClienteDameFicha([FromServices] IContactosClienteDameFicha p_casoDeUso,
	[FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod, [FromRoute(Name = "ggclipr_cod")][Required] int p_ggclipr_cod, [FromRoute(Name = "contactip_cod")][Required] string p_contactip_cod, [FromRoute(Name = "nombre")][Required]string p_nombre)
    {
	if (ModelState.IsValid == false) return BadRequest(ModelState);
	// Both contactip_cod and nombre are required route segments, so a contact without a nombre
	// cannot be addressed by this route.
	return ContactosClienteDameFicha(p_empgrupo_cod, p_ggclipr_cod, p_contactip_cod, p_nombre, p_casoDeUso);
    }
    /// <summary>
    /// <para>
    /// 	Devuelve los datos de un contacto del cliente.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso del que se obtienen los datos del contacto.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_ggclipr_cod">Código interno del cliente.</param>
    private IActionResult ContactosClienteDameFicha(string p_empgrupo_cod, int p_ggclipr_cod, string p_contactip_cod, string p_nombre, IContactosClienteDameFicha p_casoDeUso)
    {
	    var contacto = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_ggclipr_cod, p_contactip_cod, p_nombre );
	    // The body is the single contact.
	    return Ok(contacto.AModeloDeRespuesta());
    }
    /// <summary>
    /// <para>
    /// 	Permite borrar un contacto.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_ggclipr_cod">Código interno del cliente.</param>
    [Authorize(Roles = "C,A")]
    [Route("/clientes/{empgrupo_cod}/{ggclipr_cod}/contactos/{contactip_cod}/{nombre}", Name = "contactosClienteBorra")]
    [HttpDelete]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(statusCode: StatusCodes.Status204NoContent)]
    [ProducesResponseType(statusCode: StatusCodes.Status400BadRequest, type: typeof(string))]
    [ProducesResponseType(statusCode: StatusCodes.Status404NotFound, type: typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionContactosClienteBorra([FromServices] IContactosClienteBorra p_casoDeUso,
	[FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod, [FromRoute(Name = "ggclipr_cod")][Required] int p_ggclipr_cod, [FromRoute(Name = "contactip_cod")][Required] string p_contactip_cod, [FromRoute(Name = "nombre")][Required] string p_nombre)
    {
	if (ModelState.IsValid == false) return BadRequest(ModelState);
	// The contact to delete is identified by the same four values as the read route.
	return ContactosClienteBorra(p_empgrupo_cod, p_ggclipr_cod, p_contactip_cod, p_nombre, p_casoDeUso);
    }
    /// <summary>
    /// <para>
    /// 	Permite borrar un contacto.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_ggclipr_cod">Código interno del cliente.</param>
    private IActionResult ContactosClienteBorra(string p_empgrupo_cod, int p_ggclipr_cod, string p_contactip_cod, string p_nombre, IContactosClienteBorra p_casoDeUso)
    {
	    // The use case returns nothing here, so success is always answered with 204. The contact
	    // is identified by the pair of contactip_cod and nombre taken from the route.
	    p_casoDeUso.Ejecuta(p_empgrupo_cod, p_ggclipr_cod, p_contactip_cod, p_nombre );
	    return NoContent();
    }
    /// <summary>
    /// <para>
    /// 	Permite aplicar cambios a un contacto.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso que actualiza el contacto.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_ggclipr_cod">Código interno del cliente.</param>
    [Authorize(Roles = "C,A")]
    [Route("/clientes/{empgrupo_cod}/{ggclipr_cod}/contactos/{contactip_cod}/{nombre}", Name = "contactosClienteActualiza")]
    [HttpPatch]
    [Consumes("application/json")]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(statusCode: StatusCodes.Status200OK, type: typeof(ContactosClienteActualizaOkContacto))]
    [ProducesResponseType(statusCode: StatusCodes.Status400BadRequest, type: typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionContactosClienteActualiza([FromServices] IContactosClienteActualiza p_casoDeUso,
	[FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod, [FromRoute(Name = "ggclipr_cod")][Required] int p_ggclipr_cod, [FromRoute(Name = "contactip_cod")][Required] string p_contactip_cod, [FromRoute(Name = "nombre")][Required]string p_nombre, [FromBody, Required] JsonPatchOperacion[] p_peticion)
    {
	if (ModelState.IsValid == false) return BadRequest(ModelState);
	// The contact is identified by contactip_cod together with nombre, so changing either of them
	// moves the route.
	return ContactosClienteActualiza(p_empgrupo_cod, p_ggclipr_cod, p_contactip_cod, p_nombre, p_peticion, p_casoDeUso);
    }
    /// <summary>
    /// <para>
    /// 	Permite aplicar cambios a un contacto.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso que actualiza el contacto.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_ggclipr_cod">Código interno del cliente.</param>
    private IActionResult ContactosClienteActualiza(string p_empgrupo_cod, int p_ggclipr_cod, string p_contactip_cod, string p_nombre, JsonPatchOperacion[] p_peticion, IContactosClienteActualiza p_casoDeUso)
    {
	    var contacto = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_ggclipr_cod, p_contactip_cod, p_nombre, p_peticion);
	    // The body is the contact as it stands after the patch.
	    return Ok(contacto.AModeloDeRespuesta());
    }
    /// <summary>
    /// <para>
    /// 	Devuelve una lista de observaciones de un cliente.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso del que se obtiene la lista de observaciones.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_emp_cod">Código de la compañía a la que pertenece el cliente.</param>
    /// <param name="p_ggclipr_cod">Código interno del cliente.</param>
    /// <param name="p_filtros">Conjunto de expresiones lógicas siguiendo la notación binaria. Eg.: 'edad>=21-edad<65-género=M'. Operadores: '-' (AND); ',' (OR); '>=' (mayor o igual); '<=' (menor o igual); '<>' (distinto); '>' (mayor); '<' (menor); '=' (igual); '!' (Negación).</param>
    /// <param name="p_orden">Campos del recurso por los que se ordenarán los elementos para presentarlos al usuario. Eg.: '-nombre-apellidos'. Al usarse el operador '-' se ordena de forma descendente. En caso contrario será ascendente.</param>
    /// <param name="p_pagina">Número de página que se desea obtener. Primera página igual a 1.</param>
    /// <param name="p_elementos">Número de elementos por página. Máximo 250 elementos por página.</param>
    [Authorize]
    [Route("/clientes/{empgrupo_cod}/{ggclipr_cod}/observaciones", Name = "observacionesClienteDameLista")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(statusCode: StatusCodes.Status200OK, type: typeof(ObservacionesClienteDameListaOkObservacion[]))]
    [ProducesResponseType(statusCode: StatusCodes.Status400BadRequest, type: typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionObservacionesClienteDameLista([FromServices] IObservacionesClienteDameLista p_casoDeUso,
	[FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod, [FromQuery(Name = "emp_cod")][Required] string p_emp_cod, [FromRoute(Name = "ggclipr_cod")][Required] int p_ggclipr_cod, [FromQuery(Name = "filtros")] string? p_filtros, [FromQuery(Name = "orden")] string? p_orden, [FromQuery(Name = "pagina")] int? p_pagina = 1, [FromQuery(Name = "elementos"), ElementosLimitados] int? p_elementos = null)
    {
	if (ModelState.IsValid == false) return BadRequest(ModelState);
	// This is the only nested list that also binds emp_cod. Like the address and contact lists, it
	// returns only the rows and adds no paging headers. It is open to any authenticated user,
	// while updating a note needs role C or A.
	return ObservacionesClienteDameLista(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, Filtros.Condicion.Crea(p_filtros), Filtros.Ordenacion.Crea(p_orden), p_pagina, p_elementos, p_casoDeUso);
    }
    /// <summary>
    /// <para>
    /// 	Devuelve una lista de observaciones de un cliente.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso del que se obtiene la lista de observaciones.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_emp_cod">Código de la compañía a la que pertenece el cliente.</param>
    /// <param name="p_ggclipr_cod">Código interno del cliente.</param>
    /// <param name="p_filtros">Conjunto de expresiones lógicas siguiendo la notación binaria. Eg.: 'edad>=21-edad<65-género=M'. Operadores: '-' (AND); ',' (OR); '>=' (mayor o igual); '<=' (menor o igual); '<>' (distinto); '>' (mayor); '<' (menor); '=' (igual); '!' (Negación).</param>
    /// <param name="p_orden">Campos del recurso por los que se ordenarán los elementos para presentarlos al usuario. Eg.: '-nombre-apellidos'. Al usarse el operador '-' se ordena de forma descendente. En caso contrario será ascendente.</param>
    /// <param name="p_pagina">Número de página que se desea obtener. Primera página igual a 1.</param>
    /// <param name="p_elementos">Número de elementos por página. Máximo 250 elementos por página.</param>
    private IActionResult ObservacionesClienteDameLista(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, Filtros.Condicion p_filtros, Filtros.Ordenacion p_orden, int? p_pagina, int? p_elementos, IObservacionesClienteDameLista p_casoDeUso)
    {
	    var observacion = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_filtros, p_orden, p_pagina, p_elementos);
	    // Each note is mapped to the response model before serialization.
	    return Ok(observacion.Select(v_resultado_sub => v_resultado_sub.AModeloDeRespuesta()).ToArray());
    }
    /// <summary>
    /// <para>
    /// 	Permite aplicar cambios a una observación.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso que actualiza la observación.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_emp_cod">Código de la compañía a la que pertenece el cliente.</param>
    /// <param name="p_ggclipr_cod">Código interno del cliente.</param>
    [Authorize(Roles = "C,A")]
    [Route("/clientes/{empgrupo_cod}/{ggclipr_cod}/observaciones/{ggobstip_cod}", Name = "observacionesClienteActualiza")]
    [HttpPatch]
    [Consumes("application/json")]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(statusCode: StatusCodes.Status200OK, type: typeof(ObservacionesClienteActualizaOkObservacion))]
    [ProducesResponseType(statusCode: StatusCodes.Status400BadRequest, type: typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionObservacionesClienteActualiza([FromServices] IObservacionesClienteActualiza p_casoDeUso,
	[FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod, [FromQuery(Name = "emp_cod")][Required] string p_emp_cod, [FromRoute(Name = "ggclipr_cod")][Required] int p_ggclipr_cod, [FromRoute(Name = "ggobstip_cod")][Required] string p_ggobstip_cod, [FromBody, Required] JsonPatchOperacion[] p_peticion)
    {
	if (ModelState.IsValid == false) return BadRequest(ModelState);
	// The note is identified by the customer plus ggobstip_cod from the route. The body holds the
	// patch operations.
	return ObservacionesClienteActualiza(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_ggobstip_cod, p_peticion, p_casoDeUso);
    }
    /// <summary>
    /// <para>
    /// 	Permite aplicar cambios a una observación.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso que actualiza la observación.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_emp_cod">Código de la compañía a la que pertenece el cliente.</param>
    /// <param name="p_ggclipr_cod">Código interno del cliente.</param>
    private IActionResult ObservacionesClienteActualiza(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, string p_ggobstip_cod, JsonPatchOperacion[] p_peticion, IObservacionesClienteActualiza p_casoDeUso)
    {
	    var observacion = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_ggobstip_cod, p_peticion);
	    // The body is the note as it stands after the patch.
	    return Ok(observacion.AModeloDeRespuesta());
    }
    /// <summary>
    /// <para>
    /// 	Devuelve el valor del indicador solicitado.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso del que se obienen los resultados de los indicadores.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_emp_cod">Código de la compañía a la que pertenece el cliente.</param>
    /// <param name="p_ggclipr_cod">Código interno del cliente.</param>
    [Authorize]
    [Route("/clientes/{empgrupo_cod}/{ggclipr_cod}/indicadores/{indicador}", Name = "indicadoresClienteDameValor")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(statusCode: StatusCodes.Status200OK, type: typeof(object))]
    [ProducesResponseType(statusCode: StatusCodes.Status400BadRequest, type: typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionIndicadoresClienteDameValor([FromServices] IIndicadoresClienteDameValor p_casoDeUso,
	[FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod, [FromQuery(Name = "emp_cod")][Required] string p_emp_cod, [FromRoute(Name = "ggclipr_cod")][Required] int p_ggclipr_cod, [FromRoute(Name = "indicador")][Required] IndicadoresClienteDameValorIndicador p_indicador)
    {
	if (ModelState.IsValid == false) return BadRequest(ModelState);
	// tipo-like route values such as the indicator bind to an enum. A name the enum does not
	// define fails model binding and is answered with 400 before the use case runs.
	return IndicadoresClienteDameValor(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_indicador, p_casoDeUso);
    }
    /// <summary>
    /// <para>
    /// 	Devuelve el valor del indicador solicitado.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso del que se obienen los resultados de los indicadores.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_emp_cod">Código de la compañía a la que pertenece el cliente.</param>
    /// <param name="p_ggclipr_cod">Código interno del cliente.</param>
    private IActionResult IndicadoresClienteDameValor(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, IndicadoresClienteDameValorIndicador p_indicador, IIndicadoresClienteDameValor p_casoDeUso)
    {
	    var indicador = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_indicador);
	    // The indicator value is returned as it comes from the use case, with no response-model
	    // mapping. This is why the 200 response is declared as object: its shape depends on the
	    // indicator requested.
	    return Ok(indicador);
    }
    /// <summary>
    /// <para>
    /// 	Devuelve la lista de artículos facturados a un cliente.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso que devuelve la lista de artículos facturados a un cliente.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_emp_cod">Código de la compañía a la que pertenece el cliente.</param>
    /// <param name="p_ggclipr_cod">Código interno del cliente.</param>
    /// <param name="p_f_consumo_des">Fecha desde en que se ha facturado el artículo.</param>
    /// <param name="p_f_consumo_has">Fecha hasta en que se ha facturado el artículo.</param>
    /// <param name="p_filtros">Conjunto de expresiones lógicas siguiendo la notación binaria. Eg.: 'edad>=21-edad<65-género=M'. Operadores: '-' (AND); ',' (OR); '>=' (mayor o igual); '<=' (menor o igual); '<>' (distinto); '>' (mayor); '<' (menor); '=' (igual); '!' (Negación).</param>
    /// <param name="p_orden">Campos del recurso por los que se ordenarán los elementos para presentarlos al usuario. Eg.: '-nombre-apellidos'. Al usarse el operador '-' se ordena de forma descendente. En caso contrario será ascendente.</param>
    /// <param name="p_pagina">Número de página que se desea obtener. Primera página igual a 1.</param>
    /// <param name="p_elementos">Número de elementos por página. Máximo 250 elementos por página.</param>
    [Authorize(Roles = "A,C")]
    [Route("/clientes/{empgrupo_cod}/{ggclipr_cod}/consumos", Name = "consumosDameLista")]
    [HttpGet]
    [Produces("application/json", "application/problem+json")]
    [ProducesResponseType(statusCode: StatusCodes.Status200OK, type: typeof(ConsumosDameListaOkArticulo[]))]
    [ValidacionDeModelo]
    [ProduceCabeceraDeRespuesta(statusCode: StatusCodes.Status200OK, type: typeof(string), name: "pagina-primera", description: "Url de la primera  página")]
    [ProduceCabeceraDeRespuesta(statusCode: StatusCodes.Status200OK, type: typeof(string), name: "pagina-anterior", description: "Url de la página anterior")]
    [ProduceCabeceraDeRespuesta(statusCode: StatusCodes.Status200OK, type: typeof(string), name: "pagina-siguiente", description: "Url de la página siguiente")]
    [ProduceCabeceraDeRespuesta(statusCode: StatusCodes.Status200OK, type: typeof(string), name: "pagina-ultima", description: "Url de la última página")]
    public IActionResult AccionConsumosDameLista([FromServices] IConsumosDameLista p_casoDeUso,
	[FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod, [FromQuery(Name = "emp_cod")][Required] string p_emp_cod, [FromRoute(Name = "ggclipr_cod")][Required] int p_ggclipr_cod, [FromQuery(Name = "f_consumo_des")] DateTime? p_f_consumo_des, [FromQuery(Name = "f_consumo_has")] DateTime? p_f_consumo_has, [FromQuery(Name = "formatoImagen")] ConsumosDameListaFormatoImagen p_formatoImagen, [FromQuery(Name = "filtros")] string? p_filtros, [FromQuery(Name = "orden")] string? p_orden, [FromQuery(Name = "pagina")] int? p_pagina = 1, [FromQuery(Name = "elementos"), ElementosLimitados] int? p_elementos = null)
    {
	if (ModelState.IsValid == false) return BadRequest(ModelState);
	// The paging headers here are built the same way as in the customer list. The query string is
	// copied without "pagina", with a new "pagina" appended last. So f_consumo_des, f_consumo_has,
	// formatoImagen, filtros and orden are carried unchanged into every paging link.
	return ConsumosDameLista(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_f_consumo_des, p_f_consumo_has, p_formatoImagen, Filtros.Condicion.Crea(p_filtros), Filtros.Ordenacion.Crea(p_orden), p_pagina, p_elementos, p_casoDeUso);
    }
    /// <summary>
    /// <para>
    /// 	Devuelve la lista de artículos facturados a un cliente.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso que devuelve la lista de artículos facturados a un cliente.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_emp_cod">Código de la compañía a la que pertenece el cliente.</param>
    /// <param name="p_ggclipr_cod">Código interno del cliente.</param>
    /// <param name="p_f_consumo_des">Fecha desde en que se ha facturado el artículo.</param>
    /// <param name="p_f_consumo_has">Fecha hasta en que se ha facturado el artículo.</param>
    /// <param name="p_filtros">Conjunto de expresiones lógicas siguiendo la notación binaria. Eg.: 'edad>=21-edad<65-género=M'. Operadores: '-' (AND); ',' (OR); '>=' (mayor o igual); '<=' (menor o igual); '<>' (distinto); '>' (mayor); '<' (menor); '=' (igual); '!' (Negación).</param>
    /// <param name="p_orden">Campos del recurso por los que se ordenarán los elementos para presentarlos al usuario. Eg.: '-nombre-apellidos'. Al usarse el operador '-' se ordena de forma descendente. En caso contrario será ascendente.</param>
    /// <param name="p_pagina">Número de página que se desea obtener. Primera página igual a 1.</param>
    /// <param name="p_elementos">Número de elementos por página. Máximo 250 elementos por página.</param>
    private IActionResult ConsumosDameLista(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, DateTime? p_f_consumo_des, DateTime? p_f_consumo_has, ConsumosDameListaFormatoImagen p_formatoImagen, Filtros.Condicion p_filtros, Filtros.Ordenacion p_orden, int? p_pagina, int? p_elementos, IConsumosDameLista p_casoDeUso)
    {
	    // The use case gets the date range, image format, parsed filter and order, page and size.
	    // It returns both the rows and the four page numbers used by the paging headers below.
	    // Either date may be null, and the use case decides how an open range is handled.
	    var resultados = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_f_consumo_des, p_f_consumo_has, p_formatoImagen, p_filtros, p_orden, p_pagina, p_elementos);
	    ///<summary>
	    ///	<para>
	    ///		Página resultado (PAGINA_PRIMERA)
	    ///	</para>
	    ///	<list type="bullet">
	    ///		<item>
	    ///			<term>Descripción</term>
	    ///			<description>Página más antigua</description>
	    ///		</item>
	    ///	</list>
	    ///</summary>
	    HttpContext.Response.Headers.Add(
		    "pagina-primera",
		    resultados.Pagina_primera != default
		    ? $"{HttpContext.Request.Scheme}://{HttpContext.Request.Host}{HttpContext.Request.Path}?{string.Join("&", HttpContext.Request.Query.Where(q => q.Key.Equals("pagina", StringComparison.OrdinalIgnoreCase) == false).Append(new KeyValuePair<string, StringValues>("pagina", resultados.Pagina_primera.ToString())).Select(q => $"{HttpUtility.UrlEncode(q.Key)}={HttpUtility.UrlEncode(q.Value)}"))}"
		    : default
		);
	    ///<summary>
	    ///	<para>
	    ///		Página resultado (PAGINA_ANTERIOR)
	    ///	</para>
	    ///	<list type="bullet">
	    ///		<item>
	    ///			<term>Descripción</term>
	    ///			<description>Página mas antigua que la actual y mas moderna que la primera</description>
	    ///		</item>
	    ///	</list>
	    ///</summary>
	    HttpContext.Response.Headers.Add(
		    "pagina-anterior",
		    resultados.Pagina_anterior != default
		    ? $"{HttpContext.Request.Scheme}://{HttpContext.Request.Host}{HttpContext.Request.Path}?{string.Join("&", HttpContext.Request.Query.Where(q => q.Key.Equals("pagina", StringComparison.OrdinalIgnoreCase) == false).Append(new KeyValuePair<string, StringValues>("pagina", resultados.Pagina_anterior.ToString())).Select(q => $"{HttpUtility.UrlEncode(q.Key)}={HttpUtility.UrlEncode(q.Value)}"))}"
		    : default
		);
	    ///<summary>
	    ///	<para>
	    ///		Página resultado (PAGINA_SIGUIENTE)
	    ///	</para>
	    ///	<list type="bullet">
	    ///		<item>
	    ///			<term>Descripción</term>
	    ///			<description>Página mas moderna que la actual y mas antigua que la última</description>
	    ///		</item>
	    ///	</list>
	    ///</summary>
	    HttpContext.Response.Headers.Add(
		    "pagina-siguiente",
		    resultados.Pagina_siguiente != default
		    ? $"{HttpContext.Request.Scheme}://{HttpContext.Request.Host}{HttpContext.Request.Path}?{string.Join("&", HttpContext.Request.Query.Where(q => q.Key.Equals("pagina", StringComparison.OrdinalIgnoreCase) == false).Append(new KeyValuePair<string, StringValues>("pagina", resultados.Pagina_siguiente.ToString())).Select(q => $"{HttpUtility.UrlEncode(q.Key)}={HttpUtility.UrlEncode(q.Value)}"))}"
		    : default
		);
	    ///<summary>
	    ///	<para>
	    ///		Página resultado (PAGINA_ULTIMA)
	    ///	</para>
	    ///	<list type="bullet">
	    ///		<item>
	    ///			<term>Descripción</term>
	    ///			<description>Página más moderna</description>
	    ///		</item>
	    ///	</list>
	    ///</summary>
	    HttpContext.Response.Headers.Add(
		    "pagina-ultima",
		    resultados.Pagina_ultima != default
		    ? $"{HttpContext.Request.Scheme}://{HttpContext.Request.Host}{HttpContext.Request.Path}?{string.Join("&", HttpContext.Request.Query.Where(q => q.Key.Equals("pagina", StringComparison.OrdinalIgnoreCase) == false).Append(new KeyValuePair<string, StringValues>("pagina", resultados.Pagina_ultima.ToString())).Select(q => $"{HttpUtility.UrlEncode(q.Key)}={HttpUtility.UrlEncode(q.Value)}"))}"
		    : default
		);
	    // Only the rows are serialized into the body. The page numbers travel in the pagina-*
	    // headers added above. Each row is mapped with AModeloDeRespuesta before serialization.
	    return Ok(resultados.Resultado.Select(v_resultado_Resultado_sub => v_resultado_Resultado_sub.AModeloDeRespuesta()).ToArray());
    }
    /// <summary>
    /// <para>
    /// 	Devuelve los detalles de artículos facturados a un cliente.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso del que se obienen los detalles de artículos facturados a un cliente.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_emp_cod">Código de la compañía a la que pertenece el cliente.</param>
    /// <param name="p_ggclipr_cod">Código interno del cliente.</param>
    /// <param name="p_f_consumo_des">Fecha desde en que se ha facturado el artículo.</param>
    /// <param name="p_f_consumo_has">Fecha hasta en que se ha facturado el artículo.</param>
    /// <param name="p_gaart_cod">Código interno del artículo</param>
    [Authorize(Roles = "A,C")]
    [Route("/clientes/{empgrupo_cod}/{ggclipr_cod}/consumos/{gaart_cod}", Name = "consumosDameFicha")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(statusCode: StatusCodes.Status200OK, type: typeof(ConsumosDameFichaOkArticulo))]
    [ProducesResponseType(statusCode: StatusCodes.Status400BadRequest, type: typeof(string))]
    [ProducesResponseType(statusCode: StatusCodes.Status403Forbidden)]
    [ProducesResponseType(statusCode: StatusCodes.Status404NotFound)]
    [ValidacionDeModelo]
    public IActionResult AccionConsumosDameFicha([FromServices] IConsumosDameFicha p_casoDeUso,
	[FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod, [FromQuery(Name = "emp_cod")][Required] string p_emp_cod, [FromRoute(Name = "ggclipr_cod")][Required] int p_ggclipr_cod, [FromQuery(Name = "f_consumo_des")] DateTime? p_f_consumo_des, [FromQuery(Name = "f_consumo_has")] DateTime? p_f_consumo_has, [FromRoute(Name = "gaart_cod")][Required] string p_gaart_cod, [FromQuery(Name = "formatoImagen")] ConsumosDameFichaFormatoImagen p_formatoImagen)
    {
	if (ModelState.IsValid == false) return BadRequest(ModelState);
	// formatoImagen is bound from the query without [Required], so an absent value binds to the
	// enum's default. The dates are optional and passed on unchanged.
	return ConsumosDameFicha(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_f_consumo_des, p_f_consumo_has, p_gaart_cod, p_formatoImagen, p_casoDeUso);
    }
    /// <summary>
    /// <para>
    /// 	Devuelve los detalles de artículos facturados a un cliente.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso del que se obienen los detalles de artículos facturados a un cliente.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_emp_cod">Código de la compañía a la que pertenece el cliente.</param>
    /// <param name="p_ggclipr_cod">Código interno del cliente.</param>
    /// <param name="p_f_consumo_des">Fecha desde en que se ha facturado el artículo.</param>
    /// <param name="p_f_consumo_has">Fecha hasta en que se ha facturado el artículo.</param>
    /// <param name="p_gaart_cod">Código interno del artículo</param>
    private IActionResult ConsumosDameFicha(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, DateTime? p_f_consumo_des, DateTime? p_f_consumo_has, string p_gaart_cod, ConsumosDameFichaFormatoImagen p_formatoImagen, IConsumosDameFicha p_casoDeUso)
    {
	    var articulo = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_f_consumo_des, p_f_consumo_has, p_gaart_cod, p_formatoImagen);
	    // The body is the mapped consumption detail for one item over the optional date range.
	    return Ok(articulo.AModeloDeRespuesta());
    }
    /// <summary>
    /// <para>
    /// 	Devuelve datos relativos a la predicción de consumos de un artículo por parte de un cliente.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso del que se obtienen datos relativos a la predicción de consumos de un artículo por parte de un cliente.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_emp_cod">Código de la compañía a la que pertenece el cliente.</param>
    /// <param name="p_ggclipr_cod">Código interno del cliente.</param>
    /// <param name="p_gaart_cod">Código interno del artículo</param>
    [Authorize(Roles = "A")]
    [Route("/clientes/{empgrupo_cod}/{ggclipr_cod}/consumos/{gaart_cod}/predicciones", Name = "consumosPrediceVentas")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(statusCode: StatusCodes.Status200OK, type: typeof(ConsumosPrediceVentasOkArticulo))]
    [ProducesResponseType(statusCode: StatusCodes.Status400BadRequest, type: typeof(string))]
    [ProducesResponseType(statusCode: StatusCodes.Status403Forbidden)]
    [ProducesResponseType(statusCode: StatusCodes.Status404NotFound)]
    [ValidacionDeModelo]
    public IActionResult AccionConsumosPrediceVentas([FromServices] IConsumosPrediceVentas p_casoDeUso,
	[FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod, [FromQuery(Name = "emp_cod")][Required] string p_emp_cod, [FromRoute(Name = "ggclipr_cod")][Required] int p_ggclipr_cod, [FromRoute(Name = "gaart_cod")][Required] string p_gaart_cod)
    {
	if (ModelState.IsValid == false) return BadRequest(ModelState);
	// This forecast route is limited to role A, while the consumption history of the same item is
	// open to A and C.
	return ConsumosPrediceVentas(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_gaart_cod, p_casoDeUso);
    }
    /// <summary>
    /// <para>
    /// 	Devuelve datos relativos a la predicción de consumos de un artículo por parte de un cliente.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso del que se obtienen datos relativos a la predicción de consumos de un artículo por parte de un cliente.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_emp_cod">Código de la compañía a la que pertenece el cliente.</param>
    /// <param name="p_ggclipr_cod">Código interno del cliente.</param>
    /// <param name="p_gaart_cod">Código interno del artículo</param>
    private IActionResult ConsumosPrediceVentas(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, string p_gaart_cod, IConsumosPrediceVentas p_casoDeUso)
    {
	    var articulo = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_gaart_cod);
	    // The body is the mapped sales forecast for one item.
	    return Ok(articulo.AModeloDeRespuesta());
    }
    /// <summary>
    /// <para>
    /// 	Devuelve datos relativos a la predicción de facturación un cliente.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso que devuelve datos relativos a la predicción de facturación un cliente.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_emp_cod">Código de la compañía a la que pertenece el cliente.</param>
    /// <param name="p_ggclipr_cod">Código interno del cliente.</param>
    [Authorize(Roles = "A")]
    [Route("/clientes/{empgrupo_cod}/{ggclipr_cod}/predicciones", Name = "consumosPrediceFacturacion")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(statusCode: StatusCodes.Status200OK, type: typeof(ConsumosPrediceFacturacionOkCliente))]
    [ProducesResponseType(statusCode: StatusCodes.Status400BadRequest, type: typeof(string))]
    [ProducesResponseType(statusCode: StatusCodes.Status403Forbidden)]
    [ProducesResponseType(statusCode: StatusCodes.Status404NotFound)]
    [ValidacionDeModelo]
    public IActionResult AccionConsumosPrediceFacturacion([FromServices] IConsumosPrediceFacturacion p_casoDeUso,
	[FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod, [FromQuery(Name = "emp_cod")][Required] string p_emp_cod, [FromRoute(Name = "ggclipr_cod")][Required] int p_ggclipr_cod)
    {
	if (ModelState.IsValid == false) return BadRequest(ModelState);
	// This forecast route is limited to role A, like the per-item forecast.
	return ConsumosPrediceFacturacion(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_casoDeUso);
    }
    /// <summary>
    /// <para>
    /// 	Devuelve datos relativos a la predicción de facturación un cliente.
    /// </para>
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso que devuelve datos relativos a la predicción de facturación un cliente.</param>
    /// <param name="p_empgrupo_cod">Código del grupo empresarial al que pertenece la empresa a la que pertenece el cliente.</param>
    /// <param name="p_emp_cod">Código de la compañía a la que pertenece el cliente.</param>
    /// <param name="p_ggclipr_cod">Código interno del cliente.</param>
    private IActionResult ConsumosPrediceFacturacion(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, IConsumosPrediceFacturacion p_casoDeUso)
    {
	    var cliente = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod);
	    // The body is the mapped billing forecast for the customer.
	    return Ok(cliente.AModeloDeRespuesta());
    }
}
