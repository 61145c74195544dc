/*
 * Serves a set of read-only HTTP GET endpoints, each returning an array of catalog entries
 * produced by an injected use-case object. Most public actions follow the same path. ASP.NET Core
 * binds the route and query values, and the action stops with 400 if ModelState holds any error.
 * Otherwise it builds a Condicion from the raw filtros string and an Ordenacion from the raw orden
 * string and passes them, with the page and element-count values, to a private helper. The helper
 * calls the use case's Ejecuta, maps each returned item to its response model, copies the result
 * into an array and returns it with status 200. The controller keeps no fields, so requests share
 * nothing beyond what dependency injection supplies.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;
using Dalrazo.Filtros;
using Dalrazo.Mvc.Atributos;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Ajustes;

/// <summary>
/// [ApiController] makes attribute routing mandatory for these actions and infers binding sources.
/// Unless turned off in configuration, it also answers invalid model state with an automatic 400
/// before an action body runs. The class derives from ControllerBase, so results are built with Ok
/// and BadRequest and there is no view support. There is no constructor: each action takes its use
/// case through a [FromServices] parameter, resolved from the container for that request.
/// </summary>
[ApiController]
public class AjustesController : ControllerBase
{
    /// <summary>
    /// GET /ajustes is open only to authenticated users in role "AD"; other users are rejected by
    /// authorization before the action runs. Unlike every other endpoint here, it takes no filter,
    /// order or paging values. The leading slash makes the template absolute, and the route name
    /// ajustesDameLista lets link generation target it; route names must stay unique across the
    /// application.
    /// </summary>
    [Authorize(Roles = "AD")]
    [Route("/ajustes", Name = "ajustesDameLista")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(typeof(AjustesDameListaOkAjuste[]), StatusCodes.Status200OK)]
    [ProducesResponseType(typeof(string), StatusCodes.Status400BadRequest)]
    [ValidacionDeModelo]
    public IActionResult AccionAjustesDameLista([FromServices] IAjustesDameLista p_casoDeUso)
    {
        // Any error already recorded in ModelState ends the request here with 400, so the use case
        // is never invoked on that path.
        if (ModelState.IsValid.Equals(false))
        {
            // BadRequest given a ModelStateDictionary wraps it in a SerializableError, so the
            // response body maps each failing key to its list of error messages.
            return BadRequest(ModelState);
        }

        // Validation has passed by this point. From here the helper does the use-case call and
        // result shaping, leaving binding concerns in the action.
        return AjustesDameLista(p_casoDeUso);
    }

    /// <summary>
    /// Runs the parameterless Ejecuta and copies two properties of each returned item into the
    /// response type.
    /// </summary>
    private IActionResult AjustesDameLista(IAjustesDameLista p_casoDeUso)
    {
        // Select keeps the use case's order, and ToArray enumerates the sequence now, inside the
        // action, rather than later during serialization. Two items (Categoria A, Seccion X) and
        // (Categoria B, Seccion Y) become a two-element array in that order, each built with
        // Categoria first and Seccion second. If Ejecuta returned null, Select would throw
        // ArgumentNullException and the request would fail. No try/catch surrounds the call, so
        // any exception from Ejecuta also propagates out of the action.
        AjustesDameListaOkAjuste[] retorno = p_casoDeUso.Ejecuta().Select(p => new AjustesDameListaOkAjuste(p.Categoria, p.Seccion)).ToArray();

        // Ok always yields status 200, so an empty result is sent as an empty array rather than as
        // 404.
        return Ok(retorno);
    }

    /// <summary>
    /// GET /ajustes/tipos-clasificacion-cliente only needs an authenticated user, with no role
    /// check. filtros and orden arrive as raw strings. When its key is absent, pagina takes its
    /// default of 1 and elementos takes null. elementos also carries ElementosLimitados; if that
    /// attribute records an error, the error surfaces through ModelState below.
    /// </summary>
    [Authorize]
    [Route("/ajustes/tipos-clasificacion-cliente", Name = "ajustesDameListaTiposClasificacionCliente")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(typeof(AjustesDameListaTiposClasificacionClienteOkTipoClasificacionCliente[]), StatusCodes.Status200OK)]
    [ProducesResponseType(typeof(string), StatusCodes.Status400BadRequest)]
    [ValidacionDeModelo]
    public IActionResult AccionAjustesDameListaTiposClasificacionCliente([FromServices] IAjustesDameListaTiposClasificacionCliente p_casoDeUso,
                                                                         [FromQuery(Name = "filtros")] string p_filtros,
                                                                         [FromQuery(Name = "orden")] string p_orden,
                                                                         [FromQuery(Name = "pagina")] int? p_pagina = 1,
                                                                         [FromQuery(Name = "elementos")] [ElementosLimitados] int? p_elementos = null)
    {
        // For example, ?pagina=abc cannot bind to int?, so binding records an error under pagina.
        // This branch then returns 400 without calling Condicion.Crea or the use case.
        if (ModelState.IsValid.Equals(false))
        {
            return BadRequest(ModelState);
        }

        // Arguments are evaluated left to right, so Condicion.Crea runs before Ordenacion.Crea,
        // and both run only after validation. pagina and elementos pass through untouched: an
        // omitted pagina reaches the use case as 1, and no range check is applied here, so a value
        // such as 0 or -3 goes through as given.
        return AjustesDameListaTiposClasificacionCliente(Condicion.Crea(p_filtros),
                                                         Ordenacion.Crea(p_orden),
                                                         p_pagina,
                                                         p_elementos,
                                                         p_casoDeUso);
    }

    /// <summary>
    /// Takes the already built Condicion and Ordenacion plus the raw paging values, and turns the
    /// use case's items into response models.
    /// </summary>
    private IActionResult AjustesDameListaTiposClasificacionCliente(Condicion p_filtros,
                                                                    Ordenacion p_orden,
                                                                    int? p_pagina,
                                                                    int? p_elementos,
                                                                    IAjustesDameListaTiposClasificacionCliente p_casoDeUso)
    {
        // The use case receives filter, order, page and element count in that order.
        // ModeloDeRespuesta on each item must return
        // AjustesDameListaTiposClasificacionClienteOkTipoClasificacionCliente, or the array
        // assignment would not compile.
        AjustesDameListaTiposClasificacionClienteOkTipoClasificacionCliente[] retorno = p_casoDeUso.Ejecuta(p_filtros, p_orden, p_pagina, p_elementos)
                                                                                                   .Select(p => p.ModeloDeRespuesta()).ToArray();

        // Returns 200 with the mapped array; a use case that yields no items produces [].
        return Ok(retorno);
    }

    /// <summary>
    /// GET /ajustes/valores-clasificacion-cliente/{ggclatip_cod} is open to any authenticated user.
    /// The path segment binds to p_ggclatip_cod and is marked Required. The template has no
    /// optional marker, so a request without that segment does not match this route at all.
    /// </summary>
    [Authorize]
    [Route("/ajustes/valores-clasificacion-cliente/{ggclatip_cod}", Name = "ajustesDameListaValoresClasificacionCliente")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(typeof(AjustesDameListaValoresClasificacionClienteOkValorClasificacionCliente[]), StatusCodes.Status200OK)]
    [ProducesResponseType(typeof(string), StatusCodes.Status400BadRequest)]
    [ValidacionDeModelo]
    public IActionResult AccionAjustesDameListaValoresClasificacionCliente([FromServices] IAjustesDameListaValoresClasificacionCliente p_casoDeUso,
                                                                           [FromRoute(Name = "ggclatip_cod")] [Required] string p_ggclatip_cod,
                                                                           [FromQuery(Name = "filtros")] string p_filtros,
                                                                           [FromQuery(Name = "orden")] string p_orden,
                                                                           [FromQuery(Name = "pagina")] int? p_pagina = 1,
                                                                           [FromQuery(Name = "elementos")] [ElementosLimitados] int? p_elementos = null)
    {
        // Besides paging values that fail to parse, a Required failure on ggclatip_cod would also
        // be rejected here.
        if (ModelState.IsValid.Equals(false))
        {
            return BadRequest(ModelState);
        }

        // The route value goes first, ahead of the Condicion and Ordenacion built here. This order
        // must match the helper's parameter list, which takes the code as its first parameter.
        return AjustesDameListaValoresClasificacionCliente(p_ggclatip_cod,
                                                           Condicion.Crea(p_filtros),
                                                           Ordenacion.Crea(p_orden),
                                                           p_pagina,
                                                           p_elementos,
                                                           p_casoDeUso);
    }


    /// <summary>
    /// Same flow as the type listings, with ggclatip_cod as an extra leading argument that the use
    /// case receives before the filters.
    /// </summary>
    private IActionResult AjustesDameListaValoresClasificacionCliente(string p_ggclatip_cod,
                                                                      Condicion p_filtros,
                                                                      Ordenacion p_orden,
                                                                      int? p_pagina,
                                                                      int? p_elementos,
                                                                      IAjustesDameListaValoresClasificacionCliente p_casoDeUso)
    {
        // Ejecuta gets five arguments: ggclatip_cod, filter, order, page and count. Each item is
        // then mapped with ModeloDeRespuesta, keeping the use case's order.
        AjustesDameListaValoresClasificacionClienteOkValorClasificacionCliente[] retorno = p_casoDeUso.Ejecuta(p_ggclatip_cod, p_filtros, p_orden, p_pagina, p_elementos)
                                                                                                      .Select(p => p.ModeloDeRespuesta()).ToArray();

        // Returns 200 even when no values exist for the given code; the response is then an empty
        // array.
        return Ok(retorno);
    }

    /// <summary>
    /// GET /ajustes/tipos-clasificacion-articulo is open to authenticated users of any role. Its
    /// query contract matches the client classification types: filtros, orden, pagina (1 when
    /// omitted) and elementos (null when omitted).
    /// </summary>
    [Authorize]
    [Route("/ajustes/tipos-clasificacion-articulo", Name = "ajustesDameListaTiposClasificacionArticulo")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(typeof(AjustesDameListaTiposClasificacionArticuloOkTipoClasificacionArticulo[]), StatusCodes.Status200OK)]
    [ProducesResponseType(typeof(string), StatusCodes.Status400BadRequest)]
    [ValidacionDeModelo]
    public IActionResult AccionAjustesDameListaTiposClasificacionArticulo([FromServices] IAjustesDameListaTiposClasificacionArticulo p_casoDeUso,
                                                                          [FromQuery(Name = "filtros")] string p_filtros,
                                                                          [FromQuery(Name = "orden")] string p_orden,
                                                                          [FromQuery(Name = "pagina")] int? p_pagina = 1,
                                                                          [FromQuery(Name = "elementos")] [ElementosLimitados] int? p_elementos = null)
    {
        // A binding or validation failure on any query value stops the request here, before any
        // Condicion or Ordenacion object is created.
        if (ModelState.IsValid.Equals(false))
        {
            return BadRequest(ModelState);
        }

        // Builds the filter and order objects from the raw strings and hands them on with the
        // untouched paging values.
        return AjustesDameListaTiposClasificacionArticulo(Condicion.Crea(p_filtros),
                                                          Ordenacion.Crea(p_orden),
                                                          p_pagina,
                                                          p_elementos,
                                                          p_casoDeUso);
    }

    /// <summary>
    /// Calls the article classification type use case and shapes its items for the response.
    /// </summary>
    private IActionResult AjustesDameListaTiposClasificacionArticulo(Condicion p_filtros,
                                                                     Ordenacion p_orden,
                                                                     int? p_pagina,
                                                                     int? p_elementos,
                                                                     IAjustesDameListaTiposClasificacionArticulo p_casoDeUso)
    {
        // ToArray enumerates the use case's result immediately, so a failure while reading the
        // items happens within this method rather than inside the response writer.
        AjustesDameListaTiposClasificacionArticuloOkTipoClasificacionArticulo[] retorno = p_casoDeUso.Ejecuta(p_filtros, p_orden, p_pagina, p_elementos)
                                                                                                   .Select(p => p.ModeloDeRespuesta()).ToArray();

        // Status 200 carries the array of
        // AjustesDameListaTiposClasificacionArticuloOkTipoClasificacionArticulo entries.
        return Ok(retorno);
    }

    /// <summary>
    /// GET /ajustes/valores-clasificacion-articulo/{gaclatip_cod} mirrors the client classification
    /// values endpoint for articles. It is open to any authenticated user and requires the
    /// gaclatip_cod path segment.
    /// </summary>
    [Authorize]
    [Route("/ajustes/valores-clasificacion-articulo/{gaclatip_cod}", Name = "ajustesDameListaValoresClasificacionArticulo")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(typeof(AjustesDameListaValoresClasificacionArticuloOkValorClasificacionArticulo[]), StatusCodes.Status200OK)]
    [ProducesResponseType(typeof(string), StatusCodes.Status400BadRequest)]
    [ValidacionDeModelo]
    public IActionResult AccionAjustesDameListaValoresClasificacionArticulo([FromServices] IAjustesDameListaValoresClasificacionArticulo p_casoDeUso,
                                                                            [FromRoute(Name = "gaclatip_cod")] [Required] string p_gaclatip_cod,
                                                                            [FromQuery(Name = "filtros")] string p_filtros,
                                                                            [FromQuery(Name = "orden")] string p_orden,
                                                                            [FromQuery(Name = "pagina")] int? p_pagina = 1,
                                                                            [FromQuery(Name = "elementos")] [ElementosLimitados] int? p_elementos = null)
    {
        // Rejects the request with 400 when ModelState is invalid, for example when ?elementos=ten
        // cannot bind to int?.
        if (ModelState.IsValid.Equals(false))
        {
            return BadRequest(ModelState);
        }

        // gaclatip_cod is forwarded unchanged as the first argument; only filtros and orden are
        // converted before the helper call.
        return AjustesDameListaValoresClasificacionArticulo(p_gaclatip_cod,
                                                            Condicion.Crea(p_filtros),
                                                            Ordenacion.Crea(p_orden),
                                                            p_pagina,
                                                            p_elementos,
                                                            p_casoDeUso);
    }


    /// <summary>
    /// Runs the article classification value use case for one gaclatip_cod and maps the result.
    /// </summary>
    private IActionResult AjustesDameListaValoresClasificacionArticulo(string p_gaclatip_cod,
                                                                       Condicion p_filtros,
                                                                       Ordenacion p_orden,
                                                                       int? p_pagina,
                                                                       int? p_elementos,
                                                                       IAjustesDameListaValoresClasificacionArticulo p_casoDeUso)
    {
        // The code, filter, order, page and count reach Ejecuta in that order. Each result item
        // supplies its own response model through ModeloDeRespuesta.
        AjustesDameListaValoresClasificacionArticuloOkValorClasificacionArticulo[] retorno = p_casoDeUso.Ejecuta(p_gaclatip_cod, p_filtros, p_orden, p_pagina, p_elementos)
                                                                                                       .Select(p => p.ModeloDeRespuesta()).ToArray();

        // Returns 200 with the array, whose length is whatever the use case yields for the given
        // page.
        return Ok(retorno);
    }


    /// <summary>
    /// GET /ajustes/tipos-oferta-venta/{empgrupo_cod} requires role "AD". Without authentication
    /// the request is challenged, and an authenticated user outside the role is forbidden; either
    /// way the action never runs. empgrupo_cod is a required path segment.
    /// </summary>
    [Authorize(Roles = "AD")]
    [Route("/ajustes/tipos-oferta-venta/{empgrupo_cod}", Name = "ajustesDameListaTiposOfertaVenta")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(typeof(AjustesDameListaTiposOfertaVentaOkTipoOfertaVenta[]), StatusCodes.Status200OK)]
    [ProducesResponseType(typeof(string), StatusCodes.Status400BadRequest)]
    [ValidacionDeModelo]
    public IActionResult AccionAjustesDameListaTiposOfertaVenta([FromServices] IAjustesDameListaTiposOfertaVenta p_casoDeUso,
                                                                 [FromRoute(Name = "empgrupo_cod")] [Required] string p_empgrupo_cod,
                                                          [FromQuery(Name = "filtros")] string p_filtros,
                                                          [FromQuery(Name = "orden")] string p_orden,
                                                                 [FromQuery(Name = "pagina")] int? p_pagina = 1,
                                                                 [FromQuery(Name = "elementos")] [ElementosLimitados] int? p_elementos = null)
    {
        // With empgrupo_cod always present once the route matches, this branch mainly catches
        // paging values that fail to bind.
        if (ModelState.IsValid.Equals(false))
        {
            return BadRequest(ModelState);
        }

        // Passes empgrupo_cod first, followed by the Condicion and Ordenacion built from filtros
        // and orden and the two paging values.
        return AjustesDameListaTiposOfertaVenta(p_empgrupo_cod,
                                                 Condicion.Crea(p_filtros),
                                                 Ordenacion.Crea(p_orden),
                                                 p_pagina,
                                                 p_elementos,
                                                 p_casoDeUso);
    }

    /// <summary>
    /// Executes the sales offer type use case for one empgrupo_cod and maps each result.
    /// </summary>
    private IActionResult AjustesDameListaTiposOfertaVenta(string p_empgrupo_cod,
                                                           Condicion p_filtros,
                                                           Ordenacion p_orden,
                                                           int? p_pagina,
                                                           int? p_elementos,
                                                           IAjustesDameListaTiposOfertaVenta p_casoDeUso)
    {
        // Ejecuta receives empgrupo_cod, filter, order, page and count. ModeloDeRespuesta must
        // yield AjustesDameListaTiposOfertaVentaOkTipoOfertaVenta for each item.
        AjustesDameListaTiposOfertaVentaOkTipoOfertaVenta[] retorno = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_filtros, p_orden, p_pagina, p_elementos)
                                                                    .Select(p => p.ModeloDeRespuesta()).ToArray();

        // Returns 200 with the mapped sales offer types, or an empty array.
        return Ok(retorno);
    }

    /// <summary>
    /// GET /ajustes/tipos-pedido-venta/{empgrupo_cod} is restricted to role "AD" and shares the
    /// empgrupo_cod route parameter and query contract of the sales offer type endpoint.
    /// </summary>
    [Authorize(Roles = "AD")]
    [Route("/ajustes/tipos-pedido-venta/{empgrupo_cod}", Name = "ajustesDameListaTiposPedidoVenta")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(typeof(AjustesDameListaTiposPedidoVentaOkTipoPedidoVenta[]), StatusCodes.Status200OK)]
    [ProducesResponseType(typeof(string), StatusCodes.Status400BadRequest)]
    [ValidacionDeModelo]
    public IActionResult AccionAjustesDameListaTiposPedidoVenta([FromServices] IAjustesDameListaTiposPedidoVenta p_casoDeUso,
                                                                 [FromRoute(Name = "empgrupo_cod")] [Required] string p_empgrupo_cod,
                                                          [FromQuery(Name = "filtros")] string p_filtros,
                                                          [FromQuery(Name = "orden")] string p_orden,
                                                                 [FromQuery(Name = "pagina")] int? p_pagina = 1,
                                                                 [FromQuery(Name = "elementos")] [ElementosLimitados] int? p_elementos = null)
    {
        // Invalid bound values return 400 with the error dictionary; nothing past this point runs
        // in that case.
        if (ModelState.IsValid.Equals(false))
        {
            return BadRequest(ModelState);
        }

        // Condicion.Crea(filtros) then Ordenacion.Crea(orden) run in that order before the helper
        // receives them alongside empgrupo_cod.
        return AjustesDameListaTiposPedidoVenta(p_empgrupo_cod,
                                                 Condicion.Crea(p_filtros),
                                                 Ordenacion.Crea(p_orden),
                                                 p_pagina,
                                                 p_elementos,
                                                 p_casoDeUso);
    }

    /// <summary>
    /// Calls the sales order type use case and converts its items into response models.
    /// </summary>
    private IActionResult AjustesDameListaTiposPedidoVenta(string p_empgrupo_cod,
                                                           Condicion p_filtros,
                                                           Ordenacion p_orden,
                                                           int? p_pagina,
                                                           int? p_elementos,
                                                           IAjustesDameListaTiposPedidoVenta p_casoDeUso)
    {
        // With pagina 2 and elementos 5, the use case receives 2 and 5 exactly as bound, since
        // this controller does no paging arithmetic of its own.
        AjustesDameListaTiposPedidoVentaOkTipoPedidoVenta[] retorno = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_filtros, p_orden, p_pagina, p_elementos)
                                                                    .Select(p => p.ModeloDeRespuesta()).ToArray();

        // Returns 200 with the sales order types produced for that page.
        return Ok(retorno);
    }

    /// <summary>
    /// GET /ajustes/almacenes/{empgrupo_cod} lists entries for one empgrupo_cod. Unlike the sales
    /// order and offer endpoints, it needs only authentication, not role "AD".
    /// </summary>
    [Authorize]
    [Route("/ajustes/almacenes/{empgrupo_cod}", Name = "ajustesDameListaAlmacenes")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(typeof(AjustesDameListaAlmacenesOkAlmacen[]), StatusCodes.Status200OK)]
    [ProducesResponseType(typeof(string), StatusCodes.Status400BadRequest)]
    [ValidacionDeModelo]
    public IActionResult AccionAjustesDameListaAlmacenes([FromServices] IAjustesDameListaAlmacenes p_casoDeUso,
                                                         [FromRoute(Name = "empgrupo_cod")] [Required] string p_empgrupo_cod,
                                                         [FromQuery(Name = "filtros")] string p_filtros,
                                                         [FromQuery(Name = "orden")] string p_orden,
                                                         [FromQuery(Name = "pagina")] int? p_pagina = 1,
                                                         [FromQuery(Name = "elementos")] [ElementosLimitados] int? p_elementos = null)
    {
        // Stops with 400 when ModelState carries any error from binding the route or query values.
        if (ModelState.IsValid.Equals(false))
        {
            return BadRequest(ModelState);
        }

        // Hands empgrupo_cod, the built Condicion and Ordenacion, and the paging values to the
        // helper in its declared parameter order.
        return AjustesDameListaAlmacenes(p_empgrupo_cod,
                                         Condicion.Crea(p_filtros),
                                         Ordenacion.Crea(p_orden),
                                         p_pagina,
                                         p_elementos,
                                         p_casoDeUso);
    }

    /// <summary>
    /// Runs the warehouse use case and maps each returned item to
    /// AjustesDameListaAlmacenesOkAlmacen.
    /// </summary>
    private IActionResult AjustesDameListaAlmacenes(string p_empgrupo_cod,
                                                   Condicion p_filtros,
                                                   Ordenacion p_orden,
                                                   int? p_pagina,
                                                   int? p_elementos,
                                                   IAjustesDameListaAlmacenes p_casoDeUso)
    {
        // The mapping is one-to-one, so the response has exactly as many entries as the use case
        // returned, in the same order.
        AjustesDameListaAlmacenesOkAlmacen[] retorno = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_filtros, p_orden, p_pagina, p_elementos)
                                                                  .Select(p => p.ModeloDeRespuesta()).ToArray();

        // Returns 200 with the mapped array.
        return Ok(retorno);
    }

    /// <summary>
    /// GET /ajustes/tipos-observacion-articulo has no path parameter and is open to any
    /// authenticated user. Filtering, ordering and paging come only from the query string.
    /// </summary>
    [Authorize]
    [Route("/ajustes/tipos-observacion-articulo", Name = "ajustesDameListaTiposObservacionArticulo")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(typeof(AjustesDameListaTiposObservacionArticuloOkTiposObservacionArticulo[]), StatusCodes.Status200OK)]
    [ProducesResponseType(typeof(string), StatusCodes.Status400BadRequest)]
    [ValidacionDeModelo]
    public IActionResult AccionAjustesDameListaTiposObservacionArticulo([FromServices] IAjustesDameListaTiposObservacionArticulo p_casoDeUso,
                                                                        [FromQuery(Name = "filtros")] string p_filtros,
                                                                        [FromQuery(Name = "orden")] string p_orden,
                                                                        [FromQuery(Name = "pagina")] int? p_pagina = 1,
                                                                        [FromQuery(Name = "elementos")] [ElementosLimitados] int? p_elementos = null)
    {
        // Rejects requests whose query values failed binding or validation before any filter or
        // order object is built.
        if (ModelState.IsValid.Equals(false))
        {
            return BadRequest(ModelState);
        }

        // Converts the raw filtros and orden strings and forwards them with pagina and elementos.
        return AjustesDameListaTiposObservacionArticulo(Condicion.Crea(p_filtros),
                                                        Ordenacion.Crea(p_orden),
                                                        p_pagina,
                                                        p_elementos,
                                                        p_casoDeUso);
    }

    /// <summary>
    /// Calls the article observation type use case and shapes the result.
    /// </summary>
    private IActionResult AjustesDameListaTiposObservacionArticulo(Condicion p_filtros,
                                                                   Ordenacion p_orden,
                                                                   int? p_pagina,
                                                                   int? p_elementos,
                                                                   IAjustesDameListaTiposObservacionArticulo p_casoDeUso)
    {
        // Each item's ModeloDeRespuesta produces an
        // AjustesDameListaTiposObservacionArticuloOkTiposObservacionArticulo, and the sequence is
        // copied into an array at once.
        AjustesDameListaTiposObservacionArticuloOkTiposObservacionArticulo[] retorno = p_casoDeUso.Ejecuta(p_filtros, p_orden, p_pagina, p_elementos)
                                                                                                  .Select(p => p.ModeloDeRespuesta()).ToArray();

        // Returns 200 with the array; no matching types gives an empty array.
        return Ok(retorno);
    }


    /// <summary>
    /// GET /ajustes/tipos-observacion-cliente, registered under the route name
    /// ajustesDameListaTiposObservacionClienteVenta. Link generation uses that name while clients
    /// call the path, so changing either one affects a different set of callers. Any authenticated
    /// user may call it.
    /// </summary>
    [Authorize]
    [Route("/ajustes/tipos-observacion-cliente", Name = "ajustesDameListaTiposObservacionClienteVenta")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(typeof(AjustesDameListaTiposObservacionClienteVentaOkTiposObservacionCliente[]), StatusCodes.Status200OK)]
    [ProducesResponseType(typeof(string), StatusCodes.Status400BadRequest)]
    [ValidacionDeModelo]
    public IActionResult AccionAjustesDameListaTiposObservacionClienteVenta([FromServices] IAjustesDameListaTiposObservacionClienteVenta p_casoDeUso,
                                                                            [FromQuery(Name = "filtros")] string p_filtros,
                                                                            [FromQuery(Name = "orden")] string p_orden,
                                                                            [FromQuery(Name = "pagina")] int? p_pagina = 1,
                                                                            [FromQuery(Name = "elementos")] [ElementosLimitados] int? p_elementos = null)
    {
        // Returns 400 with the ModelState errors when binding of filtros, orden, pagina or
        // elementos recorded a failure.
        if (ModelState.IsValid.Equals(false))
        {
            return BadRequest(ModelState);
        }

        // Builds Condicion and Ordenacion from the query strings; pagina and elementos go through
        // unchanged.
        return AjustesDameListaTiposObservacionClienteVenta(Condicion.Crea(p_filtros),
                                                            Ordenacion.Crea(p_orden),
                                                            p_pagina,
                                                            p_elementos,
                                                            p_casoDeUso);
    }

    /// <summary>
    /// Executes the client observation type use case and maps its items.
    /// </summary>
    private IActionResult AjustesDameListaTiposObservacionClienteVenta(Condicion p_filtros,
                                                                       Ordenacion p_orden,
                                                                       int? p_pagina,
                                                                       int? p_elementos,
                                                                       IAjustesDameListaTiposObservacionClienteVenta p_casoDeUso)
    {
        // Filter, order, page and count are passed positionally; swapping pagina and elementos
        // here would still compile, since both are int?, but would change the results.
        AjustesDameListaTiposObservacionClienteVentaOkTiposObservacionCliente[] retorno = p_casoDeUso.Ejecuta(p_filtros, p_orden, p_pagina, p_elementos)
                                                                                                   .Select(p => p.ModeloDeRespuesta()).ToArray();
        // Returns 200 with the mapped client observation types.
        return Ok(retorno);
    }

    /// <summary>
    /// GET /ajustes/tipos-observacion-oferta-venta is open to any authenticated user and takes only
    /// the common query parameters.
    /// </summary>
    [Authorize]
    [Route("/ajustes/tipos-observacion-oferta-venta", Name = "ajustesDameListaTiposObservacionOfertaVenta")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(typeof(AjustesDameListaTiposObservacionOfertaVentaOkTipoObservacionOferta[]), StatusCodes.Status200OK)]
    [ProducesResponseType(typeof(string), StatusCodes.Status400BadRequest)]
    [ValidacionDeModelo]
    public IActionResult AccionAjustesDameListaTiposObservacionOfertaVenta([FromServices] IAjustesDameListaTiposObservacionOfertaVenta p_casoDeUso,
                                                                           [FromQuery(Name = "filtros")] string p_filtros,
                                                                           [FromQuery(Name = "orden")] string p_orden,
                                                                           [FromQuery(Name = "pagina")] int? p_pagina = 1,
                                                                           [FromQuery(Name = "elementos")] [ElementosLimitados] int? p_elementos = null)
    {
        // Ends the request with 400 when any bound value is invalid.
        if (ModelState.IsValid.Equals(false))
        {
            return BadRequest(ModelState);
        }

        // Creates the filter and order objects after validation and passes them on with the paging
        // values.
        return AjustesDameListaTiposObservacionOfertaVenta(Condicion.Crea(p_filtros),
                                                         Ordenacion.Crea(p_orden),
                                                         p_pagina,
                                                         p_elementos,
                                                         p_casoDeUso);
    }

    /// <summary>
    /// Calls the sales offer observation type use case and turns each item into its response model.
    /// </summary>
    private IActionResult AjustesDameListaTiposObservacionOfertaVenta(Condicion p_filtros,
                                                                    Ordenacion p_orden,
                                                                    int? p_pagina,
                                                                    int? p_elementos,
                                                                    IAjustesDameListaTiposObservacionOfertaVenta p_casoDeUso)
    {
        // Items are projected with ModeloDeRespuesta and materialized with ToArray before the
        // response is built.
        AjustesDameListaTiposObservacionOfertaVentaOkTipoObservacionOferta[] retorno = p_casoDeUso.Ejecuta(p_filtros, p_orden, p_pagina, p_elementos)
                                                                                    .Select(p => p.ModeloDeRespuesta()).ToArray();

        // Returns 200 with the array of
        // AjustesDameListaTiposObservacionOfertaVentaOkTipoObservacionOferta.
        return Ok(retorno);
    }

    /// <summary>
    /// GET /ajustes/tipos-estado-venta requires role "AD". It has no path parameter, so filtering
    /// and paging come only from the query string.
    /// </summary>
    [Authorize(Roles = "AD")]
    [Route("/ajustes/tipos-estado-venta", Name = "ajustesDameListaTiposEstadoVenta")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(typeof(AjustesDameListaTiposEstadoVentaOkTipoEstadoCliente[]), StatusCodes.Status200OK)]
    [ProducesResponseType(typeof(string), StatusCodes.Status400BadRequest)]
    [ValidacionDeModelo]
    public IActionResult AccionAjustesDameListaTiposEstadoVenta([FromServices] IAjustesDameListaTiposEstadoVenta p_casoDeUso,
                                                                [FromQuery(Name = "filtros")] string p_filtros,
                                                                [FromQuery(Name = "orden")] string p_orden,
                                                                [FromQuery(Name = "pagina")] int? p_pagina = 1,
                                                                [FromQuery(Name = "elementos")] [ElementosLimitados] int? p_elementos = null)
    {
        // The usual 400 path: any binding or validation error in ModelState returns the error
        // dictionary.
        if (ModelState.IsValid.Equals(false))
        {
            return BadRequest(ModelState);
        }

        // Converts filtros and orden; the helper then receives four values plus the use case.
        return AjustesDameListaTiposEstadoVenta(Condicion.Crea(p_filtros),
                                                Ordenacion.Crea(p_orden),
                                                p_pagina,
                                                p_elementos,
                                                p_casoDeUso);
    }

    /// <summary>
    /// Runs the sales state type use case; its response element type is
    /// AjustesDameListaTiposEstadoVentaOkTipoEstadoCliente.
    /// </summary>
    private IActionResult AjustesDameListaTiposEstadoVenta(Condicion p_filtros,
                                                           Ordenacion p_orden,
                                                           int? p_pagina,
                                                           int? p_elementos,
                                                           IAjustesDameListaTiposEstadoVenta p_casoDeUso)
    {
        // ModeloDeRespuesta on each item must return exactly that response type for the array to
        // compile.
        AjustesDameListaTiposEstadoVentaOkTipoEstadoCliente[] retorno = p_casoDeUso.Ejecuta(p_filtros, p_orden, p_pagina, p_elementos)
                                                                             .Select(p => p.ModeloDeRespuesta()).ToArray();
        // Returns 200 with the mapped state types.
        return Ok(retorno);
    }

    /// <summary>
    /// GET /ajustes/tipos-observacion-pedido-venta is open to any authenticated user; its
    /// purchase-side counterpart below requires role "AD".
    /// </summary>
    [Authorize]
    [Route("/ajustes/tipos-observacion-pedido-venta", Name = "ajustesDameListaTiposObservacionPedidoVenta")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(typeof(AjustesDameListaTiposObservacionPedidoVentaOkTipoObservacionPedido[]), StatusCodes.Status200OK)]
    [ProducesResponseType(typeof(string), StatusCodes.Status400BadRequest)]
    [ValidacionDeModelo]
    public IActionResult AccionAjustesDameListaTiposObservacionPedidoVenta([FromServices] IAjustesDameListaTiposObservacionPedidoVenta p_casoDeUso,
                                                                           [FromQuery(Name = "filtros")] string p_filtros,
                                                                           [FromQuery(Name = "orden")] string p_orden,
                                                                           [FromQuery(Name = "pagina")] int? p_pagina = 1,
                                                                           [FromQuery(Name = "elementos")] [ElementosLimitados] int? p_elementos = null)
    {
        // Returns 400 before any use-case work if ModelState is invalid.
        if (ModelState.IsValid.Equals(false))
        {
            return BadRequest(ModelState);
        }

        // Builds Condicion then Ordenacion and forwards them with pagina and elementos.
        return AjustesDameListaTiposObservacionPedidoVenta(Condicion.Crea(p_filtros),
                                                          Ordenacion.Crea(p_orden),
                                                          p_pagina,
                                                          p_elementos,
                                                          p_casoDeUso);
    }

    /// <summary>
    /// Calls the sales order observation type use case and maps the items it yields.
    /// </summary>
    private IActionResult AjustesDameListaTiposObservacionPedidoVenta(Condicion p_filtros,
                                                                    Ordenacion p_orden,
                                                                    int? p_pagina,
                                                                    int? p_elementos,
                                                                    IAjustesDameListaTiposObservacionPedidoVenta p_casoDeUso)
    {
        // The projected sequence is copied to an array so the whole list is read before Ok is
        // created.
        AjustesDameListaTiposObservacionPedidoVentaOkTipoObservacionPedido[] retorno = p_casoDeUso.Ejecuta(p_filtros, p_orden, p_pagina, p_elementos)
                                                                                                  .Select(p => p.ModeloDeRespuesta()).ToArray();

        // Returns 200; an empty list yields [].
        return Ok(retorno);
    }


    /// <summary>
    /// GET /ajustes/tipos-observacion-albaran-venta is open to any authenticated user and takes the
    /// common query contract with no path parameter.
    /// </summary>
    [Authorize]
    [Route("/ajustes/tipos-observacion-albaran-venta", Name = "ajustesDameListaTiposObservacionAlbaranVenta")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(typeof(AjustesDameListaTiposObservacionAlbaranVentaOkTipoObservacionAlbaran[]), StatusCodes.Status200OK)]
    [ProducesResponseType(typeof(string), StatusCodes.Status400BadRequest)]
    [ValidacionDeModelo]
    public IActionResult AccionAjustesDameListaTiposObservacionAlbaranVenta([FromServices] IAjustesDameListaTiposObservacionAlbaranVenta p_casoDeUso,
                                                                            [FromQuery(Name = "filtros")] string p_filtros,
                                                                            [FromQuery(Name = "orden")] string p_orden,
                                                                            [FromQuery(Name = "pagina")] int? p_pagina = 1,
                                                                            [FromQuery(Name = "elementos")] [ElementosLimitados] int? p_elementos = null)
    {
        // Rejects invalid bound values with 400 and the dictionary of messages.
        if (ModelState.IsValid.Equals(false))
        {
            return BadRequest(ModelState);
        }

        // Turns the raw query strings into Condicion and Ordenacion objects and delegates to the
        // helper.
        return AjustesDameListaTiposObservacionAlbaranVenta(Condicion.Crea(p_filtros),
                                                            Ordenacion.Crea(p_orden),
                                                            p_pagina,
                                                            p_elementos,
                                                            p_casoDeUso);
    }

    /// <summary>
    /// Executes the sales albaran observation type use case and maps each result.
    /// </summary>
    private IActionResult AjustesDameListaTiposObservacionAlbaranVenta(Condicion p_filtros,
                                                                       Ordenacion p_orden,
                                                                       int? p_pagina,
                                                                       int? p_elementos,
                                                                       IAjustesDameListaTiposObservacionAlbaranVenta p_casoDeUso)
    {
        // Each item becomes an
        // AjustesDameListaTiposObservacionAlbaranVentaOkTipoObservacionAlbaran in the order the
        // use case returns them.
        AjustesDameListaTiposObservacionAlbaranVentaOkTipoObservacionAlbaran[] retorno = p_casoDeUso.Ejecuta(p_filtros, p_orden, p_pagina, p_elementos)
                                                                                                   .Select(p => p.ModeloDeRespuesta()).ToArray();

        // Returns 200 with the mapped array.
        return Ok(retorno);
    }

    /// <summary>
    /// GET /ajustes/tipos-albaran-venta/{empgrupo_cod} requires role "AD" and a required
    /// empgrupo_cod segment. Its Produces list names only application/json and
    /// application/problem+json, and its metadata declares only the 200 shape. The 400 path below
    /// still returns the same error dictionary as elsewhere.
    /// </summary>
    [Authorize(Roles = "AD")]
    [Route("/ajustes/tipos-albaran-venta/{empgrupo_cod}", Name = "ajustesDameListaTiposAlbaranVenta")]
    [HttpGet]
    [Produces("application/json", "application/problem+json")]
    [ProducesResponseType(typeof(AjustesDameListaTiposAlbaranVentaOkTipoAlbaranVenta[]), StatusCodes.Status200OK)]
    [ValidacionDeModelo]
    public IActionResult AccionAjustesDameListaTiposAlbaranVenta([FromServices] IAjustesDameListaTiposAlbaranVenta p_casoDeUso,
                                                                 [FromRoute(Name = "empgrupo_cod")] [Required] string p_empgrupo_cod,
                                                                 [FromQuery(Name = "filtros")] string p_filtros,
                                                                 [FromQuery(Name = "orden")] string p_orden,
                                                                 [FromQuery(Name = "pagina")] int? p_pagina = 1,
                                                                 [FromQuery(Name = "elementos")] [ElementosLimitados] int? p_elementos = null)
    {
        // A paging value that fails to bind, such as ?pagina=x, ends the request here with 400.
        if (ModelState.IsValid.Equals(false))
        {
            return BadRequest(ModelState);
        }

        // empgrupo_cod comes first, then the converted filter and order, then the paging values.
        return AjustesDameListaTiposAlbaranVenta(p_empgrupo_cod,
                                                 Condicion.Crea(p_filtros),
                                                 Ordenacion.Crea(p_orden),
                                                 p_pagina,
                                                 p_elementos,
                                                 p_casoDeUso);
    }

    /// <summary>
    /// Runs the sales albaran type use case for the given empgrupo_cod and maps the results.
    /// </summary>
    private IActionResult AjustesDameListaTiposAlbaranVenta(string p_empgrupo_cod,
                                                            Condicion p_filtros,
                                                            Ordenacion p_orden,
                                                            int? p_pagina,
                                                            int? p_elementos,
                                                            IAjustesDameListaTiposAlbaranVenta p_casoDeUso)
    {
        // Ejecuta receives the five values in the helper's parameter order, and ModeloDeRespuesta
        // shapes each item.
        AjustesDameListaTiposAlbaranVentaOkTipoAlbaranVenta[] retorno = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_filtros, p_orden, p_pagina, p_elementos)
                                                                                                   .Select(p => p.ModeloDeRespuesta()).ToArray();

        // Returns 200 with the list of sales albaran types.
        return Ok(retorno);
    }

    /// <summary>
    /// GET /ajustes/tipos-facturas-venta/{empgrupo_cod} uses the plural "facturas" in its path,
    /// unlike the purchase counterpart tipos-factura-compra, so clients must use each path exactly.
    /// It needs authentication but no role.
    /// </summary>
    [Authorize]
    [Route("/ajustes/tipos-facturas-venta/{empgrupo_cod}", Name = "ajustesDameListaTiposFacturaVenta")]
    [HttpGet]
    [Produces("application/json", "application/problem+json")]
    [ProducesResponseType(typeof(AjustesDameListaTiposFacturaVentaOkTipoFacturaVenta[]), StatusCodes.Status200OK)]
    [ValidacionDeModelo]
    public IActionResult AccionAjustesDameListaTiposFacturaVenta([FromServices] IAjustesDameListaTiposFacturaVenta p_casoDeUso,
                                                                 [FromRoute(Name = "empgrupo_cod")] [Required] string p_empgrupo_cod,
                                                                 [FromQuery(Name = "filtros")] string p_filtros,
                                                                 [FromQuery(Name = "orden")] string p_orden,
                                                                 [FromQuery(Name = "pagina")] int? p_pagina = 1,
                                                                 [FromQuery(Name = "elementos")] [ElementosLimitados] int? p_elementos = null)
    {
        // Returns 400 when ModelState is invalid, before filters are built.
        if (ModelState.IsValid.Equals(false))
        {
            return BadRequest(ModelState);
        }

        // Forwards empgrupo_cod with the Condicion and Ordenacion built here and the untouched
        // paging values.
        return AjustesDameListaTiposFacturaVenta(p_empgrupo_cod,
                                                 Condicion.Crea(p_filtros),
                                                 Ordenacion.Crea(p_orden),
                                                 p_pagina,
                                                 p_elementos,
                                                 p_casoDeUso);
    }

    /// <summary>
    /// Calls the sales invoice type use case and converts its items into response models.
    /// </summary>
    private IActionResult AjustesDameListaTiposFacturaVenta(string p_empgrupo_cod,
                                                            Condicion p_filtros,
                                                            Ordenacion p_orden,
                                                            int? p_pagina,
                                                            int? p_elementos,
                                                            IAjustesDameListaTiposFacturaVenta p_casoDeUso)
    {
        // The array holds one AjustesDameListaTiposFacturaVentaOkTipoFacturaVenta per item
        // returned, in the same order.
        AjustesDameListaTiposFacturaVentaOkTipoFacturaVenta[] retorno = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_filtros, p_orden, p_pagina, p_elementos)
                                                                                                   .Select(p => p.ModeloDeRespuesta()).ToArray();

        // Returns 200 with the sales invoice types.
        return Ok(retorno);
    }

    /// <summary>
    /// GET /ajustes/tipos-descuentos-venta has no path parameter and is open to any authenticated
    /// user. Its metadata lists only the 200 response.
    /// </summary>
    [Authorize]
    [Route("/ajustes/tipos-descuentos-venta", Name = "ajustesDameListaTiposDescuentosVenta")]
    [HttpGet]
    [Produces("application/json", "application/problem+json")]
    [ProducesResponseType(typeof(AjustesDameListaTiposDescuentosVentaOkTipoDescuentoVenta[]), StatusCodes.Status200OK)]
    [ValidacionDeModelo]
    public IActionResult AccionAjustesDameListaTiposDescuentosVenta([FromServices] IAjustesDameListaTiposDescuentosVenta p_casoDeUso,
                                                                    [FromQuery(Name = "filtros")] string p_filtros,
                                                                    [FromQuery(Name = "orden")] string p_orden,
                                                                    [FromQuery(Name = "pagina")] int? p_pagina = 1,
                                                                    [FromQuery(Name = "elementos")] [ElementosLimitados] int? p_elementos = null)
    {
        // Invalid query values still produce a 400 with the error dictionary here.
        if (ModelState.IsValid.Equals(false))
        {
            return BadRequest(ModelState);
        }

        // Builds the filter and order objects and passes them with pagina and elementos.
        return AjustesDameListaTiposDescuentosVenta(Condicion.Crea(p_filtros),
                                                    Ordenacion.Crea(p_orden),
                                                    p_pagina,
                                                    p_elementos,
                                                    p_casoDeUso);
    }

    /// <summary>
    /// Runs the sales discount type use case and maps its results.
    /// </summary>
    private IActionResult AjustesDameListaTiposDescuentosVenta(Condicion p_filtros,
                                                               Ordenacion p_orden,
                                                               int? p_pagina,
                                                               int? p_elementos,
                                                               IAjustesDameListaTiposDescuentosVenta p_casoDeUso)
    {
        // Projection and ToArray run within this call, so a failure while the use case's items are
        // read surfaces here.
        AjustesDameListaTiposDescuentosVentaOkTipoDescuentoVenta[] retorno = p_casoDeUso.Ejecuta(p_filtros, p_orden, p_pagina, p_elementos)
                                                                     .Select(p => p.ModeloDeRespuesta()).ToArray();
        // Returns 200 with the discount types, or [] when there are none.
        return Ok(retorno);
    }

    /// <summary>
    /// GET /ajustes/tipos-pedido-compra/{empgrupo_cod} requires role "AD" and mirrors the sales
    /// order type endpoint for purchases.
    /// </summary>
    [Authorize(Roles = "AD")]
    [Route("/ajustes/tipos-pedido-compra/{empgrupo_cod}", Name = "ajustesDameListaTiposPedidoCompra")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(typeof(AjustesDameListaTiposPedidoCompraOkTipoPedidoCompra[]), StatusCodes.Status200OK)]
    [ProducesResponseType(typeof(string), StatusCodes.Status400BadRequest)]
    [ValidacionDeModelo]
    public IActionResult AccionAjustesDameListaTiposPedidoCompra([FromServices] IAjustesDameListaTiposPedidoCompra p_casoDeUso,
                                                                 [FromRoute(Name = "empgrupo_cod")] [Required] string p_empgrupo_cod,
                                                          [FromQuery(Name = "filtros")] string p_filtros,
                                                          [FromQuery(Name = "orden")] string p_orden,
                                                                 [FromQuery(Name = "pagina")] int? p_pagina = 1,
                                                                 [FromQuery(Name = "elementos")] [ElementosLimitados] int? p_elementos = null)
    {
        // Stops with 400 if ModelState holds any binding or validation error.
        if (ModelState.IsValid.Equals(false))
        {
            return BadRequest(ModelState);
        }

        // Passes empgrupo_cod, the Condicion and Ordenacion built from the query, and the paging
        // values.
        return AjustesDameListaTiposPedidoCompra(p_empgrupo_cod,
                                                 Condicion.Crea(p_filtros),
                                                 Ordenacion.Crea(p_orden),
                                                 p_pagina,
                                                 p_elementos,
                                                 p_casoDeUso);
    }

    /// <summary>
    /// Executes the purchase order type use case and shapes each result.
    /// </summary>
    private IActionResult AjustesDameListaTiposPedidoCompra(string p_empgrupo_cod,
                                                           Condicion p_filtros,
                                                           Ordenacion p_orden,
                                                           int? p_pagina,
                                                           int? p_elementos,
                                                           IAjustesDameListaTiposPedidoCompra p_casoDeUso)
    {
        // A request such as ?pagina=3 with no elementos reaches Ejecuta as page 3 and count null,
        // alongside empgrupo_cod and the filters.
        AjustesDameListaTiposPedidoCompraOkTipoPedidoCompra[] retorno = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_filtros, p_orden, p_pagina, p_elementos)
                                                                    .Select(p => p.ModeloDeRespuesta()).ToArray();

        // Returns 200 with the purchase order types.
        return Ok(retorno);
    }
    
    /// <summary>
    /// GET /ajustes/tipos-albaran-compra/{empgrupo_cod} requires role "AD", and its metadata
    /// declares only the 200 response.
    /// </summary>
    [Authorize(Roles = "AD")]
    [Route("/ajustes/tipos-albaran-compra/{empgrupo_cod}", Name = "ajustesDameListaTiposAlbaranCompra")]
    [HttpGet]
    [Produces("application/json", "application/problem+json")]
    [ProducesResponseType(typeof(AjustesDameListaTiposAlbaranCompraOkTipoAlbaranCompra[]), StatusCodes.Status200OK)]
    [ValidacionDeModelo]
    public IActionResult AccionAjustesDameListaTiposAlbaranCompra([FromServices] IAjustesDameListaTiposAlbaranCompra p_casoDeUso,
                                                                 [FromRoute(Name = "empgrupo_cod")] [Required] string p_empgrupo_cod,
                                                                 [FromQuery(Name = "filtros")] string p_filtros,
                                                                 [FromQuery(Name = "orden")] string p_orden,
                                                                 [FromQuery(Name = "pagina")] int? p_pagina = 1,
                                                                 [FromQuery(Name = "elementos")] [ElementosLimitados] int? p_elementos = null)
    {
        // Returns 400 with the ModelState errors when any bound value is invalid.
        if (ModelState.IsValid.Equals(false))
        {
            return BadRequest(ModelState);
        }

        // Converts filtros and orden, then delegates with empgrupo_cod first.
        return AjustesDameListaTiposAlbaranCompra(p_empgrupo_cod,
                                                 Condicion.Crea(p_filtros),
                                                 Ordenacion.Crea(p_orden),
                                                 p_pagina,
                                                 p_elementos,
                                                 p_casoDeUso);
    }

    /// <summary>
    /// Calls the purchase albaran type use case and maps the items it yields.
    /// </summary>
    private IActionResult AjustesDameListaTiposAlbaranCompra(string p_empgrupo_cod,
                                                            Condicion p_filtros,
                                                            Ordenacion p_orden,
                                                            int? p_pagina,
                                                            int? p_elementos,
                                                            IAjustesDameListaTiposAlbaranCompra p_casoDeUso)
    {
        // Each item is turned into an AjustesDameListaTiposAlbaranCompraOkTipoAlbaranCompra
        // through ModeloDeRespuesta.
        AjustesDameListaTiposAlbaranCompraOkTipoAlbaranCompra[] retorno = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_filtros, p_orden, p_pagina, p_elementos)
                                                                                                   .Select(p => p.ModeloDeRespuesta()).ToArray();

        // Returns 200 with the mapped array.
        return Ok(retorno);
    }

    /// <summary>
    /// GET /ajustes/tipos-factura-compra/{empgrupo_cod} requires role "AD"; the sales invoice
    /// endpoint only needs authentication.
    /// </summary>
    [Authorize(Roles = "AD")]
    [Route("/ajustes/tipos-factura-compra/{empgrupo_cod}", Name = "ajustesDameListaTiposFacturaCompra")]
    [HttpGet]
    [Produces("application/json", "application/problem+json")]
    [ProducesResponseType(typeof(AjustesDameListaTiposFacturaCompraOkTipoFacturaCompra[]), StatusCodes.Status200OK)]
    [ValidacionDeModelo]
    public IActionResult AccionAjustesDameListaTiposFacturaCompra([FromServices] IAjustesDameListaTiposFacturaCompra p_casoDeUso,
                                                                 [FromRoute(Name = "empgrupo_cod")] [Required] string p_empgrupo_cod,
                                                                 [FromQuery(Name = "filtros")] string p_filtros,
                                                                 [FromQuery(Name = "orden")] string p_orden,
                                                                 [FromQuery(Name = "pagina")] int? p_pagina = 1,
                                                                 [FromQuery(Name = "elementos")] [ElementosLimitados] int? p_elementos = null)
    {
        // Rejects invalid requests with 400 before any filter object is created.
        if (ModelState.IsValid.Equals(false))
        {
            return BadRequest(ModelState);
        }
    
        // Hands empgrupo_cod, Condicion, Ordenacion, pagina and elementos to the helper in that
        // order.
        return AjustesDameListaTiposFacturaCompra(p_empgrupo_cod,
                                                 Condicion.Crea(p_filtros),
                                                 Ordenacion.Crea(p_orden),
                                                 p_pagina,
                                                 p_elementos,
                                                 p_casoDeUso);
    }

    /// <summary>
    /// Runs the purchase invoice type use case and maps the results.
    /// </summary>
    private IActionResult AjustesDameListaTiposFacturaCompra(string p_empgrupo_cod,
                                                            Condicion p_filtros,
                                                            Ordenacion p_orden,
                                                            int? p_pagina,
                                                            int? p_elementos,
                                                            IAjustesDameListaTiposFacturaCompra p_casoDeUso)
    {
        // The projection keeps the use case's order and is materialized at once.
        AjustesDameListaTiposFacturaCompraOkTipoFacturaCompra[] retorno = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_filtros, p_orden, p_pagina, p_elementos)
                                                                                                   .Select(p => p.ModeloDeRespuesta()).ToArray();

        // Returns 200 with the purchase invoice types.
        return Ok(retorno);
    }
    
    

    /// <summary>
    /// GET /ajustes/tipos-estado-compra requires role "AD" and takes only query parameters, like
    /// the sales state type endpoint.
    /// </summary>
    [Authorize(Roles = "AD")]
    [Route("/ajustes/tipos-estado-compra", Name = "ajustesDameListaTiposEstadoCompra")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(typeof(AjustesDameListaTiposEstadoCompraOkTipoEstadoCompra[]), StatusCodes.Status200OK)]
    [ProducesResponseType(typeof(string), StatusCodes.Status400BadRequest)]
    [ValidacionDeModelo]
    public IActionResult AccionAjustesDameListaTiposEstadoCompra([FromServices] IAjustesDameListaTiposEstadoCompra p_casoDeUso,
                                                                 [FromQuery(Name = "filtros")] string p_filtros,
                                                                 [FromQuery(Name = "orden")] string p_orden,
                                                                 [FromQuery(Name = "pagina")] int? p_pagina = 1,
                                                                 [FromQuery(Name = "elementos")] [ElementosLimitados] int? p_elementos = null)
    {
        // Any recorded model error returns 400 with the error dictionary.
        if (ModelState.IsValid.Equals(false))
        {
            return BadRequest(ModelState);
        }

        // Builds the filter and order objects and forwards them with the paging values.
        return AjustesDameListaTiposEstadoCompra(Condicion.Crea(p_filtros),
                                                 Ordenacion.Crea(p_orden),
                                                 p_pagina,
                                                 p_elementos,
                                                 p_casoDeUso);
    }

    /// <summary>
    /// Calls the purchase state type use case and converts its items.
    /// </summary>
    private IActionResult AjustesDameListaTiposEstadoCompra(Condicion p_filtros,
                                                            Ordenacion p_orden,
                                                            int? p_pagina,
                                                            int? p_elementos,
                                                            IAjustesDameListaTiposEstadoCompra p_casoDeUso)
    {
        // Each item becomes an AjustesDameListaTiposEstadoCompraOkTipoEstadoCompra, and the array
        // is filled before the result is built.
        AjustesDameListaTiposEstadoCompraOkTipoEstadoCompra[] retorno = p_casoDeUso.Ejecuta(p_filtros, p_orden, p_pagina, p_elementos)
                                                                             .Select(p => p.ModeloDeRespuesta()).ToArray();
        // Returns 200 with the mapped state types.
        return Ok(retorno);
    }

    /// <summary>
    /// GET /ajustes/tipos-observacion-pedido-compra requires role "AD", unlike the sales order
    /// observation endpoint, which any authenticated user may call.
    /// </summary>
    [Authorize(Roles = "AD")]
    [Route("/ajustes/tipos-observacion-pedido-compra", Name = "ajustesDameListaTiposObservacionPedidoCompra")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(typeof(AjustesDameListaTiposObservacionPedidoCompraOkTipoObservacionPedido[]), StatusCodes.Status200OK)]
    [ProducesResponseType(typeof(string), StatusCodes.Status400BadRequest)]
    [ValidacionDeModelo]
    public IActionResult AccionAjustesDameListaTiposObservacionPedidoCompra([FromServices] IAjustesDameListaTiposObservacionPedidoCompra p_casoDeUso,
                                                                           [FromQuery(Name = "filtros")] string p_filtros,
                                                                           [FromQuery(Name = "orden")] string p_orden,
                                                                           [FromQuery(Name = "pagina")] int? p_pagina = 1,
                                                                           [FromQuery(Name = "elementos")] [ElementosLimitados] int? p_elementos = null)
    {
        // Returns 400 when binding or validation of the query values failed.
        if (ModelState.IsValid.Equals(false))
        {
            return BadRequest(ModelState);
        }

        // Converts filtros and orden after validation and delegates with pagina and elementos.
        return AjustesDameListaTiposObservacionPedidoCompra(Condicion.Crea(p_filtros),
                                                           Ordenacion.Crea(p_orden),
                                                           p_pagina,
                                                           p_elementos,
                                                           p_casoDeUso);
    }

    /// <summary>
    /// Executes the purchase order observation type use case and maps the results.
    /// </summary>
    private IActionResult AjustesDameListaTiposObservacionPedidoCompra(Condicion p_filtros,
                                                                     Ordenacion p_orden,
                                                                     int? p_pagina,
                                                                     int? p_elementos,
                                                                     IAjustesDameListaTiposObservacionPedidoCompra p_casoDeUso)
    {
        // ModeloDeRespuesta must produce
        // AjustesDameListaTiposObservacionPedidoCompraOkTipoObservacionPedido for each item.
        AjustesDameListaTiposObservacionPedidoCompraOkTipoObservacionPedido[] retorno = p_casoDeUso.Ejecuta(p_filtros, p_orden, p_pagina, p_elementos)
                                                                                                  .Select(p => p.ModeloDeRespuesta()).ToArray();

        // Returns 200 with the array, possibly empty.
        return Ok(retorno);
    }
    
    /// <summary>
    /// GET /ajustes/tipos-observacion-albaran-compra requires role "AD" and has no path parameter.
    /// </summary>
    [Authorize(Roles = "AD")]
    [Route("/ajustes/tipos-observacion-albaran-compra", Name = "ajustesDameListaTiposObservacionAlbaranCompra")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(typeof(AjustesDameListaTiposObservacionAlbaranCompraOkTipoObservacionAlbaran[]), StatusCodes.Status200OK)]
    [ProducesResponseType(typeof(string), StatusCodes.Status400BadRequest)]
    [ValidacionDeModelo]
    public IActionResult AccionAjustesDameListaTiposObservacionAlbaranCompra([FromServices] IAjustesDameListaTiposObservacionAlbaranCompra p_casoDeUso,
                                                                            [FromQuery(Name = "filtros")] string p_filtros,
                                                                            [FromQuery(Name = "orden")] string p_orden,
                                                                            [FromQuery(Name = "pagina")] int? p_pagina = 1,
                                                                            [FromQuery(Name = "elementos")] [ElementosLimitados] int? p_elementos = null)
    {
        // Stops with 400 when ModelState is invalid.
        if (ModelState.IsValid.Equals(false))
        {
            return BadRequest(ModelState);
        }

        // Builds Condicion then Ordenacion and passes them on with the raw paging values.
        return AjustesDameListaTiposObservacionAlbaranCompra(Condicion.Crea(p_filtros),
                                                            Ordenacion.Crea(p_orden),
                                                            p_pagina,
                                                            p_elementos,
                                                            p_casoDeUso);
    }

    /// <summary>
    /// Calls the purchase albaran observation type use case and shapes each item.
    /// </summary>
    private IActionResult AjustesDameListaTiposObservacionAlbaranCompra(Condicion p_filtros,
                                                                       Ordenacion p_orden,
                                                                       int? p_pagina,
                                                                       int? p_elementos,
                                                                       IAjustesDameListaTiposObservacionAlbaranCompra p_casoDeUso)
    {
        // The result is projected item by item and copied into an array in the use case's order.
        AjustesDameListaTiposObservacionAlbaranCompraOkTipoObservacionAlbaran[] retorno = p_casoDeUso.Ejecuta(p_filtros, p_orden, p_pagina, p_elementos)
                                                                                                   .Select(p => p.ModeloDeRespuesta()).ToArray();

        // Returns 200 with the purchase albaran observation types.
        return Ok(retorno);
    }


    /// <summary>
    /// GET /ajustes/tipos-observacion-proveedor requires role "AD" and takes the same filtros,
    /// orden, pagina and elementos query values as the other observation type endpoints.
    /// </summary>
    [Authorize(Roles = "AD")]
    [Route("/ajustes/tipos-observacion-proveedor", Name = "ajustesDameListaTiposObservacionProveedor")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(typeof(AjustesDameListaTiposObservacionProveedorOkTiposObservacionProveedor[]), StatusCodes.Status200OK)]
    [ProducesResponseType(typeof(string), StatusCodes.Status400BadRequest)]
    [ValidacionDeModelo]
    public IActionResult AccionAjustesDameListaTiposObservacionProveedor([FromServices] IAjustesDameListaTiposObservacionProveedor p_casoDeUso,
                                                                        [FromQuery(Name = "filtros")] string p_filtros,
                                                                        [FromQuery(Name = "orden")] string p_orden,
                                                                        [FromQuery(Name = "pagina")] int? p_pagina = 1,
                                                                        [FromQuery(Name = "elementos")] [ElementosLimitados] int? p_elementos = null)
    {
        // Returns 400 with the error dictionary when any query value failed binding or validation.
        if (ModelState.IsValid.Equals(false))
        {
            return BadRequest(ModelState);
        }

        // Converts the raw filter and order strings and delegates with the paging values.
        return AjustesDameListaTiposObservacionProveedor(Condicion.Crea(p_filtros),
                                                        Ordenacion.Crea(p_orden),
                                                        p_pagina,
                                                        p_elementos,
                                                        p_casoDeUso);
    }

    /// <summary>
    /// Runs the supplier observation type use case and maps its items to response models.
    /// </summary>
    private IActionResult AjustesDameListaTiposObservacionProveedor(Condicion p_filtros,
                                                                   Ordenacion p_orden,
                                                                   int? p_pagina,
                                                                   int? p_elementos,
                                                                   IAjustesDameListaTiposObservacionProveedor p_casoDeUso)
    {
        // Each item's ModeloDeRespuesta yields an
        // AjustesDameListaTiposObservacionProveedorOkTiposObservacionProveedor, and ToArray
        // collects them immediately.
        AjustesDameListaTiposObservacionProveedorOkTiposObservacionProveedor[] retorno = p_casoDeUso.Ejecuta(p_filtros, p_orden, p_pagina, p_elementos)
                                                                                                   .Select(p => p.ModeloDeRespuesta()).ToArray();

        // Returns 200 with the supplier observation types; an empty result yields [].
        return Ok(retorno);
    }
}
