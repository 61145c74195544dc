/*
 * Serves the sales-order HTTP API: order lists, single orders, creation, JSON Patch updates,
 * deletion, copies, validation, PDF printing and a bulk-load spreadsheet template, plus the
 * discount, surcharge, address and line sub-resources of an order. Every endpoint is a pair of
 * methods. A public action carries the routing, role and documentation attributes, answers invalid
 * model state with 400 and forwards to a private method of the same name. That private method
 * calls the use-case interface injected through [FromServices] and turns its result into an HTTP
 * response. The controller keeps no fields, so no state is shared between requests or actions.
 * Creation and copy endpoints answer 201 with a Location built from a named read route, so those
 * Name values and their placeholders must stay in step with the read actions.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Web;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Primitives;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.Api.Atributos;
using Dalrazo.Filtros;
using Dalrazo.Jsons.Modelos;
using Dalrazo.Mvc.Atributos;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta;

/// <summary>
/// [ApiController] requires attribute routing and normally rejects invalid models before an action
/// runs. Each route template here begins with a slash, so it is absolute and takes no
/// controller-level prefix.
/// </summary>
[ApiController]
[ExtensionOpenApi("x-apigen-titulo", "Pedidos de venta")]
public class PedidosVentaController : ControllerBase
{
    #region /pedidos-venta/{empgrupo_cod}/{emp_cod}

    /// <summary>
    /// Devuelve una lista de pedidos de venta.
    /// </summary>
    [Authorize(Roles = "A,C")]
    [Route("/pedidos-venta/{empgrupo_cod}/{emp_cod}",
            Name = "pedidosVentaDameLista")]
    [HttpGet]
    [Produces("application/json", ["text/plain", "application/problem+json"])]
    [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(PedidosVentaDameListaOkPedido[]))]
    [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(string))]
    [ValidacionDeModelo]
    [ProduceCabeceraDeRespuesta(StatusCodes.Status200OK,
            typeof(string),
            "pagina-primera",
            "Url de la primera  página")]
    [ProduceCabeceraDeRespuesta(StatusCodes.Status200OK,
            typeof(string),
            "pagina-anterior",
            "Url de la página anterior")]
    [ProduceCabeceraDeRespuesta(StatusCodes.Status200OK,
            typeof(string),
            "pagina-siguiente",
            "Url de la página siguiente")]
    [ProduceCabeceraDeRespuesta(StatusCodes.Status200OK,
            typeof(string),
            "pagina-ultima",
            "Url de la última página")]
    public IActionResult AccionPedidosVentaDameLista(
        [FromServices] IPedidosVentaDameLista p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod"), Required] string p_emp_cod,
        [FromQuery(Name = "filtros")] string? p_filtros,
        [FromQuery(Name = "orden")] string? p_orden,
        [FromQuery(Name = "pagina")] int? p_pagina = 1,
        [FromQuery(Name = "elementos"), ElementosLimitados] int? p_elementos = null)
    {
        // [ApiController] usually answers invalid binding with 400 before the body runs. If an
        // action is still reached with errors, such as a pagina value that is not an integer, this
        // check gives the same outcome and returns the ModelState errors as the 400 body.
        if (!ModelState.IsValid)
            return BadRequest(ModelState);

        // The raw filtros and orden query strings become Condicion and Ordenacion objects here,
        // before the private method, so the use case receives built criteria instead of text. The
        // signature gives pagina a default of 1 and elementos a default of null, and both pass
        // through unchanged.
        return PedidosVentaDameLista(
                p_empgrupo_cod,
                p_emp_cod,
                p_filtros: Condicion.Crea(
                        p_filtros),
                p_orden: Ordenacion.Crea(
                        p_orden),
                p_pagina: p_pagina,
                p_elementos: p_elementos,
                p_casoDeUso);
    }

    /// <summary>
    /// Runs the order-list use case and publishes its paging data. The result carries one page of
    /// orders in Resultado plus four nullable page numbers: first, previous, next and last. Each
    /// number becomes a response header holding a complete URL for that page, and the orders are
    /// then mapped to response models for the body.
    /// </summary>
    private IActionResult PedidosVentaDameLista(
        string p_empgrupo_cod,
        string p_emp_cod,
        Condicion? p_filtros,
        Ordenacion? p_orden,
        int? p_pagina,
        int? p_elementos,
        IPedidosVentaDameLista p_casoDeUso)
    {
        // Filters and ordering are passed by name, but page and size are passed by position, so
        // their order here must match the Ejecuta signature.
        IPedidosVentaDameLista.Resultados v_resultado
                = p_casoDeUso.Ejecuta(
                        p_empgrupo_cod,
                        p_emp_cod,
                        p_filtros: p_filtros,
                        p_orden: p_orden,
                        p_pagina,
                        p_elementos);

        HttpContext.Response.Headers.Add(
                "pagina-primera",
                v_resultado.Pagina_primera is not null
                        ? $"{HttpContext.Request.Scheme}://{HttpContext.Request.Host}{HttpContext.Request.Path}?{string.Join("&", HttpContext.Request.Query.Where(q => !q.Key.Equals("pagina", StringComparison.OrdinalIgnoreCase)).Append(new KeyValuePair<string, StringValues>("pagina", v_resultado.Pagina_primera.Value.ToString())).Select(q => HttpUtility.UrlEncode(q.Key) + "=" + HttpUtility.UrlEncode(q.Value)))}"
                        : null
        );

        // Builds the same URL as the first-page header, using Pagina_anterior. The controller does
        // no page arithmetic: the number comes from the use case as it is, and a null number
        // yields a null header value.
        HttpContext.Response.Headers.Add(
                "pagina-anterior",
                v_resultado.Pagina_anterior is not null
                        ? $"{HttpContext.Request.Scheme}://{HttpContext.Request.Host}{HttpContext.Request.Path}?{string.Join("&", HttpContext.Request.Query.Where(q => !q.Key.Equals("pagina", StringComparison.OrdinalIgnoreCase)).Append(new KeyValuePair<string, StringValues>("pagina", v_resultado.Pagina_anterior.Value.ToString())).Select(q => HttpUtility.UrlEncode(q.Key) + "=" + HttpUtility.UrlEncode(q.Value)))}"
                        : null
        );

        // The request's own pagina is removed before the new one is appended, so each generated
        // URL ends with exactly one pagina parameter, wherever and in whatever case it appeared in
        // the request. Spaces inside a copied filtros value are re-encoded as plus signs by
        // UrlEncode.
        HttpContext.Response.Headers.Add(
                "pagina-siguiente",
                v_resultado.Pagina_siguiente is not null
                        ? $"{HttpContext.Request.Scheme}://{HttpContext.Request.Host}{HttpContext.Request.Path}?{string.Join("&", HttpContext.Request.Query.Where(q => !q.Key.Equals("pagina", StringComparison.OrdinalIgnoreCase)).Append(new KeyValuePair<string, StringValues>("pagina", v_resultado.Pagina_siguiente.Value.ToString())).Select(q => HttpUtility.UrlEncode(q.Key) + "=" + HttpUtility.UrlEncode(q.Value)))}"
                        : null
        );

        // A query key repeated in the request, such as ?x=1&x=2, is copied as one key. Its
        // StringValues converts to a comma-joined string, so it is encoded as x=1%2c2.
        HttpContext.Response.Headers.Add(
                "pagina-ultima",
                v_resultado.Pagina_ultima is not null
                        ? $"{HttpContext.Request.Scheme}://{HttpContext.Request.Host}{HttpContext.Request.Path}?{string.Join("&", HttpContext.Request.Query.Where(q => !q.Key.Equals("pagina", StringComparison.OrdinalIgnoreCase)).Append(new KeyValuePair<string, StringValues>("pagina", v_resultado.Pagina_ultima.Value.ToString())).Select(q => HttpUtility.UrlEncode(q.Key) + "=" + HttpUtility.UrlEncode(q.Value)))}"
                        : null
        );

        // AModeloDeRespuesta maps each order, and ToArray forces that mapping to run here, before
        // serialisation. An empty page still answers 200 with an empty JSON array.
        return Ok(
                v_resultado.Resultado.Select(
                        v_resultado_Resultado_sub =>
                                v_resultado_Resultado_sub.AModeloDeRespuesta()
                ).ToArray()
        );
    }

    #endregion /pedidos-venta/{empgrupo_cod}/{emp_cod}

    #region /pedidos-venta

    /// <summary>
    /// Crea un pedido de venta.
    /// </summary>
    [Authorize(Roles = "A,C")]
    [Route("/pedidos-venta/{empgrupo_cod}/{emp_cod}",
            Name = "pedidosVentaCrea")]
    [HttpPost]
    [Consumes("application/json")]
    [Produces("application/json", "application/problem+json")]
    [ProducesResponseType(StatusCodes.Status201Created, Type = typeof(PedidosVentaCreaCreadoPedido))]
    [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(PedidosVentaCreaSolicitudIncorrectaPedido))]
    [ValidacionDeModelo]
    public IActionResult AccionPedidosVentaCrea(
        [FromServices] IPedidosVentaCrea p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod"), Required] string p_emp_cod,
        [FromQuery(Name = "auditar")] bool p_auditar,
        [FromBody, Required] PedidosVentaCreaPedido p_peticion)
    {
        // An invalid body or a missing route code ends here with 400. auditar is a non-nullable
        // bool, so a missing query value binds as false instead of failing.
        if (!ModelState.IsValid)
            return BadRequest(ModelState);

        // The request body goes on exactly as bound; the private method passes it to the use case
        // without any controller-side mapping.
        return PedidosVentaCrea(
                p_empgrupo_cod,
                p_emp_cod,
                p_auditar,
                p_peticion,
                p_casoDeUso);
    }

    /// <summary>
    /// Creates an order through the use case and answers 201 Created. The Location URL takes the
    /// group and company codes from the request but the order type and number from the use case's
    /// result, so the use case decides the new order's key.
    /// </summary>
    private IActionResult PedidosVentaCrea(
        string p_empgrupo_cod,
        string p_emp_cod,
        bool p_auditar,
        PedidosVentaCreaPedido p_peticion,
        IPedidosVentaCrea p_casoDeUso)
    {
        // auditar is forwarded without interpretation; whatever it changes happens inside the use
        // case.
        IPedidosVentaCrea.Pedido v_resultado
                = p_casoDeUso.Ejecuta(
                        p_empgrupo_cod,
                        p_emp_cod,
                        p_auditar,
                        p_peticion);
        
        // CreatedAtRoute needs a value for every placeholder of the route named
        // pedidosVentaDameFicha. If no URL can be generated, the result throws while the response
        // is being written. Example: group G1, company E1, result type A1 and number 125 give
        // Location /pedidos-venta/G1/E1/A1/125. The body is the created order converted by
        // DeModeloDeCasoDeUso.
        return CreatedAtRoute("pedidosVentaDameFicha",
                new
                {
                        empgrupo_cod = p_empgrupo_cod,
                        emp_cod = p_emp_cod,
                        ggpedtip_cod = v_resultado.Ggpedtip_cod,
                        n_pedido = v_resultado.N_pedido
                },
                PedidosVentaCreaCreadoPedido.DeModeloDeCasoDeUso(
                        v_resultado));
    }

    #endregion /pedidos-venta

    #region /pedidos-venta/plantillas/{tipo}
    /// <summary>
    /// Devuelve la plantilla a utilizar en la carga por lotes de registros de pedidos de venta.
    /// </summary>
    [Authorize(Roles = "A,C")]
    [Route("/pedidos-venta/plantillas/{tipo}",
            Name = "pedidosVentaPlantilla")]
    [HttpPost]
    [Produces("application/octet-stream", ["application/json", "application/problem+json"])]
    [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(byte[]))]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    [ValidacionDeModelo]
    public IActionResult AccionPedidosVentaPlantilla(
        [FromServices] IPedidosVentaPlantilla p_casoDeUso,
        [FromRoute(Name = "tipo"), Required] PedidosVentaPlantillaTipo p_tipo
        )
    {
        // tipo is an enum bound from the route, so an undefined name or number fails binding and
        // ends here with 400. This template starts with the literal plantillas, which gives it
        // precedence over the POST creation route /pedidos-venta/{empgrupo_cod}/{emp_cod}. A POST
        // whose first segment is plantillas therefore reaches this action.
        if (!ModelState.IsValid)
            return BadRequest(ModelState);

        // Only the template type is forwarded. Unlike the other endpoints here, no group or
        // company code takes part.
        return PedidosVentaPlantilla(
                p_tipo,
                p_casoDeUso);
    }

    /// <summary>
    /// Produces a downloadable bulk-load template for the given type. The use case supplies the
    /// content through EjecutaStream, and File sends it with the Office Open XML spreadsheet media
    /// type instead of a JSON model.
    /// </summary>
    private IActionResult PedidosVentaPlantilla(
        PedidosVentaPlantillaTipo p_tipo,
        IPedidosVentaPlantilla p_casoDeUso)
    {

        var v_resultado
                = p_casoDeUso.EjecutaStream(
                        p_tipo );

        // Passing a download name makes the response carry a Content-Disposition attachment header
        // with filename plantilla, which has no extension.
        return File(
                v_resultado,
                "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet",
                "plantilla"
                
                );
    }
    #endregion
    
    #region /pedidos-venta/{empgrupo_cod}/{emp_cod}/carga-inicial

    /// <summary>
    /// Devuelve un pedido de venta con datos iniciales por defecto para su utilización en el alta de nuevos registros.
    /// </summary>
    [Authorize(Roles = "C")]
    [Route("/pedidos-venta/{empgrupo_cod}/{emp_cod}/carga-inicial",
            Name = "pedidosVentaCargaInicial")]
    [HttpGet]
    [Produces("application/json", ["text/plain", "application/problem+json"])]
    [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(PedidosVentaCargaInicialOkPedido))]
    [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionPedidosVentaCargaInicial(
        [FromServices] IPedidosVentaCargaInicial p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod"), Required] string p_emp_cod)
    {
        // Only role C may call this endpoint, while most order endpoints accept A or C. Missing
        // codes end here with 400.
        if (!ModelState.IsValid)
            return BadRequest(ModelState);

        return PedidosVentaCargaInicial(
                p_empgrupo_cod,
                p_emp_cod,
                p_casoDeUso);
    }

    /// <summary>
    /// Asks the use case for an order filled with default values, for a client to use as the
    /// starting point of a new record. The controller stores nothing itself and returns the mapped
    /// result with 200.
    /// </summary>
    private IActionResult PedidosVentaCargaInicial(
        string p_empgrupo_cod,
        string p_emp_cod,
        IPedidosVentaCargaInicial p_casoDeUso)
    {
        IPedidosVentaCargaInicial.Pedido v_resultado
                = p_casoDeUso.Ejecuta(
                        p_empgrupo_cod,
                        p_emp_cod);

        return Ok(
                v_resultado.AModeloDeRespuesta()
        );
    }

    #endregion /pedidos-venta/{empgrupo_cod}/{emp_cod}/carga-inicial

    #region /pedidos-venta/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}

    /// <summary>
    /// Devuelve un pedido de venta.
    /// </summary>
    [Authorize(Roles = "A,C")]
    [Route("/pedidos-venta/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}",
            Name = "pedidosVentaDameFicha")]
    [HttpGet]
    [Produces("application/json", ["text/plain", "application/problem+json"])]
    [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(PedidosVentaDameFichaOkPedido))]
    [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionPedidosVentaDameFicha(
        [FromServices] IPedidosVentaDameFicha p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod"), Required] string p_emp_cod,
        [FromRoute(Name = "ggpedtip_cod"), Required] string p_ggpedtip_cod,
        [FromRoute(Name = "n_pedido"), Required] int p_n_pedido)
    {
        // n_pedido binds as int. The route template has no constraint, so a non-numeric segment
        // still selects this action, fails binding, and stops here with 400.
        if (!ModelState.IsValid)
            return BadRequest(ModelState);

        return PedidosVentaDameFicha(
                p_empgrupo_cod,
                p_emp_cod,
                p_ggpedtip_cod,
                p_n_pedido,
                p_casoDeUso);
    }

    /// <summary>
    /// Reads one order by its four-part key: group, company, order type and number. This route's
    /// Name, pedidosVentaDameFicha, is the target of the Location headers produced by order
    /// creation and copy, so renaming it or its placeholders affects those endpoints too.
    /// </summary>
    private IActionResult PedidosVentaDameFicha(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggpedtip_cod,
        int p_n_pedido,
        IPedidosVentaDameFicha p_casoDeUso)
    {
        IPedidosVentaDameFicha.Pedido v_resultado
                = p_casoDeUso.Ejecuta(
                        p_empgrupo_cod,
                        p_emp_cod,
                        p_ggpedtip_cod,
                        p_n_pedido
                );

        // The single order is mapped with AModeloDeRespuesta, like the list items, so the fiche
        // and the list share the same mapping step.
        return Ok(
                v_resultado.AModeloDeRespuesta()
        );
    }
    #endregion

    #region /pedidos-venta/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}
    /// <summary>
    /// Actualiza un pedido de venta. Existen ciertas restricciones en algunos de los campos.
    /// </summary>
    [Authorize(Roles = "C,A")]
    [Route("/pedidos-venta/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}",
            Name = "pedidosVentaActualiza")]
    [HttpPatch]
    [Consumes("application/json")]
    [Produces("application/json", ["text/plain", "application/problem+json"])]
    [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(PedidosVentaActualizaOkPedido))]
    [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionPedidosVentaActualiza(
        [FromServices] IPedidosVentaActualiza p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod"), Required] string p_emp_cod,
        [FromRoute(Name = "ggpedtip_cod"), Required] string p_ggpedtip_cod,
        [FromRoute(Name = "n_pedido"), Required] int p_n_pedido,
        [FromBody, Required] JsonPatchOperacion[] p_peticion)
    {
        // The body must be an array of JSON Patch operations. A missing body fails [Required], and
        // a malformed operation fails binding; either case stops here with 400.
        if (!ModelState.IsValid)
            return BadRequest(ModelState);

        return PedidosVentaActualiza(
                p_empgrupo_cod,
                p_emp_cod,
                p_ggpedtip_cod,
                p_n_pedido,
                p_peticion,
                p_casoDeUso);
    }

    /// <summary>
    /// Sends the patch operations to the use case, which applies them to the order identified by
    /// the route. The use case returns the order after the change, and the controller sends that
    /// order back as 200 rather than 204, so the caller receives it without a second read.
    /// </summary>
    private IActionResult PedidosVentaActualiza(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggpedtip_cod,
        int p_n_pedido,
        JsonPatchOperacion[] p_peticion,
        IPedidosVentaActualiza p_casoDeUso)
    {
        IPedidosVentaActualiza.Pedido v_resultado
                = p_casoDeUso.Ejecuta(
                        p_empgrupo_cod,
                        p_emp_cod,
                        p_ggpedtip_cod,
                        p_n_pedido,
                        p_peticion);

        return Ok(
                v_resultado.AModeloDeRespuesta()
        );
    }
    #endregion

    #region /pedidos-venta/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}
    /// <summary>
    /// Borra un pedido de venta.
    /// </summary>
    [Authorize(Roles = "A,C")]
    [Route("/pedidos-venta/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}",
            Name = "pedidosVentaBorra")]
    [HttpDelete]
    [Produces("application/json", ["text/plain", "application/problem+json"])]
    [ProducesResponseType(StatusCodes.Status204NoContent)]
    [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionPedidosVentaBorra(
        [FromServices] IPedidosVentaBorra p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod"), Required] string p_emp_cod,
        [FromRoute(Name = "ggpedtip_cod"), Required] string p_ggpedtip_cod,
        [FromRoute(Name = "n_pedido"), Required] int p_n_pedido)
    {
        // Deleting uses the same four-part key as reading. Invalid key values end here with 400.
        if (!ModelState.IsValid)
            return BadRequest(ModelState);

        return PedidosVentaBorra(
                p_empgrupo_cod,
                p_emp_cod,
                p_ggpedtip_cod,
                p_n_pedido,
                p_casoDeUso);
    }

    /// <summary>
    /// Deletes through the use case and answers 204 with no body. Ejecuta returns nothing here, so
    /// the controller has no result to inspect and answers 204 whenever the call returns normally.
    /// </summary>
    private IActionResult PedidosVentaBorra(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggpedtip_cod,
        int p_n_pedido,
        IPedidosVentaBorra p_casoDeUso)
    {
        p_casoDeUso.Ejecuta(
                p_empgrupo_cod,
                p_emp_cod,
                p_ggpedtip_cod,
                p_n_pedido);

        return NoContent();
    }
    #endregion
    
    #region /pedidos-venta/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}/pdf
    /// <summary>
    /// Devuelve un pedido de venta impreso en PDF.
    /// </summary>
    [Authorize(Roles = "A,C")]
    [Route("/pedidos-venta/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}/pdf",
            Name = "pedidosVentaImprime")]
    [HttpPost]
    [Produces("application/octet-stream", ["application/json", "application/problem+json"])]
    [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(byte[]))]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    [ValidacionDeModelo]
    public IActionResult AccionPedidosVentaImprime(
        [FromServices] IPedidosVentaImprime p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod"), Required] string p_emp_cod,
        [FromRoute(Name = "ggpedtip_cod"), Required] string p_ggpedtip_cod,
        [FromRoute(Name = "n_pedido"), Required] int p_n_pedido
        )
    {
        // Printing is a POST on the order's key with no body. Invalid codes or a non-numeric
        // n_pedido end here with 400.
        if (!ModelState.IsValid)
            return BadRequest(ModelState);

        return PedidosVentaImprime(
                p_empgrupo_cod,
                p_emp_cod,
                p_ggpedtip_cod,
                p_n_pedido,
                p_casoDeUso);
    }

    /// <summary>
    /// Renders one order as a PDF. The use case receives the same four-part key as the read
    /// endpoint and returns the document content through EjecutaStream.
    /// </summary>
    private IActionResult PedidosVentaImprime(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggpedtip_cod,
        int p_n_pedido,
        IPedidosVentaImprime p_casoDeUso)
    {

        var v_resultado
                = p_casoDeUso.EjecutaStream(
                        p_empgrupo_cod,
                        p_emp_cod,
                        p_ggpedtip_cod,
                        p_n_pedido );

        // The download name joins the order type and number with an underscore and has no
        // extension. Type A1 and number 125 give a Content-Disposition filename of A1_125.
        return File(
                v_resultado,
                "application/pdf",
                p_ggpedtip_cod+"_"+p_n_pedido 
                
                );
    }
    #endregion
    
    #region '/pedidos-venta/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}/descuentos'

    /// <summary>
    /// Devuelve una lista de descuentos de un pedido de venta.
    /// </summary>
    [Authorize(Roles = "A,C")]
    [Route("/pedidos-venta/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}/descuentos",
            Name = "descuentosPedidoVentaDameLista")]
    [HttpGet]
    [Produces("application/json", ["text/plain", "application/problem+json"])]
    [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(DescuentosPedidoVentaDameListaOkDescuento[]))]
    [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionDescuentosPedidoVentaDameLista(
        [FromServices] IDescuentosPedidoVentaDameLista p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod"), Required] string p_emp_cod,
        [FromRoute(Name = "ggpedtip_cod"), Required] string p_ggpedtip_cod,
        [FromRoute(Name = "n_pedido"), Required] int p_n_pedido,
        [FromQuery(Name = "filtros")] string? p_filtros,
        [FromQuery(Name = "orden")] string? p_orden,
        [FromQuery(Name = "pagina")] int? p_pagina = 1,
        [FromQuery(Name = "elementos"), ElementosLimitados] int? p_elementos = null)
    {
        // Besides the order key, the discount list accepts the same filtros, orden, pagina and
        // elementos query parameters as the order list.
        if (!ModelState.IsValid)
            return BadRequest(ModelState);

        // As in the order list, filtros and orden become Condicion and Ordenacion objects here,
        // before the private method runs.
        return DescuentosPedidoVentaDameLista(
                p_empgrupo_cod,
                p_emp_cod,
                p_ggpedtip_cod,
                p_n_pedido,
                p_filtros: Condicion.Crea(
                        p_filtros),
                p_orden: Ordenacion.Crea(
                        p_orden),
                p_pagina: p_pagina,
                p_elementos: p_elementos,
                p_casoDeUso);
    }

    /// <summary>
    /// Returns one page of an order's discounts. Here the use case returns a plain array rather
    /// than a result with page numbers, so no paging headers are written even though pagina and
    /// elementos are accepted and forwarded.
    /// </summary>
    private IActionResult DescuentosPedidoVentaDameLista(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggpedtip_cod,
        int p_n_pedido,
        Condicion? p_filtros,
        Ordenacion? p_orden,
        int? p_pagina,
        int? p_elementos,
        IDescuentosPedidoVentaDameLista p_casoDeUso)
    {
        IDescuentosPedidoVentaDameLista.Descuento[] v_resultado
                = p_casoDeUso.Ejecuta(
                        p_empgrupo_cod,
                        p_emp_cod,
                        p_ggpedtip_cod,
                        p_n_pedido,
                        p_filtros: p_filtros,
                        p_orden: p_orden,
                        p_pagina,
                        p_elementos);

        // Each discount is mapped with AModeloDeRespuesta and materialised with ToArray, so an
        // order without discounts answers 200 with an empty array.
        return Ok(
                v_resultado.Select(
                        v_resultado_sub =>
                                v_resultado_sub.AModeloDeRespuesta()
                ).ToArray()
        );
    }

    #endregion /'pedidos-venta/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}/descuentos

    #region '/pedidos-venta/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}/recargos'

    /// <summary>
    /// Devuelve una lista de recargos de un Pedido de venta.
    /// </summary>
    [Authorize(Roles = "A,C")]
    [Route("/pedidos-venta/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}/recargos",
            Name = "recargosPedidoVentaDameLista")]
    [HttpGet]
    [Produces("application/json", ["text/plain", "application/problem+json"])]
    [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(RecargosPedidoVentaDameListaOkRecargos[]))]
    [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionRecargosPedidoVentaDameLista(
        [FromServices] IRecargosPedidoVentaDameLista p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod"), Required] string p_emp_cod,
        [FromRoute(Name = "ggpedtip_cod"), Required] string p_ggpedtip_cod,
        [FromRoute(Name = "n_pedido"), Required] int p_n_pedido,
        [FromQuery(Name = "filtros")] string? p_filtros,
        [FromQuery(Name = "orden")] string? p_orden,
        [FromQuery(Name = "pagina")] int? p_pagina = 1,
        [FromQuery(Name = "elementos"), ElementosLimitados] int? p_elementos = null)
    {
        // The surcharge list has the same shape as the discount list: order key in the route, and
        // filters, ordering and paging in the query.
        if (!ModelState.IsValid)
            return BadRequest(ModelState);

        return RecargosPedidoVentaDameLista(
                p_empgrupo_cod,
                p_emp_cod,
                p_ggpedtip_cod,
                p_n_pedido,
                p_filtros: Condicion.Crea(
                        p_filtros),
                p_orden: Ordenacion.Crea(
                        p_orden),
                p_pagina: p_pagina,
                p_elementos: p_elementos,
                p_casoDeUso);
    }

    /// <summary>
    /// Returns one page of an order's surcharges as a plain array. No paging headers are written,
    /// and the page values only reach the use case.
    /// </summary>
    private IActionResult RecargosPedidoVentaDameLista(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggpedtip_cod,
        int p_n_pedido,
        Condicion? p_filtros,
        Ordenacion? p_orden,
        int? p_pagina,
        int? p_elementos,
        IRecargosPedidoVentaDameLista p_casoDeUso)
    {
        IRecargosPedidoVentaDameLista.Recargos[] v_resultado
                = p_casoDeUso.Ejecuta(
                        p_empgrupo_cod,
                        p_emp_cod,
                        p_ggpedtip_cod,
                        p_n_pedido,
                        p_filtros: p_filtros,
                        p_orden: p_orden,
                        p_pagina,
                        p_elementos);

        // Mapping runs here, before serialisation, and an empty result yields an empty JSON array
        // with 200.
        return Ok(
                v_resultado.Select(
                        v_resultado_sub =>
                                v_resultado_sub.AModeloDeRespuesta()
                ).ToArray()
        );
    }

    #endregion /'pedidos-venta/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}/recargos

    #region '/pedidos-venta/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}/direcciones'

    /// <summary>
    /// Devuelve una lista de direcciones de un Pedido de venta.
    /// </summary>
    /// <remarks>
    /// Las direcciones que devuelve esta operación son las de comisionista y de obra. Si este pedido no tiene comisionista o no
    /// tiene obra, la acción no devolverá la dirección correspondiente.
    /// </remarks>
    [Authorize(Roles = "A,C")]
    [Route("/pedidos-venta/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}/direcciones",
            Name = "direccionesPedidoVentaDameLista")]
    [HttpGet]
    [Produces("application/json", ["text/plain", "application/problem+json"])]
    [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(DireccionesPedidoVentaDameListaOkDireccion[]))]
    [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionDireccionesPedidoVentaDameLista(
        [FromServices] IDireccionesPedidoVentaDameLista p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod"), Required] string p_emp_cod,
        [FromRoute(Name = "ggpedtip_cod"), Required] string p_ggpedtip_cod,
        [FromRoute(Name = "n_pedido"), Required] int p_n_pedido,
        [FromQuery(Name = "filtros")] string? p_filtros,
        [FromQuery(Name = "orden")] string? p_orden,
        [FromQuery(Name = "pagina")] int? p_pagina = 1,
        [FromQuery(Name = "elementos"), ElementosLimitados] int? p_elementos = null)
    {
        // The address list validates the same route and query inputs as the other sub-resource
        // lists.
        if (!ModelState.IsValid)
            return BadRequest(ModelState);

        return DireccionesPedidoVentaDameLista(
                p_empgrupo_cod,
                p_emp_cod,
                p_ggpedtip_cod,
                p_n_pedido,
                p_filtros: Condicion.Crea(
                        p_filtros),
                p_orden: Ordenacion.Crea(
                        p_orden),
                p_pagina: p_pagina,
                p_elementos: p_elementos,
                p_casoDeUso);
    }

    /// <summary>
    /// Lists an order's addresses through the use case. As with discounts and surcharges, the
    /// result is a plain array and no paging links are produced.
    /// </summary>
    private IActionResult DireccionesPedidoVentaDameLista(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggpedtip_cod,
        int p_n_pedido,
        Condicion? p_filtros,
        Ordenacion? p_orden,
        int? p_pagina,
        int? p_elementos,
        IDireccionesPedidoVentaDameLista p_casoDeUso)
    {
        IDireccionesPedidoVentaDameLista.Direccion[] v_resultado
                = p_casoDeUso.Ejecuta(
                        p_empgrupo_cod,
                        p_emp_cod,
                        p_ggpedtip_cod,
                        p_n_pedido,
                        p_filtros: p_filtros,
                        p_orden: p_orden,
                        p_pagina,
                        p_elementos);

        // Each address becomes its response model through AModeloDeRespuesta.
        return Ok(
                v_resultado.Select(
                        v_resultado_sub =>
                                v_resultado_sub.AModeloDeRespuesta()
                ).ToArray()
        );
    }

    #endregion /'pedidos-venta/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}/direcciones'
    #region /pedidos-venta/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}/direcciones/{tipo}

    /// <summary>
    /// Devuelve la dirección de un tipo en un pedido de venta.
    /// </summary>
    [Authorize(Roles = "A,C")]
    [Route("/pedidos-venta/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}/direcciones/{tipo}",
            Name = "direccionesPedidoVentaDameFicha")]
    [HttpGet]
    [Produces("application/json", ["text/plain", "application/problem+json"])]
    [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(DireccionesPedidoVentaDameFichaOkDireccion))]
    [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionDireccionesPedidoVentaDameFicha(
        [FromServices] IDireccionesPedidoVentaDameFicha p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod"), Required] string p_emp_cod,
        [FromRoute(Name = "ggpedtip_cod"), Required] string p_ggpedtip_cod,
        [FromRoute(Name = "n_pedido"), Required] int p_n_pedido,
        [FromRoute(Name = "tipo"), Required] DireccionesPedidoVentaDameFichaTipo p_tipo)
    {
        // tipo is bound as an enum from the last route segment, so an undefined address type fails
        // binding and ends here with 400.
        if (!ModelState.IsValid)
            return BadRequest(ModelState);

        return DireccionesPedidoVentaDameFicha(
                p_empgrupo_cod,
                p_emp_cod,
                p_ggpedtip_cod,
                p_n_pedido,
                p_tipo,
                p_casoDeUso);
    }

    /// <summary>
    /// Reads the single address of the given type for the order. The order key and the enum type
    /// together select it, and the mapped address is returned with 200.
    /// </summary>
    private IActionResult DireccionesPedidoVentaDameFicha(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggpedtip_cod,
        int p_n_pedido,
        DireccionesPedidoVentaDameFichaTipo p_tipo,
        IDireccionesPedidoVentaDameFicha p_casoDeUso)
    {
        IDireccionesPedidoVentaDameFicha.Direccion v_resultado
                = p_casoDeUso.Ejecuta(
                        p_empgrupo_cod,
                        p_emp_cod,
                        p_ggpedtip_cod,
                        p_n_pedido,
                        p_tipo
                );

        return Ok(
                v_resultado.AModeloDeRespuesta()
        );
    }

    #endregion /pedidos-venta/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}/direcciones/{tipo}

    #region /pedidos-venta/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}/direcciones/{tipo}

    /// <summary>
    /// Actualiza uno o más datos de la dirección de un tipo en un pedido de venta.
    /// </summary>
    /// <remarks>
    /// Esta operación permite actualizar datos de las direcciones pero no su tipo.
    /// Por ejemplo, no puede indicar que la dirección con tipo='F' sea en realidad de obra ('O').
    /// </remarks>
    [Authorize(Roles = "C,A")]
    [Route("/pedidos-venta/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}/direcciones/{tipo}",
            Name = "direccionesPedidoVentaActualiza")]
    [HttpPatch]
    [Consumes("application/json")]
    [Produces("application/json", ["text/plain", "application/problem+json"])]
    [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(DireccionesPedidoVentaActualizaOkDireccion))]
    [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionDireccionesPedidoVentaActualiza(
        [FromServices] IDireccionesPedidoVentaActualiza p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod"), Required] string p_emp_cod,
        [FromRoute(Name = "ggpedtip_cod"), Required] string p_ggpedtip_cod,
        [FromRoute(Name = "n_pedido"), Required] int p_n_pedido,
        [FromRoute(Name = "tipo"), Required] DireccionesPedidoVentaActualizaTipo p_tipo,
        [FromBody, Required] JsonPatchOperacion[] p_peticion)
    {
        // Updating an address needs both the address type in the route and a JSON Patch array in
        // the body; a missing or unbindable one stops here with 400.
        if (!ModelState.IsValid)
            return BadRequest(ModelState);

        return DireccionesPedidoVentaActualiza(
                p_empgrupo_cod,
                p_emp_cod,
                p_ggpedtip_cod,
                p_n_pedido,
                p_tipo,
                p_peticion,
                p_casoDeUso);
    }

    /// <summary>
    /// Sends the patch operations for the address selected by order key and type to the use case.
    /// The changed address it returns is mapped and sent back with 200.
    /// </summary>
    private IActionResult DireccionesPedidoVentaActualiza(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggpedtip_cod,
        int p_n_pedido,
        DireccionesPedidoVentaActualizaTipo p_tipo,
        JsonPatchOperacion[] p_peticion,
        IDireccionesPedidoVentaActualiza p_casoDeUso)
    {
        IDireccionesPedidoVentaActualiza.Direccion v_resultado
                = p_casoDeUso.Ejecuta(
                        p_empgrupo_cod,
                        p_emp_cod,
                        p_ggpedtip_cod,
                        p_n_pedido,
                        p_tipo,
                        p_peticion);

        return Ok(
                v_resultado.AModeloDeRespuesta()
        );
    }

    #endregion /pedidos-venta/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}/direcciones/{tipo}

    #region '/pedidos-venta/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}/direcciones'

    /// <summary>
    /// Crea la dirección de un tipo en un pedido de venta.
    /// </summary>
    [Authorize(Roles = "C,A")]
    [Route("/pedidos-venta/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}/direcciones/{tipo}",
            Name = "direccionesPedidosVentaCrea")]
    [HttpPost]
    [Consumes("application/json")]
    [Produces("application/json", ["text/plain", "application/problem+json"])]
    [ProducesResponseType(StatusCodes.Status201Created, Type = typeof(DireccionesPedidosVentaCreaCreadoDireccion))]
    [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionDireccionesPedidosVentaCrea(
        [FromServices] IDireccionesPedidosVentaCrea p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod"), Required] string p_emp_cod,
        [FromRoute(Name = "ggpedtip_cod"), Required] string p_ggpedtip_cod,
        [FromRoute(Name = "n_pedido"), Required] int p_n_pedido,
        [FromRoute(Name = "tipo"), Required] DireccionesPedidosVentaCreaTipo p_tipo,
        [FromBody, Required] DireccionesPedidosVentaCreaDireccion p_peticion)
    {
        // Address creation uses the same route template as reading and patching an address, with
        // POST. The type comes from the route, not from the body.
        if (!ModelState.IsValid)
            return BadRequest(ModelState);

        return DireccionesPedidosVentaCrea(
                p_empgrupo_cod,
                p_emp_cod,
                p_ggpedtip_cod,
                p_n_pedido,
                p_tipo,
                p_peticion,
                p_casoDeUso);
    }

    /// <summary>
    /// Creates the address of the given type for the order and answers 201 Created.
    /// </summary>
    private IActionResult DireccionesPedidosVentaCrea(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggpedtip_cod,
        int p_n_pedido,
        DireccionesPedidosVentaCreaTipo p_tipo,
        DireccionesPedidosVentaCreaDireccion p_peticion,
        IDireccionesPedidosVentaCrea p_casoDeUso)
    {
        IDireccionesPedidosVentaCrea.Direccion v_resultado
                = p_casoDeUso.Ejecuta(
                        p_empgrupo_cod,
                        p_emp_cod,
                        p_ggpedtip_cod,
                        p_n_pedido,
                        p_tipo,
                        p_peticion);

        // Every route value comes from the request rather than the result, because an address is
        // identified by its order key and type. The tipo enum value is written into the generated
        // URL by its member name.
        return CreatedAtRoute("DireccionesPedidoVentaDameFicha",
                new
                {
                        empgrupo_cod = p_empgrupo_cod,
                        emp_cod = p_emp_cod,
                        ggpedtip_cod = p_ggpedtip_cod,
                        n_pedido = p_n_pedido,
                        tipo = p_tipo
                },
                DireccionesPedidosVentaCreaCreadoDireccion.DeModeloDeCasoDeUso(v_resultado)
        );
    }

    #endregion '/pedidos-venta/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}/direcciones'

    #region '/pedidos-venta/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}/lineas'

    /// <summary>
    /// Devuelve una lista de líneas de un Pedido de venta.
    /// </summary>
    [Authorize(Roles = "A,C")]
    [Route("/pedidos-venta/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}/lineas",
            Name = "lineasPedidoVentaDameLista")]
    [HttpGet]
    [Produces("application/json", ["text/plain", "application/problem+json"])]
    [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(LineasPedidoVentaDameListaOkLinea[]))]
    [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionLineasPedidoVentaDameLista(
        [FromServices] ILineasPedidoVentaDameLista p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod"), Required] string p_emp_cod,
        [FromRoute(Name = "ggpedtip_cod"), Required] string p_ggpedtip_cod,
        [FromRoute(Name = "n_pedido"), Required] int p_n_pedido,
        [FromQuery(Name = "filtros")] string? p_filtros,
        [FromQuery(Name = "orden")] string? p_orden,
        [FromQuery(Name = "pagina")] int? p_pagina = 1,
        [FromQuery(Name = "elementos"), ElementosLimitados] int? p_elementos = null)
    {
        // The line list accepts the order key plus filters, ordering and paging, and invalid
        // values end here with 400.
        if (!ModelState.IsValid)
            return BadRequest(ModelState);

        return LineasPedidoVentaDameLista(
                p_empgrupo_cod,
                p_emp_cod,
                p_ggpedtip_cod,
                p_n_pedido,
                p_filtros: Condicion.Crea(
                        p_filtros),
                p_orden: Ordenacion.Crea(
                        p_orden),
                p_pagina: p_pagina,
                p_elementos: p_elementos,
                p_casoDeUso);
    }

    /// <summary>
    /// Returns one page of an order's lines as a plain array, with no paging headers, each mapped
    /// through AModeloDeRespuesta.
    /// </summary>
    private IActionResult LineasPedidoVentaDameLista(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggpedtip_cod,
        int p_n_pedido,
        Condicion? p_filtros,
        Ordenacion? p_orden,
        int? p_pagina,
        int? p_elementos,
        ILineasPedidoVentaDameLista p_casoDeUso)
    {
        ILineasPedidoVentaDameLista.Linea[] v_resultado
                = p_casoDeUso.Ejecuta(
                        p_empgrupo_cod,
                        p_emp_cod,
                        p_ggpedtip_cod,
                        p_n_pedido,
                        p_filtros: p_filtros,
                        p_orden: p_orden,
                        p_pagina,
                        p_elementos);

        return Ok(
                v_resultado.Select(
                        v_resultado_sub =>
                                v_resultado_sub.AModeloDeRespuesta()
                ).ToArray()
        );
    }

    /// <summary>
    /// Crea una línea de pedido de venta.
    /// </summary>
    [Authorize(Roles = "A")]
    [Route("/pedidos-venta/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}/lineas",
            Name = "lineasPedidoVentaCrea")]
    [HttpPost]
    [Consumes("application/json")]
    [Produces("application/json", ["text/plain", "application/problem+json"])]
    [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(LineasPedidoVentaCreaOkLinea))]
    [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionLineasPedidoVentaCrea(
        [FromServices] ILineasPedidoVentaCrea p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod"), Required] string p_emp_cod,
        [FromRoute(Name = "ggpedtip_cod"), Required] string p_ggpedtip_cod,
        [FromRoute(Name = "n_pedido"), Required] int p_n_pedido,
        [FromBody, Required] LineasPedidoVentaCreaLinea p_peticion)
    {
        // Only role A may create, update or delete lines, while reading lines is open to A or C.
        if (!ModelState.IsValid)
            return BadRequest(ModelState);

        return LineasPedidoVentaCrea(
                p_empgrupo_cod,
                p_emp_cod,
                p_ggpedtip_cod,
                p_n_pedido,
                p_peticion,
                p_casoDeUso);
    }

    /// <summary>
    /// Creates a line on the order given in the route. The use case chooses the new line number
    /// N_lin, which completes the Location pointing at the route named lineasPedidoVentaDameFicha,
    /// and the response is 201 Created.
    /// </summary>
    private IActionResult LineasPedidoVentaCrea(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggpedtip_cod,
        int p_n_pedido,
        LineasPedidoVentaCreaLinea p_peticion,
        ILineasPedidoVentaCrea p_casoDeUso)
    {
        ILineasPedidoVentaCrea.Linea v_resultado
                = p_casoDeUso.Ejecuta(
                        p_empgrupo_cod,
                        p_emp_cod,
                        p_ggpedtip_cod,
                        p_n_pedido,
                        p_peticion);

        // Example: group G1, company E1, type A1, order 125 and a returned N_lin of 3 give
        // Location /pedidos-venta/G1/E1/A1/125/lineas/3.
        return CreatedAtRoute("lineasPedidoVentaDameFicha",
                new
                {
                        empgrupo_cod = p_empgrupo_cod,
                        emp_cod = p_emp_cod,
                        ggpedtip_cod = p_ggpedtip_cod,
                        n_pedido = p_n_pedido,
                        n_lin = v_resultado.N_lin
                },
                LineasPedidoVentaCreaOkLinea.DeModeloDeCasoDeUso(
                        v_resultado));
    }

    #endregion '/pedidos-venta/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}/lineas'

    #region /pedidos-venta/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}/lineas/{n_lin}

    /// <summary>
    /// Devuelve una línea de pedido de venta.
    /// </summary>
    [Authorize(Roles = "A,C")]
    [Route("/pedidos-venta/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}/lineas/{n_lin}",
            Name = "lineasPedidoVentaDameFicha")]
    [HttpGet]
    [Produces("application/json", ["text/plain", "application/problem+json"])]
    [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(LineasPedidoVentaDameFichaOkLinea))]
    [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionLineasPedidoVentaDameFicha(
        [FromServices] ILineasPedidoVentaDameFicha p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod"), Required] string p_emp_cod,
        [FromRoute(Name = "ggpedtip_cod"), Required] string p_ggpedtip_cod,
        [FromRoute(Name = "n_pedido"), Required] int p_n_pedido,
        [FromRoute(Name = "n_lin"), Required] int p_n_lin)
    {
        // n_lin binds as int like n_pedido. A non-numeric segment still selects this route and
        // fails binding, which ends the request here with 400.
        if (!ModelState.IsValid)
            return BadRequest(ModelState);

        return LineasPedidoVentaDameFicha(
                p_empgrupo_cod,
                p_emp_cod,
                p_ggpedtip_cod,
                p_n_pedido,
                p_n_lin,
                p_casoDeUso);
    }

    /// <summary>
    /// Reads one line using the order key plus the line number, and returns the mapped line with
    /// 200. Its route Name is the Location target used by line creation.
    /// </summary>
    private IActionResult LineasPedidoVentaDameFicha(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggpedtip_cod,
        int p_n_pedido,
        int p_n_lin,
        ILineasPedidoVentaDameFicha p_casoDeUso)
    {
        ILineasPedidoVentaDameFicha.Linea v_resultado
                = p_casoDeUso.Ejecuta(
                        p_empgrupo_cod,
                        p_emp_cod,
                        p_ggpedtip_cod,
                        p_n_pedido,
                        p_n_lin
                );

        return Ok(
                v_resultado.AModeloDeRespuesta()
        );
    }

    /// <summary>
    /// Actualiza uno o más datos de una línea de pedido de venta. 
    /// </summary>
    /// <remarks>
    /// Existen ciertas restricciones en algunos campos, por ejemplo: el campo 'Fechacab' no debe cambiarse.
    /// </remarks>
    [Authorize(Roles = "A")]
    [Route("/pedidos-venta/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}/lineas/{n_lin}",
            Name = "lineasPedidoVentaActualiza")]
    [HttpPatch]
    [Consumes("application/json")]
    [Produces("application/json", ["text/plain", "application/problem+json"])]
    [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(LineasPedidoVentaActualizaOkLinea))]
    [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionLineasPedidoVentaActualiza(
        [FromServices] ILineasPedidoVentaActualiza p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod"), Required] string p_emp_cod,
        [FromRoute(Name = "ggpedtip_cod"), Required] string p_ggpedtip_cod,
        [FromRoute(Name = "n_pedido"), Required] int p_n_pedido,
        [FromRoute(Name = "n_lin"), Required] int p_n_lin,
        [FromBody, Required] JsonPatchOperacion[] p_peticion)
    {
        // Line patching requires the five-part line key in the route and a JSON Patch array in the
        // body.
        if (!ModelState.IsValid)
            return BadRequest(ModelState);

        return LineasPedidoVentaActualiza(
                p_empgrupo_cod,
                p_emp_cod,
                p_ggpedtip_cod,
                p_n_pedido,
                p_n_lin,
                p_peticion,
                p_casoDeUso);
    }

    /// <summary>
    /// Applies the patch operations to one line through the use case and returns the changed line,
    /// mapped, with 200.
    /// </summary>
    private IActionResult LineasPedidoVentaActualiza(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggpedtip_cod,
        int p_n_pedido,
        int p_n_lin,
        JsonPatchOperacion[] p_peticion,
        ILineasPedidoVentaActualiza p_casoDeUso)
    {
        ILineasPedidoVentaActualiza.Linea v_resultado
                = p_casoDeUso.Ejecuta(
                        p_empgrupo_cod,
                        p_emp_cod,
                        p_ggpedtip_cod,
                        p_n_pedido,
                        p_n_lin,
                        p_peticion);

        return Ok(
                v_resultado.AModeloDeRespuesta()
        );
    }

    /// <summary>
    /// Borra una línea de pedido de venta.
    /// </summary>
    [Authorize(Roles = "A")]
    [Route("/pedidos-venta/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}/lineas/{n_lin}",
            Name = "lineasPedidoVentaBorra")]
    [HttpDelete]
    [Produces("application/json", ["text/plain", "application/problem+json"])]
    [ProducesResponseType(StatusCodes.Status204NoContent)]
    [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionLineasPedidoVentaBorra(
        [FromServices] ILineasPedidoVentaBorra p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod"), Required] string p_emp_cod,
        [FromRoute(Name = "ggpedtip_cod"), Required] string p_ggpedtip_cod,
        [FromRoute(Name = "n_pedido"), Required] int p_n_pedido,
        [FromRoute(Name = "n_lin"), Required] int p_n_lin)
    {
        // Line deletion is restricted to role A, like line creation and patching.
        if (!ModelState.IsValid)
            return BadRequest(ModelState);

        return LineasPedidoVentaBorra(
                p_empgrupo_cod,
                p_emp_cod,
                p_ggpedtip_cod,
                p_n_pedido,
                p_n_lin,
                p_casoDeUso);
    }

    /// <summary>
    /// Deletes one line through the use case. Nothing is returned to inspect, so the answer is 204
    /// No Content whenever Ejecuta returns normally.
    /// </summary>
    private IActionResult LineasPedidoVentaBorra(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggpedtip_cod,
        int p_n_pedido,
        int p_n_lin,
        ILineasPedidoVentaBorra p_casoDeUso)
    {
        p_casoDeUso.Ejecuta(
                p_empgrupo_cod,
                p_emp_cod,
                p_ggpedtip_cod,
                p_n_pedido,
                p_n_lin);

        return NoContent();
    }

    #endregion /pedidos-venta/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}/lineas/{n_lin}
    
    #region /pedidos-venta/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}/copias

    /// <summary>
    /// Copias de pedidos de venta.
    /// </summary>
    [Authorize(Roles = "A,C")]
    [Route("/pedidos-venta/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}/copias",
            Name = "pedidosVentaCopia")]
    [HttpPost]
    [Consumes("application/json")]
    [Produces("application/json", ["text/plain", "application/problem+json"])]
    [ProducesResponseType(StatusCodes.Status201Created, Type = typeof(PedidosVentaCopiaCreadoPedido))]
    [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionPedidosVentaCopia(
        [FromServices] IPedidosVentaCopia p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod"), Required] string p_emp_cod,
        [FromRoute(Name = "ggpedtip_cod"), Required] string p_ggpedtip_cod,
        [FromRoute(Name = "n_pedido"), Required] int p_n_pedido,
        [FromBody, Required] PedidosVentaCopiaCopia p_peticion)
    {
        // A copy needs the source order's key in the route and a copy request in the body.
        if (!ModelState.IsValid)
            return BadRequest(ModelState);

        return PedidosVentaCopia(
                p_empgrupo_cod,
                p_emp_cod,
                p_ggpedtip_cod,
                p_n_pedido,
                p_peticion,
                p_casoDeUso);
    }

    /// <summary>
    /// Copies the order given in the route through the use case and answers 201 Created with the
    /// new order converted by DeModeloDeCasoDeUso.
    /// </summary>
    private IActionResult PedidosVentaCopia(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggpedtip_cod,
        int p_n_pedido,
        PedidosVentaCopiaCopia p_peticion,
        IPedidosVentaCopia p_casoDeUso)
    {
        IPedidosVentaCopia.Pedido v_resultado
                = p_casoDeUso.Ejecuta(
                        p_empgrupo_cod,
                        p_emp_cod,
                        p_ggpedtip_cod,
                        p_n_pedido,
                        p_peticion);
        
        // The Location keeps the order type taken from the request route and only takes the new
        // number from the result. Example: copying A1/125 with a returned N_pedido of 130 gives
        // /pedidos-venta/G1/E1/A1/130.
        return CreatedAtRoute("pedidosVentaDameFicha",
                new
                {
                        empgrupo_cod = p_empgrupo_cod,
                        emp_cod = p_emp_cod,
                        ggpedtip_cod = p_ggpedtip_cod,
                        n_pedido = v_resultado.N_pedido
                },
                PedidosVentaCopiaCreadoPedido.DeModeloDeCasoDeUso(
                        v_resultado));
    }

    #endregion /pedidos-venta/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}/copias

    #region /pedidos-venta/{empgrupo_cod}/{emp_cod}/validaciones

    /// <summary>
    /// Valida un pedido de venta.
    /// </summary>
    /// <remarks>
    /// Esta operación permite tanto una validación del pedido completo, recibiendo todas sus propiedades, o solo de aquellas propiedades cuyo valor pasa en la petición.
    /// 
    /// Cuando se utiliza la acción sobre aquellas propiedades cuyo valor pasa en la petición, los elementos del array deben ser de la forma:
    /// 
    ///     [
    ///       {
    ///         "op": "add|replace|copy|test|move|remove",
    ///         "path": "propiedad modificada",
    ///         "value": "valor"
    ///       }
    ///     ]
    /// 
    /// Donde "op" indica la operación a realizar, "path" señala la propiedad a crear, reemplazar, copiar, mover o eliminar y "value" representa el nuevo valor del "path", un campo booleano cuando la operación es un test, 
    /// o el path de origen en una copia o un movimiento.
    /// 
    /// Más información sobre el [protocolo JSON-PATCH](https://tools.ietf.org/html/rfc6902)
    /// </remarks>
    [Authorize(Roles = "A")]
    [Route("/pedidos-venta/{empgrupo_cod}/{emp_cod}/validaciones",
            Name = "pedidosVentaValida")]
    [HttpPost]
    [Consumes("application/json")]
    [Produces("application/json", ["application/json-patch+json", "text/plain", "application/problem+json"])]
    [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(Pedido))]
    [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(JsonPatchOperacion[]))]
    [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionPedidosVentaValida(
        [FromServices] IPedidosVentaValida p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod"), Required] string p_emp_cod,
        [FromBody, Required] PedidosVentaValidaValidacion p_peticion)
    {
        // Validation is restricted to role A. The body is bound as one
        // PedidosVentaValidaValidacion whatever form the caller uses, and binding failures end
        // here with 400.
        if (!ModelState.IsValid)
            return BadRequest(ModelState);

        return PedidosVentaValida(
                p_empgrupo_cod,
                p_emp_cod,
                p_peticion,
                p_casoDeUso);
    }

    /// <summary>
    /// Picks between two use-case entry points by the Accept header. EjecutaJsonPatch yields patch
    /// operations returned as they are, while Ejecuta yields an order that is mapped with
    /// AModeloDeRespuesta. Both paths answer 200.
    /// </summary>
    private IActionResult PedidosVentaValida(
        string p_empgrupo_cod,
        string p_emp_cod,
        PedidosVentaValidaValidacion p_peticion,
        IPedidosVentaValida p_casoDeUso)
    {

        // A request without an Accept header is treated as asking for application/json and takes
        // the full-order path.
        if (!HttpContext.Request.Headers.TryGetValue("Accept", out var v_accept))
            v_accept = "application/json";

        // StringValues compared with a string must hold exactly one value that matches ordinally.
        // Only a header that is precisely application/json-patch+json selects this branch; a list
        // of types, a media-type parameter, different casing or a repeated header falls through to
        // the full order.
        if (v_accept == "application/json-patch+json")
        {
            var v_resultadoDiferencias
                = p_casoDeUso.EjecutaJsonPatch(
                        p_empgrupo_cod,
                        p_emp_cod,
                        p_peticion);
            // The operations are not mapped to a response model; they are serialised as the use
            // case returns them.
            return Ok(v_resultadoDiferencias);
        }
        
        var v_resultado
                = p_casoDeUso.Ejecuta(
                        p_empgrupo_cod,
                        p_emp_cod,
                        p_peticion);
        // In the full-order path, the validated order is mapped with AModeloDeRespuesta, like the
        // read endpoints, before it is returned.
        return Ok(
                v_resultado.AModeloDeRespuesta()
        );
        
    }
    #endregion /pedidos-venta/{empgrupo_cod}/{emp_cod}/validaciones
}
