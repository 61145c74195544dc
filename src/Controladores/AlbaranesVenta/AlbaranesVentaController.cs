using System;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Atributos;
using Dalrazo.Api.Modulo.B2B;
using Dalrazo.Api.Modulo.B2B.Modelos;
using Dalrazo.Filtros;
using Dalrazo.Mvc.Atributos;

namespace Dalrazo.Api.Modulo.B2B.Controladores.AlbaranesVenta;

/// <summary>
/// Exposes the sales delivery note endpoints. Every action is limited to roles "A" or "C" and is
/// scoped by company group and company codes taken from the route. Each public action only
/// validates the bound input and delegates to a private method that calls its use case.
/// </summary>
[ApiController]
[ExtensionOpenApi("x-apigen-titulo", "Albaranes de venta")]
public class AlbaranesVentaController: ControllerBase
{
    /// <summary>Recupera la lista de albaranes de venta</summary>
    [Authorize(Roles = "A,C")]
    [Route("/albaranes-venta/{empgrupo_cod}/{emp_cod}", Name = "albaranesVentaDameLista")]
    [HttpGet]
    [Produces("application/json", [ "application/problem+json" ])]
    [ProducesResponseType(200, Type = typeof(AlbaranesVentaDameListaOkAlbaran[]))]
    /// <param name="p_empgrupo_cod">Código del grupo de empresas.</param>
    /// <param name="p_emp_cod">Código de la empresa.</param>
    /// <param name="p_filtros">Filtros de la consulta.</param>
    /// <param name="p_orden">Orden de la consulta.</param>
    /// <param name="p_pagina">Página.</param>
    /// <param name="p_elementos">Elementos por página.</param>
    /// <returns>Un <see cref="IActionResult"/> con la lista de los albaranes de venta</returns>
    /// <response code="400">Si alguno de los datos recibidos como parámetro no es correcto</response>
    [ValidacionDeModelo]
    [ProduceCabeceraDeRespuesta(200, typeof(string), "pagina-primera", "Url de la primera  página")]
    [ProduceCabeceraDeRespuesta(200, typeof(string), "pagina-anterior", "Url de la página anterior")]
    [ProduceCabeceraDeRespuesta(200, typeof(string), "pagina-siguiente", "Url de la página siguiente")]
    [ProduceCabeceraDeRespuesta(200, typeof(string), "pagina-ultima", "Url de la última página")]
    public IActionResult AccionAlbaranesVentaDameLista(
        [FromServices] Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesVenta.IAlbaranesVentaDameLista p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")][System.ComponentModel.DataAnnotations.Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")][System.ComponentModel.DataAnnotations.Required] string p_emp_cod,
        [FromQuery(Name = "filtros")] string? p_filtros,
        [FromQuery(Name = "orden")] string? p_orden,
        [FromQuery(Name = "pagina")] int? p_pagina = 1,
        [FromQuery(Name = "elementos")][Dalrazo.Mvc.Atributos.ElementosLimitados] int? p_elementos = null
    )
    {
        // Bound values that fail validation get a 400 with the model state errors, before any use
        // case runs. Examples are a missing route code or an elementos value rejected by
        // ElementosLimitados.
        if(!ModelState.IsValid)
        {
            return BadRequest(ModelState);
        }
        // The raw filter and order strings are turned into Condicion and Ordenacion here, so the
        // use case never sees the query text.
        return AlbaranesVentaDameLista(p_empgrupo_cod, p_emp_cod, Condicion.Crea(p_filtros), Ordenacion.Crea(p_orden), p_pagina, p_elementos, p_casoDeUso);
    }

    /// <summary>
    /// Unlike the nested lists below, this method returns the page links through response headers.
    /// The body holds only the current page of items.
    /// </summary>
    private IActionResult AlbaranesVentaDameLista(
        string p_empgrupo_cod,
        string p_emp_cod,
        Dalrazo.Filtros.Condicion p_filtros,
        Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos,
        Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesVenta.IAlbaranesVentaDameLista p_casoDeUso
    )
    {
        // Runs the query first, so the four paging headers below come from its page numbers. The
        // use case receives the page and page size as given; pagina defaults to 1 and elementos is
        // left null when absent.
        var alResult = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_filtros, p_orden, p_pagina, p_elementos);

        ///** cabeceras **/
        HttpContext.Response.Headers.Add("pagina-primera", alResult.Pagina_primera == null ? null : $"{HttpContext.Request.Scheme}://{HttpContext.Request.Host}{HttpContext.Request.Path}?{string.Join("&", HttpContext.Request.Query.Where(q => !q.Key.Equals("pagina", StringComparison.OrdinalIgnoreCase)).Append(new("pagina", $"{alResult.Pagina_primera}")).Select(q => $"{System.Web.HttpUtility.UrlEncode(q.Key)}={System.Web.HttpUtility.UrlEncode(q.Value)}"))}");
        // Each paging link rebuilds the current URL. It keeps every query parameter except
        // "pagina" (matched case-insensitively, so "Pagina" is dropped too) and appends "pagina"
        // with the target page number. For example, a request "?filtros=x&pagina=2&elementos=10"
        // with Pagina_siguiente = 3 yields "...?filtros=x&elementos=10&pagina=3", with pagina
        // always moved to the end. Keys and values are URL-encoded again after binding. A repeated
        // key becomes a single comma-joined value when its StringValues is converted to string.
        // When the page number is null, the header is added with a null value instead of a link.
        // Headers.Add throws if a header of the same name already exists on the response, so these
        // names must stay distinct and be added only once per request.
        HttpContext.Response.Headers.Add("pagina-anterior", alResult.Pagina_anterior == null ? null : $"{HttpContext.Request.Scheme}://{HttpContext.Request.Host}{HttpContext.Request.Path}?{string.Join("&", HttpContext.Request.Query.Where(q => !q.Key.Equals("pagina", StringComparison.OrdinalIgnoreCase)).Append(new("pagina", $"{alResult.Pagina_anterior}")).Select(q => $"{System.Web.HttpUtility.UrlEncode(q.Key)}={System.Web.HttpUtility.UrlEncode(q.Value)}"))}");
        HttpContext.Response.Headers.Add("pagina-siguiente", alResult.Pagina_siguiente == null ? null : $"{HttpContext.Request.Scheme}://{HttpContext.Request.Host}{HttpContext.Request.Path}?{string.Join("&", HttpContext.Request.Query.Where(q => !q.Key.Equals("pagina", StringComparison.OrdinalIgnoreCase)).Append(new("pagina", $"{alResult.Pagina_siguiente}")).Select(q => $"{System.Web.HttpUtility.UrlEncode(q.Key)}={System.Web.HttpUtility.UrlEncode(q.Value)}"))}");
        HttpContext.Response.Headers.Add("pagina-ultima", alResult.Pagina_ultima == null ? null : $"{HttpContext.Request.Scheme}://{HttpContext.Request.Host}{HttpContext.Request.Path}?{string.Join("&", HttpContext.Request.Query.Where(q => !q.Key.Equals("pagina", StringComparison.OrdinalIgnoreCase)).Append(new("pagina", $"{alResult.Pagina_ultima}")).Select(q => $"{System.Web.HttpUtility.UrlEncode(q.Key)}={System.Web.HttpUtility.UrlEncode(q.Value)}"))}");
        // Each item is converted to its response model, and the sequence is materialised with
        // ToArray before Ok. This ensures the serializer gets a fixed array, not a lazy query over
        // the use case result.
        return Ok(alResult.Resultado.Select(v_resultado_Resultado_sub => v_resultado_Resultado_sub.AModeloDeRespuesta()).ToArray());
    }

    /// <summary>
    /// Recupera la ficha de un albaran de venta
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso AlbaranesVentaDameFicha</param>
    /// <param name="p_empgrupo_cod">Código del grupo de empresas.</param>
    /// <param name="p_emp_cod">Código de la empresa.</param>
    /// <param name="p_ggalbtip_cod">Código del grupo de albaranes de ventas.</param>
    /// <param name="p_n_albaran">Número de albarán.</param>
    /// <returns>Un <see cref="IActionResult"/> con la ficha de un albaran de venta</returns>
    /// <response code="400">Si alguno de los datos recibidos como parámetro no es correcto</response>
    [Authorize(Roles = "A,C")]
    [Route("/albaranes-venta/{empgrupo_cod}/{emp_cod}/{ggalbtip_cod}/{n_albaran}", Name = "albaranesVentaDameFicha")]
    [HttpGet]
    [Produces("application/json", [ "application/problem+json" ])]
    [ProducesResponseType(200, Type = typeof(AlbaranesVentaDameFichaOkAlbaran))]
    [ValidacionDeModelo]
    public IActionResult AccionAlbaranesVentaDameFicha(
        [FromServices] Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesVenta.IAlbaranesVentaDameFicha p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")][System.ComponentModel.DataAnnotations.Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")][System.ComponentModel.DataAnnotations.Required] string p_emp_cod,
        [FromRoute(Name = "ggalbtip_cod")][System.ComponentModel.DataAnnotations.Required] string p_ggalbtip_cod,
        [FromRoute(Name = "n_albaran")][System.ComponentModel.DataAnnotations.Required] int p_n_albaran
    )
    {
        // An n_albaran route segment that does not bind as an int ends up here as a 400.
        if(!ModelState.IsValid)
        {
            return BadRequest(ModelState);
        }
        return AlbaranesVentaDameFicha(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, p_casoDeUso);
    }

    private IActionResult AlbaranesVentaDameFicha(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggalbtip_cod,
        int p_n_albaran,
        Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesVenta.IAlbaranesVentaDameFicha p_casoDeUso
    )
    {
        // Only the use case decides what happens when no delivery note matches. This method maps
        // whatever it returns.
        var alResult = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran);

        return Ok(alResult.AModeloDeRespuesta());
    }

    /// <summary>Recupera la lista de direcciones</summary>
    [Authorize(Roles = "A,C")]
    [Route("/albaranes-venta/{empgrupo_cod}/{emp_cod}/{ggalbtip_cod}/{n_albaran}/direcciones", Name = "direccionesAlbaranVentaDameLista")]
    [HttpGet]
    [Produces("application/json", [ "application/problem+json" ])]
    [ProducesResponseType(200, Type = typeof(DireccionesAlbaranVentaDameListaOkDireccion[]))]
    /// <param name="p_empgrupo_cod">Código del grupo de empresas.</param>
    /// <param name="p_emp_cod">Código de la empresa.</param>
    /// <param name="p_ggalbtip_cod">Código del grupo de albaranes de ventas.</param>
    /// <param name="p_n_albaran">Número de albarán.</param>
    /// <param name="p_filtros">Filtros de la consulta.</param>
    /// <param name="p_orden">Orden de la consulta.</param>
    /// <param name="p_pagina">Página.</param>
    /// <param name="p_elementos">Elementos por página.</param>
    /// <returns>Un <see cref="IActionResult"/> con la lista de las direcciones</returns>
    /// <response code="400">Si alguno de los datos recibidos como parámetro no es correcto</response>
    [ValidacionDeModelo]
    public IActionResult AccionDireccionesAlbaranVentaDameLista(
        [FromServices] Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesVenta.IDireccionesAlbaranVentaDameLista p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")][System.ComponentModel.DataAnnotations.Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")][System.ComponentModel.DataAnnotations.Required] string p_emp_cod,
        [FromRoute(Name = "ggalbtip_cod")][System.ComponentModel.DataAnnotations.Required] string p_ggalbtip_cod,
        [FromRoute(Name = "n_albaran")][System.ComponentModel.DataAnnotations.Required] int p_n_albaran,
        [FromQuery(Name = "filtros")] string? p_filtros,
        [FromQuery(Name = "orden")] string? p_orden,
        [FromQuery(Name = "pagina")] int? p_pagina = 1,
        [FromQuery(Name = "elementos")][Dalrazo.Mvc.Atributos.ElementosLimitados] int? p_elementos = null
    )
    {
        // Validation covers the parent delivery note route values as well as the paging and filter
        // query values.
        if(!ModelState.IsValid)
        {
            return BadRequest(ModelState);
        }
        // This list accepts pagina and elementos but, unlike the main list, writes no paging
        // headers. Clients get only the array.
        return DireccionesAlbaranVentaDameLista(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, Condicion.Crea(p_filtros), Ordenacion.Crea(p_orden), p_pagina, p_elementos, p_casoDeUso);
    }

    private IActionResult DireccionesAlbaranVentaDameLista(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggalbtip_cod,
        int p_n_albaran,
        Dalrazo.Filtros.Condicion p_filtros,
        Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos,
        Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesVenta.IDireccionesAlbaranVentaDameLista p_casoDeUso
    )
    {
        // The paging arguments are forwarded as received; any limits on them come from
        // ElementosLimitados and the use case.
        var al_resultado = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, p_filtros, p_orden, p_pagina, p_elementos);

        return Ok(al_resultado.Select(v_resultado_sub => v_resultado_sub.AModeloDeRespuesta()).ToArray());
    }

    /// <summary>
    /// Recupera la ficha de una dirección
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso DireccionesAlbaranVentaDameFicha</param>
    /// <param name="p_empgrupo_cod">Código del grupo de empresas.</param>
    /// <param name="p_emp_cod">Código de la empresa.</param>
    /// <param name="p_ggalbtip_cod">Código del grupo de albaranes de ventas.</param>
    /// <param name="p_n_albaran">Número de albarán.</param>
    /// <param name="p_tipo">Tipo de la dirección.</param>
    /// <returns>Un <see cref="IActionResult"/> con la ficha de una dirección</returns>
    /// <response code="400">Si alguno de los datos recibidos como parámetro no es correcto</response>
    [Authorize(Roles = "A,C")]
    [Route("/albaranes-venta/{empgrupo_cod}/{emp_cod}/{ggalbtip_cod}/{n_albaran}/direcciones/{tipo}", Name = "direccionesAlbaranVentaDameFicha")]
    [HttpGet]
    [Produces("application/json", [ "application/problem+json" ])]
    [ProducesResponseType(200, Type = typeof(DireccionesAlbaranVentaDameFichaOkDireccion))]
    [ValidacionDeModelo]
    public IActionResult AccionDireccionesAlbaranVentaDameFicha(
        [FromServices] Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesVenta.IDireccionesAlbaranVentaDameFicha p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")][System.ComponentModel.DataAnnotations.Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")][System.ComponentModel.DataAnnotations.Required] string p_emp_cod,
        [FromRoute(Name = "ggalbtip_cod")][System.ComponentModel.DataAnnotations.Required] string p_ggalbtip_cod,
        [FromRoute(Name = "n_albaran")][System.ComponentModel.DataAnnotations.Required] int p_n_albaran,
        [FromRoute(Name = "tipo")][System.ComponentModel.DataAnnotations.Required] DireccionesAlbaranVentaDameFichaTipo p_tipo
    )
    {
        // A tipo segment that does not bind to a DireccionesAlbaranVentaDameFichaTipo value fails
        // here with a 400.
        if(!ModelState.IsValid)
        {
            return BadRequest(ModelState);
        }
        return DireccionesAlbaranVentaDameFicha(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, p_tipo, p_casoDeUso);
    }

    private IActionResult DireccionesAlbaranVentaDameFicha(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggalbtip_cod,
        int p_n_albaran,
        DireccionesAlbaranVentaDameFichaTipo p_tipo,
        Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesVenta.IDireccionesAlbaranVentaDameFicha p_casoDeUso
    )
    {
        // The address type is passed as the already bound enum, not as the route text.
        var al_resultado = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, p_tipo);

        return Ok(al_resultado.AModeloDeRespuesta());
    }

    /// <summary>Recupera la lista de líneas</summary>
    [Authorize(Roles = "A,C")]
    [Route("/albaranes-venta/{empgrupo_cod}/{emp_cod}/{ggalbtip_cod}/{n_albaran}/lineas", Name = "lineasAlbaranVentaDameLista")]
    [HttpGet]
    [Produces("application/json", [ "application/problem+json" ])]
    [ProducesResponseType(200, Type = typeof(LineasAlbaranVentaDameListaOkLinea[]))]
    /// <param name="p_empgrupo_cod">Código del grupo de empresas.</param>
    /// <param name="p_emp_cod">Código de la empresa.</param>
    /// <param name="p_ggalbtip_cod">Código del grupo de albaranes de ventas.</param>
    /// <param name="p_n_albaran">Número de albarán.</param>
    /// <param name="p_filtros">Filtros de la consulta.</param>
    /// <param name="p_orden">Orden de la consulta.</param>
    /// <param name="p_pagina">Página.</param>
    /// <param name="p_elementos">Elementos por página.</param>
    /// <returns>Un <see cref="IActionResult"/> con la lista de las líneas</returns>
    /// <response code="400">Si alguno de los datos recibidos como parámetro no es correcto</response>
    [ValidacionDeModelo]
    public IActionResult AccionLineasAlbaranVentaDameLista(
        [FromServices] Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesVenta.ILineasAlbaranVentaDameLista p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")][System.ComponentModel.DataAnnotations.Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")][System.ComponentModel.DataAnnotations.Required] string p_emp_cod,
        [FromRoute(Name = "ggalbtip_cod")][System.ComponentModel.DataAnnotations.Required] string p_ggalbtip_cod,
        [FromRoute(Name = "n_albaran")][System.ComponentModel.DataAnnotations.Required] int p_n_albaran,
        [FromQuery(Name = "filtros")] string? p_filtros,
        [FromQuery(Name = "orden")] string? p_orden,
        [FromQuery(Name = "pagina")] int? p_pagina = 1,
        [FromQuery(Name = "elementos")][Dalrazo.Mvc.Atributos.ElementosLimitados] int? p_elementos = null
    )
    {
        // Validation covers both route keys and the paging query values before the lines are read.
        if(!ModelState.IsValid)
        {
            return BadRequest(ModelState);
        }
        return LineasAlbaranVentaDameLista(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, Condicion.Crea(p_filtros), Ordenacion.Crea(p_orden), p_pagina, p_elementos, p_casoDeUso);
    }

    private IActionResult LineasAlbaranVentaDameLista(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggalbtip_cod,
        int p_n_albaran,
        Dalrazo.Filtros.Condicion p_filtros,
        Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos,
        Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesVenta.ILineasAlbaranVentaDameLista p_casoDeUso
    )
    {
        // The result is mapped item by item; no paging headers are produced for lines.
        var al_resultado = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, p_filtros, p_orden, p_pagina, p_elementos);

        return Ok(al_resultado.Select(v_resultado_sub => v_resultado_sub.AModeloDeRespuesta()).ToArray());
    }

    /// <summary>
    /// Recupera la ficha de una línea
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso LineasAlbaranVentaDameFicha</param>
    /// <param name="p_empgrupo_cod">Código del grupo de empresas.</param>
    /// <param name="p_emp_cod">Código de la empresa.</param>
    /// <param name="p_ggalbtip_cod">Código del grupo de albaranes de ventas.</param>
    /// <param name="p_n_albaran">Número de albarán.</param>
    /// <param name="p_n_lin">Número de línea.</param>
    /// <returns>Un <see cref="IActionResult"/> con la ficha de una línea</returns>
    /// <response code="400">Si alguno de los datos recibidos como parámetro no es correcto</response>
    [Authorize(Roles = "A,C")]
    [Route("/albaranes-venta/{empgrupo_cod}/{emp_cod}/{ggalbtip_cod}/{n_albaran}/lineas/{n_lin}", Name = "lineasAlbaranVentaDameFicha")]
    [HttpGet]
    [Produces("application/json", [ "application/problem+json" ])]
    [ProducesResponseType(200, Type = typeof(LineasAlbaranVentaDameFichaOkLinea))]
    [ValidacionDeModelo]
    public IActionResult AccionLineasAlbaranVentaDameFicha(
        [FromServices] Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesVenta.ILineasAlbaranVentaDameFicha p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")][System.ComponentModel.DataAnnotations.Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")][System.ComponentModel.DataAnnotations.Required] string p_emp_cod,
        [FromRoute(Name = "ggalbtip_cod")][System.ComponentModel.DataAnnotations.Required] string p_ggalbtip_cod,
        [FromRoute(Name = "n_albaran")][System.ComponentModel.DataAnnotations.Required] int p_n_albaran,
        [FromRoute(Name = "n_lin")][System.ComponentModel.DataAnnotations.Required] int p_n_lin
    )
    {
        // Both n_albaran and n_lin must bind as ints, otherwise this returns 400.
        if(!ModelState.IsValid)
        {
            return BadRequest(ModelState);
        }
        return LineasAlbaranVentaDameFicha(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, p_n_lin, p_casoDeUso);
    }

    private IActionResult LineasAlbaranVentaDameFicha(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggalbtip_cod,
        int p_n_albaran,
        int p_n_lin,
        Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesVenta.ILineasAlbaranVentaDameFicha p_casoDeUso
    )
    {
        // The line is located by the full key: group, company, delivery note group, note number
        // and line number.
        var al_resultado = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, p_n_lin);

        return Ok(al_resultado.AModeloDeRespuesta());
    }

    /// <summary>Recupera la lista de descuentos</summary>
    [Authorize(Roles = "A,C")]
    [Route("/albaranes-venta/{empgrupo_cod}/{emp_cod}/{ggalbtip_cod}/{n_albaran}/descuentos", Name = "descuentosAlbaranVentaDameLista")]
    [HttpGet]
    [Produces("application/json", [ "application/problem+json" ])]
    [ProducesResponseType(200, Type = typeof(DescuentosAlbaranVentaDameListaOkDescuento[]))]
    /// <param name="p_empgrupo_cod">Código del grupo de empresas.</param>
    /// <param name="p_emp_cod">Código de la empresa.</param>
    /// <param name="p_ggalbtip_cod">Código del grupo de albaranes de ventas.</param>
    /// <param name="p_n_albaran">Número de albarán.</param>
    /// <param name="p_filtros">Filtros de la consulta.</param>
    /// <param name="p_orden">Orden de la consulta.</param>
    /// <param name="p_pagina">Página.</param>
    /// <param name="p_elementos">Elementos por página.</param>
    /// <returns>Un <see cref="IActionResult"/> con la lista de los descuentos</returns>
    /// <response code="400">Si alguno de los datos recibidos como parámetro no es correcto</response>
    [ValidacionDeModelo]
    public IActionResult AccionDescuentosAlbaranVentaDameLista(
        [FromServices] Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesVenta.IDescuentosAlbaranVentaDameLista p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")][System.ComponentModel.DataAnnotations.Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")][System.ComponentModel.DataAnnotations.Required] string p_emp_cod,
        [FromRoute(Name = "ggalbtip_cod")][System.ComponentModel.DataAnnotations.Required] string p_ggalbtip_cod,
        [FromRoute(Name = "n_albaran")][System.ComponentModel.DataAnnotations.Required] int p_n_albaran,
        [FromQuery(Name = "filtros")] string? p_filtros,
        [FromQuery(Name = "orden")] string? p_orden,
        [FromQuery(Name = "pagina")] int? p_pagina = 1,
        [FromQuery(Name = "elementos")][Dalrazo.Mvc.Atributos.ElementosLimitados] int? p_elementos = null
    )
    {
        // Validation runs before any discount is read; bad paging or route values give 400.
        if(!ModelState.IsValid)
        {
            return BadRequest(ModelState);
        }
        return DescuentosAlbaranVentaDameLista(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, Condicion.Crea(p_filtros), Ordenacion.Crea(p_orden), p_pagina, p_elementos, p_casoDeUso);
    }

    private IActionResult DescuentosAlbaranVentaDameLista(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggalbtip_cod,
        int p_n_albaran,
        Dalrazo.Filtros.Condicion p_filtros,
        Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos,
        Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesVenta.IDescuentosAlbaranVentaDameLista p_casoDeUso
    )
    {
        // Filters and order were already parsed by the caller and are passed through unchanged.
        var al_resultado = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, p_filtros, p_orden, p_pagina, p_elementos);

        return Ok(al_resultado.Select(v_resultado_sub => v_resultado_sub.AModeloDeRespuesta()).ToArray());
    }

    /// <summary>Recupera la lista de recargos</summary>
    [Authorize(Roles = "A,C")]
    [Route("/albaranes-venta/{empgrupo_cod}/{emp_cod}/{ggalbtip_cod}/{n_albaran}/recargos", Name = "recargosAlbaranVentaDameLista")]
    [HttpGet]
    [Produces("application/json", [ "application/problem+json" ])]
    [ProducesResponseType(200, Type = typeof(RecargosAlbaranVentaDameListaOkRecargo[]))]
    /// <param name="p_empgrupo_cod">Código del grupo de empresas.</param>
    /// <param name="p_emp_cod">Código de la empresa.</param>
    /// <param name="p_ggalbtip_cod">Código del grupo de albaranes de ventas.</param>
    /// <param name="p_n_albaran">Número de albarán.</param>
    /// <param name="p_filtros">Filtros de la consulta.</param>
    /// <param name="p_orden">Orden de la consulta.</param>
    /// <param name="p_pagina">Página.</param>
    /// <param name="p_elementos">Elementos por página.</param>
    /// <returns>Un <see cref="IActionResult"/> con la lista de los recargos</returns>
    /// <response code="400">Si alguno de los datos recibidos como parámetro no es correcto</response>
    [ValidacionDeModelo]
    public IActionResult AccionRecargosAlbaranVentaDameLista(
        [FromServices] Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesVenta.IRecargosAlbaranVentaDameLista p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")][System.ComponentModel.DataAnnotations.Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")][System.ComponentModel.DataAnnotations.Required] string p_emp_cod,
        [FromRoute(Name = "ggalbtip_cod")][System.ComponentModel.DataAnnotations.Required] string p_ggalbtip_cod,
        [FromRoute(Name = "n_albaran")][System.ComponentModel.DataAnnotations.Required] int p_n_albaran,
        [FromQuery(Name = "filtros")] string? p_filtros,
        [FromQuery(Name = "orden")] string? p_orden,
        [FromQuery(Name = "pagina")] int? p_pagina = 1,
        [FromQuery(Name = "elementos")][Dalrazo.Mvc.Atributos.ElementosLimitados] int? p_elementos = null
    )
    {
        // Validation runs before any surcharge is read; bad paging or route values give 400.
        if(!ModelState.IsValid)
        {
            return BadRequest(ModelState);
        }
        return RecargosAlbaranVentaDameLista(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, Condicion.Crea(p_filtros), Ordenacion.Crea(p_orden), p_pagina, p_elementos, p_casoDeUso);
    }

    private IActionResult RecargosAlbaranVentaDameLista(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggalbtip_cod,
        int p_n_albaran,
        Dalrazo.Filtros.Condicion p_filtros,
        Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos,
        Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesVenta.IRecargosAlbaranVentaDameLista p_casoDeUso
    )
    {
        // The result is mapped to response models; no paging headers are written for surcharges.
        var al_resultado = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, p_filtros, p_orden, p_pagina, p_elementos);

        return Ok(al_resultado.Select(v_resultado_sub => v_resultado_sub.AModeloDeRespuesta()).ToArray());
    }

    /// <summary>Recupera el pdf de un albarán venta</summary>
    [Authorize(Roles = "A,C")]
    [Route("/albaranes-venta/{empgrupo_cod}/{emp_cod}/{ggalbtip_cod}/{n_albaran}/pdf", Name = "albaranVentaImprime")]
    [HttpPost]
    [Produces("application/octet-stream", [ "application/json", "application/problem+json" ])]
    [ProducesResponseType(200, Type = typeof(byte[]))]
    [ProducesResponseType(404)]
    /// <param name="p_empgrupo_cod">Código del grupo de empresas.</param>
    /// <param name="p_emp_cod">Código de la empresa.</param>
    /// <param name="p_ggalbtip_cod">Código del grupo de albaranes de ventas.</param>
    /// <param name="p_n_albaran">Número de albarán.</param>
    /// <returns>Un <see cref="IActionResult"/> con el pdf del albaran</returns>
    [ValidacionDeModelo]
    public IActionResult AccionAlbaranVentaImprime(
        [FromServices] Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesVenta.IAlbaranVentaImprime p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")][System.ComponentModel.DataAnnotations.Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")][System.ComponentModel.DataAnnotations.Required] string p_emp_cod,
        [FromRoute(Name = "ggalbtip_cod")][System.ComponentModel.DataAnnotations.Required] string p_ggalbtip_cod,
        [FromRoute(Name = "n_albaran")][System.ComponentModel.DataAnnotations.Required] int p_n_albaran
    )
    {
        // The PDF action validates the same four route values as the delivery note detail.
        if(!ModelState.IsValid)
        {
            return BadRequest(ModelState);
        }
        return AlbaranVentaImprime(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, p_casoDeUso);
    }

    /// <summary>
    /// Builds the PDF download from the stream the use case returns.
    /// </summary>
    private IActionResult AlbaranVentaImprime
    (
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggalbtip_cod,
        int p_n_albaran,
        Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesVenta.IAlbaranVentaImprime p_casoDeUso
    )
    {
        // The use case returns a stream. Reading it and disposing of it are left to the file
        // result below.
        var alFichero = p_casoDeUso.EjecutaStream(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran);

        // The download name is the delivery note group code and number joined by an underscore,
        // with no ".pdf" extension; for example "AB" and 42 give "AB_42". Because a download name
        // is given, the response carries a Content-Disposition attachment header. The content type
        // is set to application/pdf regardless of the octet-stream declared in Produces.
        return File(alFichero, "application/pdf", $"{p_ggalbtip_cod}_{p_n_albaran}");
    }
}
