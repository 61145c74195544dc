/*
 * Exposes read-only HTTP GET endpoints that, for a company group and a company, return either the
 * filter groupings of one kind of record or a page of the values of one filter field. Each request
 * enters a public action, which relies on ASP.NET Core routing, authorization and model binding.
 * If binding or validation failed, the action returns 400 with the model state; otherwise it calls
 * a private helper. Each helper calls Ejecuta on the use case interface for its route, maps every
 * returned element through AModeloDeRespuesta and answers 200 with the mapped array. The
 * controller keeps no fields, so its actions share no state and may be called in any order.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Numerics;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
using Dalrazo.Mvc.Atributos;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros
{
    /// <summary>
    /// Each action below only checks input, turns the raw query into a Dalrazo.Filtros.Condicion
    /// and hands the call to a use case injected per request. Filtering, paging and data access all
    /// happen in those use cases. Every route is absolute, starts at the root and holds both
    /// company codes, empgrupo_cod then emp_cod, which are passed on in that order.
    /// </summary>
    [ApiController]
    public class FiltrosController : ControllerBase
    {
        /// <summary>
        /// Roles="C,A" admits a caller in either role. Authorization filters run before model
        /// binding, so a caller in neither role is refused with a challenge or forbid result. Such
        /// a caller never reaches the ModelState check or the use case.
        /// </summary>
        [Authorize(Roles="C,A")]
        [Route("/filtros-articulo/{empgrupo_cod}/{emp_cod}", Name = "filtrosArticuloDameLista")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(200, Type = typeof(FiltrosArticuloDameListaOkAgrupacionFiltro[]))]
        [ProducesResponseType(400, Type = typeof(string))]
        [ValidacionDeModeloAttribute]
        public IActionResult AccionFiltrosArticuloDameLista([FromServices] IFiltrosArticuloDameLista p_casoDeUso, [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod, [FromRoute(Name = "emp_cod"), Required] string p_emp_cod)
        {
            // With [ApiController], the framework normally answers an invalid model state with a
            // 400 problem response before the action runs. This explicit check returns BadRequest
            // with the ModelState errors in setups where that automatic response is suppressed;
            // otherwise it is reached only with a valid state.
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }
            // Validation stays in the public action and the use case call stays in the private
            // helper, so the helper is entered only with bound, valid arguments.
            return FiltrosArticuloDameLista(p_empgrupo_cod, p_emp_cod, p_casoDeUso);
        }
        private IActionResult FiltrosArticuloDameLista(string p_empgrupo_cod, string p_emp_cod, IFiltrosArticuloDameLista p_casoDeUso)
        {
            // The codes are passed on in route order, empgrupo_cod first and emp_cod second. Both
            // are strings, so swapping them here would still compile but would query the wrong
            // pair.
            IFiltrosArticuloDameLista.AgrupacionFiltro[]? v_resultado_cdu = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod);
            // Each returned grouping is converted with AModeloDeRespuesta and collected with
            // ToArray, so the JSON body is a concrete array. An empty result becomes an empty JSON
            // array with status 200. Select throws ArgumentNullException on a null array, so a
            // null result does not produce a 200.
            return Ok(v_resultado_cdu.Select(v_resultado_sub=>v_resultado_sub.AModeloDeRespuesta()).ToArray());
        }
        /// <summary>
        /// Same roles as the article grouping route above, so any caller who can read article
        /// groupings can also page through their values.
        /// </summary>
        [Authorize(Roles="C,A")]
        [Route("/filtros-articulo/{empgrupo_cod}/{emp_cod}/{campo}/valores", Name = "valoresFiltroArticuloDameLista")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(200, Type = typeof(ValoresFiltroArticuloDameListaOkValorDeFiltro[]))]
        [ProducesResponseType(400, Type = typeof(string))]
        [ValidacionDeModeloAttribute]
        public IActionResult AccionValoresFiltroArticuloDameLista([FromServices] IValoresFiltroArticuloDameLista p_casoDeUso, [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod, [FromRoute(Name = "emp_cod"), Required] string p_emp_cod, [FromRoute(Name = "campo"), Required] ValoresFiltroArticuloDameListaCampo p_campo, [FromQuery(Name = "filtros")] string p_filtros, [FromQuery(Name = "pagina")] int? p_pagina = 1)
        {
            // A request whose campo or pagina failed to bind stops here, so filtros is not parsed
            // for a request that is already invalid.
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }
            // Condicion.Crea turns the raw filtros text into a condition object before the helper
            // is entered. pagina is passed on without a range check, so 0 or a negative page
            // reaches the use case as given.
            return ValoresFiltroArticuloDameLista(p_empgrupo_cod, p_emp_cod, p_campo, Dalrazo.Filtros.Condicion.Crea(p_filtros), p_pagina, p_casoDeUso);
        }
        /// <summary>
        /// The helper takes the parsed condition rather than the raw string, so it and the use case
        /// work only with Dalrazo.Filtros.Condicion.
        /// </summary>
        private IActionResult ValoresFiltroArticuloDameLista(string p_empgrupo_cod, string p_emp_cod, ValoresFiltroArticuloDameListaCampo p_campo, Dalrazo.Filtros.Condicion p_filtros, int? p_pagina, IValoresFiltroArticuloDameLista p_casoDeUso)
        {
            // Arguments follow the interface order: the two codes, the chosen field, the condition
            // and the page number. The page may still be null, because its type is int?.
            IValoresFiltroArticuloDameLista.ValorDeFiltro[]? v_resultado_cdu = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_campo, p_filtros, p_pagina);
            // Values are mapped one by one in the order the use case returned them. A short or
            // empty page is returned as it is, with 200.
            return Ok(v_resultado_cdu.Select(v_resultado_sub=>v_resultado_sub.AModeloDeRespuesta()).ToArray());
        }
        /// <summary>
        /// Roles="A" only. A caller holding just role C can read article groupings but is refused
        /// here, while the consumos routes under the same /filtros-cliente prefix admit C again.
        /// </summary>
        [Authorize(Roles="A")]
        [Route("/filtros-cliente/{empgrupo_cod}/{emp_cod}", Name = "filtrosClienteDameLista")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(200, Type = typeof(FiltrosClienteDameListaOkAgrupacionFiltro[]))]
        [ProducesResponseType(400, Type = typeof(string))]
        [ValidacionDeModeloAttribute]
        public IActionResult AccionFiltrosClienteDameLista([FromServices] IFiltrosClienteDameLista p_casoDeUso, [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod, [FromRoute(Name = "emp_cod"), Required] string p_emp_cod)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }
            // Only the use case interface differs from the article grouping path; the helper
            // receives the same two codes in the same order.
            return FiltrosClienteDameLista(p_empgrupo_cod, p_emp_cod, p_casoDeUso);
        }
        private IActionResult FiltrosClienteDameLista(string p_empgrupo_cod, string p_emp_cod, IFiltrosClienteDameLista p_casoDeUso)
        {
            // Only role A callers reach this call, because the role check has already run before
            // binding.
            IFiltrosClienteDameLista.AgrupacionFiltro[]? v_resultado_cdu = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod);
            // Ok wraps the array in an OkObjectResult, so the formatter chosen from the Produces
            // list and the request's Accept header serializes the body.
            return Ok(v_resultado_cdu.Select(v_resultado_sub=>v_resultado_sub.AModeloDeRespuesta()).ToArray());
        }
        /// <summary>
        /// Also role A only. A request such as /filtros-cliente/G1/E1/consumos/valores has five
        /// segments, so it matches this template with campo set to consumos, not the consumos
        /// grouping route. Whether it then binds depends on ValoresFiltroClienteDameListaCampo.
        /// </summary>
        [Authorize(Roles="A")]
        [Route("/filtros-cliente/{empgrupo_cod}/{emp_cod}/{campo}/valores", Name = "valoresFiltroClienteDameLista")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(200, Type = typeof(ValoresFiltroClienteDameListaOkValorDeFiltro[]))]
        [ProducesResponseType(400, Type = typeof(string))]
        [ValidacionDeModeloAttribute]
        public IActionResult AccionValoresFiltroClienteDameLista([FromServices] IValoresFiltroClienteDameLista p_casoDeUso, [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod, [FromRoute(Name = "emp_cod"), Required] string p_emp_cod, [FromRoute(Name = "campo"), Required] ValoresFiltroClienteDameListaCampo p_campo, [FromQuery(Name = "filtros")] string p_filtros, [FromQuery(Name = "pagina")] int? p_pagina = 1)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }
            // Same order as the other value routes: validate, then parse filtros, then call the
            // helper with the page as bound.
            return ValoresFiltroClienteDameLista(p_empgrupo_cod, p_emp_cod, p_campo, Dalrazo.Filtros.Condicion.Crea(p_filtros), p_pagina, p_casoDeUso);
        }
        private IActionResult ValoresFiltroClienteDameLista(string p_empgrupo_cod, string p_emp_cod, ValoresFiltroClienteDameListaCampo p_campo, Dalrazo.Filtros.Condicion p_filtros, int? p_pagina, IValoresFiltroClienteDameLista p_casoDeUso)
        {
            // Only role A callers reach this call; the condition and page are forwarded unchanged
            // from the action.
            IValoresFiltroClienteDameLista.ValorDeFiltro[]? v_resultado_cdu = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_campo, p_filtros, p_pagina);
            return Ok(v_resultado_cdu.Select(v_resultado_sub=>v_resultado_sub.AModeloDeRespuesta()).ToArray());
        }
        /// <summary>
        /// The route segment is filtros-oferta-venta, but the route name is filtrosOfertaDameLista.
        /// URL generation by name must use the name, not a form built from the path.
        /// </summary>
        [Authorize(Roles="C,A")]
        [Route("/filtros-oferta-venta/{empgrupo_cod}/{emp_cod}", Name = "filtrosOfertaDameLista")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(200, Type = typeof(FiltrosOfertaDameListaOkAgrupacionFiltro[]))]
        [ProducesResponseType(400, Type = typeof(string))]
        [ValidacionDeModeloAttribute]
        public IActionResult AccionFiltrosOfertaDameLista([FromServices] IFiltrosOfertaDameLista p_casoDeUso, [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod, [FromRoute(Name = "emp_cod"), Required] string p_emp_cod)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }
            return FiltrosOfertaDameLista(p_empgrupo_cod, p_emp_cod, p_casoDeUso);
        }
        private IActionResult FiltrosOfertaDameLista(string p_empgrupo_cod, string p_emp_cod, IFiltrosOfertaDameLista p_casoDeUso)
        {
            // The oferta-venta grouping is mapped the same way as the article and customer
            // groupings, element by element and in order.
            IFiltrosOfertaDameLista.AgrupacionFiltro[]? v_resultado_cdu = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod);
            return Ok(v_resultado_cdu.Select(v_resultado_sub=>v_resultado_sub.AModeloDeRespuesta()).ToArray());
        }
        /// <summary>
        /// The 200 metadata names ValoresFiltroOfertaDameListaOkValor, and the use case returns its
        /// nested Valor type. This differs from the ValorDeFiltro type used on the article and
        /// customer value routes.
        /// </summary>
        [Authorize(Roles="C,A")]
        [Route("/filtros-oferta-venta/{empgrupo_cod}/{emp_cod}/{campo}/valores", Name = "valoresFiltroOfertaDameLista")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(200, Type = typeof(ValoresFiltroOfertaDameListaOkValor[]))]
        [ProducesResponseType(400, Type = typeof(string))]
        [ValidacionDeModeloAttribute]
        public IActionResult AccionValoresFiltroOfertaDameLista([FromServices] IValoresFiltroOfertaDameLista p_casoDeUso, [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod, [FromRoute(Name = "emp_cod"), Required] string p_emp_cod, [FromRoute(Name = "campo"), Required] ValoresFiltroOfertaDameListaCampo p_campo, [FromQuery(Name = "filtros")] string p_filtros, [FromQuery(Name = "pagina")] int? p_pagina = 1)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }
            // filtros is parsed here, after validation, and the parsed condition replaces the raw
            // string for the rest of the call.
            return ValoresFiltroOfertaDameLista(p_empgrupo_cod, p_emp_cod, p_campo, Dalrazo.Filtros.Condicion.Crea(p_filtros), p_pagina, p_casoDeUso);
        }
        private IActionResult ValoresFiltroOfertaDameLista(string p_empgrupo_cod, string p_emp_cod, ValoresFiltroOfertaDameListaCampo p_campo, Dalrazo.Filtros.Condicion p_filtros, int? p_pagina, IValoresFiltroOfertaDameLista p_casoDeUso)
        {
            // Same flow as the other value helpers: one call to Ejecuta, then a per-element
            // mapping to the response model.
            IValoresFiltroOfertaDameLista.Valor[]? v_resultado_cdu = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_campo, p_filtros, p_pagina);
            return Ok(v_resultado_cdu.Select(v_resultado_sub=>v_resultado_sub.AModeloDeRespuesta()).ToArray());
        }
        /// <summary>
        /// Same C,A roles and the same two-route shape as the oferta-venta pair, each route with
        /// its own use case interface.
        /// </summary>
        [Authorize(Roles="C,A")]
        [Route("/filtros-pedido-venta/{empgrupo_cod}/{emp_cod}", Name = "filtrosPedidoDameLista")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(200, Type = typeof(FiltrosPedidoDameListaOkAgrupacionFiltro[]))]
        [ProducesResponseType(400, Type = typeof(string))]
        [ValidacionDeModeloAttribute]
        public IActionResult AccionFiltrosPedidoDameLista([FromServices] IFiltrosPedidoDameLista p_casoDeUso, [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod, [FromRoute(Name = "emp_cod"), Required] string p_emp_cod)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }
            return FiltrosPedidoDameLista(p_empgrupo_cod, p_emp_cod, p_casoDeUso);
        }
        private IActionResult FiltrosPedidoDameLista(string p_empgrupo_cod, string p_emp_cod, IFiltrosPedidoDameLista p_casoDeUso)
        {
            // The grouping comes straight from the pedido-venta use case; the controller adds no
            // filtering or sorting of its own.
            IFiltrosPedidoDameLista.AgrupacionFiltro[]? v_resultado_cdu = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod);
            return Ok(v_resultado_cdu.Select(v_resultado_sub=>v_resultado_sub.AModeloDeRespuesta()).ToArray());
        }
        /// <summary>
        /// Value page for one pedido-venta field. campo binds to ValoresFiltroPedidoDameListaCampo,
        /// and the page defaults to 1 when the query omits it.
        /// </summary>
        [Authorize(Roles="C,A")]
        [Route("/filtros-pedido-venta/{empgrupo_cod}/{emp_cod}/{campo}/valores", Name = "valoresFiltroPedidoDameLista")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(200, Type = typeof(ValoresFiltroPedidoDameListaOkValor[]))]
        [ProducesResponseType(400, Type = typeof(string))]
        [ValidacionDeModeloAttribute]
        public IActionResult AccionValoresFiltroPedidoDameLista([FromServices] IValoresFiltroPedidoDameLista p_casoDeUso, [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod, [FromRoute(Name = "emp_cod"), Required] string p_emp_cod, [FromRoute(Name = "campo"), Required] ValoresFiltroPedidoDameListaCampo p_campo, [FromQuery(Name = "filtros")] string p_filtros, [FromQuery(Name = "pagina")] int? p_pagina = 1)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }
            return ValoresFiltroPedidoDameLista(p_empgrupo_cod, p_emp_cod, p_campo, Dalrazo.Filtros.Condicion.Crea(p_filtros), p_pagina, p_casoDeUso);
        }
        private IActionResult ValoresFiltroPedidoDameLista(string p_empgrupo_cod, string p_emp_cod, ValoresFiltroPedidoDameListaCampo p_campo, Dalrazo.Filtros.Condicion p_filtros, int? p_pagina, IValoresFiltroPedidoDameLista p_casoDeUso)
        {
            // Returns the Valor element type, like the oferta-venta values route.
            IValoresFiltroPedidoDameLista.Valor[]? v_resultado_cdu = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_campo, p_filtros, p_pagina);
            return Ok(v_resultado_cdu.Select(v_resultado_sub=>v_resultado_sub.AModeloDeRespuesta()).ToArray());
        }
        /// <summary>
        /// Grouping route for albaran-venta with C,A roles, declared with the same three producible
        /// media types as the other grouping routes.
        /// </summary>
        [Authorize(Roles="C,A")]
        [Route("/filtros-albaran-venta/{empgrupo_cod}/{emp_cod}", Name = "filtrosAlbaranDameLista")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(200, Type = typeof(FiltrosAlbaranDameListaOkAgrupacionFiltro[]))]
        [ProducesResponseType(400, Type = typeof(string))]
        [ValidacionDeModeloAttribute]
        public IActionResult AccionFiltrosAlbaranDameLista([FromServices] IFiltrosAlbaranDameLista p_casoDeUso, [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod, [FromRoute(Name = "emp_cod"), Required] string p_emp_cod)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }
            return FiltrosAlbaranDameLista(p_empgrupo_cod, p_emp_cod, p_casoDeUso);
        }
        private IActionResult FiltrosAlbaranDameLista(string p_empgrupo_cod, string p_emp_cod, IFiltrosAlbaranDameLista p_casoDeUso)
        {
            IFiltrosAlbaranDameLista.AgrupacionFiltro[]? v_resultado_cdu = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod);
            return Ok(v_resultado_cdu.Select(v_resultado_sub=>v_resultado_sub.AModeloDeRespuesta()).ToArray());
        }
        /// <summary>
        /// Unlike most value routes, this one lists no text/plain and declares no 400 response
        /// type. Invalid input still returns BadRequest through the check below; only the
        /// negotiable formats and the API description differ.
        /// </summary>
        [Authorize(Roles="C,A")]
        [Route("/filtros-albaran-venta/{empgrupo_cod}/{emp_cod}/{campo}/valores", Name = "valoresFiltroAlbaranDameLista")]
        [HttpGet]
        [Produces("application/json", "application/problem+json")]
        [ProducesResponseType(200, Type = typeof(ValoresFiltroAlbaranDameListaOkValor[]))]
        [ValidacionDeModeloAttribute]
        public IActionResult AccionValoresFiltroAlbaranDameLista([FromServices] IValoresFiltroAlbaranDameLista p_casoDeUso, [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod, [FromRoute(Name = "emp_cod"), Required] string p_emp_cod, [FromRoute(Name = "campo"), Required] ValoresFiltroAlbaranDameListaCampo p_campo, [FromQuery(Name = "filtros")] string p_filtros, [FromQuery(Name = "pagina")] int? p_pagina = 1)
        {
            // The BadRequest body here can be negotiated only into application/json or
            // application/problem+json, because text/plain is not listed.
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }
            // filtros is parsed only after the state check, as on every other value route.
            return ValoresFiltroAlbaranDameLista(p_empgrupo_cod, p_emp_cod, p_campo, Dalrazo.Filtros.Condicion.Crea(p_filtros), p_pagina, p_casoDeUso);
        }
        private IActionResult ValoresFiltroAlbaranDameLista(string p_empgrupo_cod, string p_emp_cod, ValoresFiltroAlbaranDameListaCampo p_campo, Dalrazo.Filtros.Condicion p_filtros, int? p_pagina, IValoresFiltroAlbaranDameLista p_casoDeUso)
        {
            // The codes, field, condition and page reach the albaran-venta use case unchanged from
            // binding.
            IValoresFiltroAlbaranDameLista.Valor[]? v_resultado_cdu = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_campo, p_filtros, p_pagina);
            return Ok(v_resultado_cdu.Select(v_resultado_sub=>v_resultado_sub.AModeloDeRespuesta()).ToArray());
        }
        /// <summary>
        /// Same C,A roles as the other sales document routes.
        /// </summary>
        [Authorize(Roles="C,A")]
        [Route("/filtros-factura-venta/{empgrupo_cod}/{emp_cod}", Name = "filtrosFacturaDameLista")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(200, Type = typeof(FiltrosFacturaDameListaOkAgrupacionFiltro[]))]
        [ProducesResponseType(400, Type = typeof(string))]
        [ValidacionDeModeloAttribute]
        public IActionResult AccionFiltrosFacturaDameLista([FromServices] IFiltrosFacturaDameLista p_casoDeUso, [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod, [FromRoute(Name = "emp_cod"), Required] string p_emp_cod)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }
            return FiltrosFacturaDameLista(p_empgrupo_cod, p_emp_cod, p_casoDeUso);
        }
        private IActionResult FiltrosFacturaDameLista(string p_empgrupo_cod, string p_emp_cod, IFiltrosFacturaDameLista p_casoDeUso)
        {
            IFiltrosFacturaDameLista.AgrupacionFiltro[]? v_resultado_cdu = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod);
            return Ok(v_resultado_cdu.Select(v_resultado_sub=>v_resultado_sub.AModeloDeRespuesta()).ToArray());
        }
        /// <summary>
        /// Like the albaran-venta values route, only JSON and problem+json are producible here, and
        /// no 400 type is declared in the metadata.
        /// </summary>
        [Authorize(Roles="C,A")]
        [Route("/filtros-factura-venta/{empgrupo_cod}/{emp_cod}/{campo}/valores", Name = "valoresFiltroFacturaDameLista")]
        [HttpGet]
        [Produces("application/json", "application/problem+json")]
        [ProducesResponseType(200, Type = typeof(ValoresFiltroFacturaDameListaOkValor[]))]
        [ValidacionDeModeloAttribute]
        public IActionResult AccionValoresFiltroFacturaDameLista([FromServices] IValoresFiltroFacturaDameLista p_casoDeUso, [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod, [FromRoute(Name = "emp_cod"), Required] string p_emp_cod, [FromRoute(Name = "campo"), Required] ValoresFiltroFacturaDameListaCampo p_campo, [FromQuery(Name = "filtros")] string p_filtros, [FromQuery(Name = "pagina")] int? p_pagina = 1)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }
            return ValoresFiltroFacturaDameLista(p_empgrupo_cod, p_emp_cod, p_campo, Dalrazo.Filtros.Condicion.Crea(p_filtros), p_pagina, p_casoDeUso);
        }
        private IActionResult ValoresFiltroFacturaDameLista(string p_empgrupo_cod, string p_emp_cod, ValoresFiltroFacturaDameListaCampo p_campo, Dalrazo.Filtros.Condicion p_filtros, int? p_pagina, IValoresFiltroFacturaDameLista p_casoDeUso)
        {
            // The page may arrive as null, 0 or a negative number, because no bound is applied
            // before this call.
            IValoresFiltroFacturaDameLista.Valor[]? v_resultado_cdu = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_campo, p_filtros, p_pagina);
            return Ok(v_resultado_cdu.Select(v_resultado_sub=>v_resultado_sub.AModeloDeRespuesta()).ToArray());
        }
        /// <summary>
        /// The literal vencimientos sits where the factura values route has {campo}, but the
        /// templates differ in length. /filtros-factura-venta/G1/E1/vencimientos has four segments
        /// and lands here. /filtros-factura-venta/G1/E1/vencimientos/valores has five and goes to
        /// the factura values action with campo set to vencimientos.
        /// </summary>
        [Authorize(Roles="C,A")]
        [Route("/filtros-factura-venta/{empgrupo_cod}/{emp_cod}/vencimientos", Name = "filtrosVencimientoFacturaVentaDameLista")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(200, Type = typeof(FiltrosVencimientoFacturaVentaDameListaOkAgrupacionFiltro[]))]
        [ProducesResponseType(400, Type = typeof(string))]
        [ValidacionDeModeloAttribute]
        public IActionResult AccionFiltrosVencimientoFacturaVentaDameLista([FromServices] IFiltrosVencimientoFacturaVentaDameLista p_casoDeUso, [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod, [FromRoute(Name = "emp_cod"), Required] string p_emp_cod)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }
            // The vencimientos grouping takes only the two codes; no field, condition or page is
            // involved.
            return FiltrosVencimientoFacturaVentaDameLista(p_empgrupo_cod, p_emp_cod, p_casoDeUso);
        }
        private IActionResult FiltrosVencimientoFacturaVentaDameLista(string p_empgrupo_cod, string p_emp_cod, IFiltrosVencimientoFacturaVentaDameLista p_casoDeUso)
        {
            IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro[]? v_resultado_cdu = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod);
            return Ok(v_resultado_cdu.Select(v_resultado_sub=>v_resultado_sub.AModeloDeRespuesta()).ToArray());
        }
        /// <summary>
        /// This template has six segments: the literal vencimientos followed by {campo} and
        /// valores. It is the only template under this prefix that reaches
        /// IValoresFiltroVencimientoFacturaVentaDameLista.
        /// </summary>
        [Authorize(Roles="C,A")]
        [Route("/filtros-factura-venta/{empgrupo_cod}/{emp_cod}/vencimientos/{campo}/valores", Name = "valoresFiltroVencimientoFacturaVentaDameLista")]
        [HttpGet]
        [Produces("application/json", "application/problem+json")]
        [ProducesResponseType(200, Type = typeof(ValoresFiltroVencimientoFacturaVentaDameListaOkValor[]))]
        [ValidacionDeModeloAttribute]
        public IActionResult AccionValoresFiltroVencimientoFacturaVentaDameLista([FromServices] IValoresFiltroVencimientoFacturaVentaDameLista p_casoDeUso, [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod, [FromRoute(Name = "emp_cod"), Required] string p_emp_cod, [FromRoute(Name = "campo"), Required] ValoresFiltroVencimientoFacturaVentaDameListaCampo p_campo, [FromQuery(Name = "filtros")] string p_filtros, [FromQuery(Name = "pagina")] int? p_pagina = 1)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }
            // The condition is built from the raw query text before the helper is called, as for
            // the other value routes.
            return ValoresFiltroVencimientoFacturaVentaDameLista(p_empgrupo_cod, p_emp_cod, p_campo, Dalrazo.Filtros.Condicion.Crea(p_filtros), p_pagina, p_casoDeUso);
        }
        private IActionResult ValoresFiltroVencimientoFacturaVentaDameLista(string p_empgrupo_cod, string p_emp_cod, ValoresFiltroVencimientoFacturaVentaDameListaCampo p_campo, Dalrazo.Filtros.Condicion p_filtros, int? p_pagina, IValoresFiltroVencimientoFacturaVentaDameLista p_casoDeUso)
        {
            // The use case receives the field bound to
            // ValoresFiltroVencimientoFacturaVentaDameListaCampo, which is a different type from
            // the plain factura field.
            IValoresFiltroVencimientoFacturaVentaDameLista.Valor[]? v_resultado_cdu = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_campo, p_filtros, p_pagina);
            return Ok(v_resultado_cdu.Select(v_resultado_sub=>v_resultado_sub.AModeloDeRespuesta()).ToArray());
        }
        /// <summary>
        /// Roles C,A here, although the plain customer grouping and values routes under
        /// /filtros-cliente admit only A. The role check belongs to each action, not to the path
        /// prefix.
        /// </summary>
        [Authorize(Roles="C,A")]
        [Route("/filtros-cliente/{empgrupo_cod}/{emp_cod}/consumos", Name = "filtrosConsumoClienteDameLista")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(200, Type = typeof(FiltrosConsumoClienteDameListaOkAgrupacionFiltro[]))]
        [ProducesResponseType(400, Type = typeof(string))]
        [ValidacionDeModeloAttribute]
        public IActionResult AccionFiltrosConsumoClienteDameLista([FromServices] IFiltrosConsumoClienteDameLista p_casoDeUso, [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod, [FromRoute(Name = "emp_cod"), Required] string p_emp_cod)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }
            return FiltrosConsumoClienteDameLista(p_empgrupo_cod, p_emp_cod, p_casoDeUso);
        }
        private IActionResult FiltrosConsumoClienteDameLista(string p_empgrupo_cod, string p_emp_cod, IFiltrosConsumoClienteDameLista p_casoDeUso)
        {
            IFiltrosConsumoClienteDameLista.AgrupacionFiltro[]? v_resultado_cdu = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod);
            return Ok(v_resultado_cdu.Select(v_resultado_sub=>v_resultado_sub.AModeloDeRespuesta()).ToArray());
        }
        /// <summary>
        /// The request needs six segments, with consumos, {campo} and valores after the two codes.
        /// A five-segment URL ending in consumos/valores goes to the role-A customer values action
        /// instead.
        /// </summary>
        [Authorize(Roles="C,A")]
        [Route("/filtros-cliente/{empgrupo_cod}/{emp_cod}/consumos/{campo}/valores", Name = "valoresFiltroConsumoClienteDameLista")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(200, Type = typeof(ValoresFiltroConsumoClienteDameListaOkValorDeFiltro[]))]
        [ProducesResponseType(400, Type = typeof(string))]
        [ValidacionDeModeloAttribute]
        public IActionResult AccionValoresFiltroConsumoClienteDameLista([FromServices] IValoresFiltroConsumoClienteDameLista p_casoDeUso, [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod, [FromRoute(Name = "emp_cod"), Required] string p_emp_cod, [FromRoute(Name = "campo"), Required] ValoresFiltroConsumoClienteDameListaCampo p_campo, [FromQuery(Name = "filtros")] string p_filtros, [FromQuery(Name = "pagina")] int? p_pagina = 1)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }
            return ValoresFiltroConsumoClienteDameLista(p_empgrupo_cod, p_emp_cod, p_campo, Dalrazo.Filtros.Condicion.Crea(p_filtros), p_pagina, p_casoDeUso);
        }
        private IActionResult ValoresFiltroConsumoClienteDameLista(string p_empgrupo_cod, string p_emp_cod, ValoresFiltroConsumoClienteDameListaCampo p_campo, Dalrazo.Filtros.Condicion p_filtros, int? p_pagina, IValoresFiltroConsumoClienteDameLista p_casoDeUso)
        {
            // Returns ValorDeFiltro elements, like the article and customer value routes, not the
            // Valor type of the document routes.
            IValoresFiltroConsumoClienteDameLista.ValorDeFiltro[]? v_resultado_cdu = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_campo, p_filtros, p_pagina);
            return Ok(v_resultado_cdu.Select(v_resultado_sub=>v_resultado_sub.AModeloDeRespuesta()).ToArray());
        }
        /// <summary>
        /// Roles="P" does not overlap with the sales roles. A caller holding only C or A is refused
        /// on every compra route, and a caller holding only P is refused on the sales, article and
        /// cliente routes.
        /// </summary>
        [Authorize(Roles="P")]
        [Route("/filtros-pedido-compra/{empgrupo_cod}/{emp_cod}", Name = "filtrosPedidoCompraDameLista")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(200, Type = typeof(FiltrosPedidoCompraDameListaOkAgrupacionFiltro[]))]
        [ProducesResponseType(400, Type = typeof(string))]
        [ValidacionDeModeloAttribute]
        public IActionResult AccionFiltrosPedidoCompraDameLista([FromServices] IFiltrosPedidoCompraDameLista p_casoDeUso, [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod, [FromRoute(Name = "emp_cod"), Required] string p_emp_cod)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }
            return FiltrosPedidoCompraDameLista(p_empgrupo_cod, p_emp_cod, p_casoDeUso);
        }
        private IActionResult FiltrosPedidoCompraDameLista(string p_empgrupo_cod, string p_emp_cod, IFiltrosPedidoCompraDameLista p_casoDeUso)
        {
            IFiltrosPedidoCompraDameLista.AgrupacionFiltro[]? v_resultado_cdu = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod);
            return Ok(v_resultado_cdu.Select(v_resultado_sub=>v_resultado_sub.AModeloDeRespuesta()).ToArray());
        }
        /// <summary>
        /// Values for one pedido-compra field, restricted to role P like its grouping route.
        /// </summary>
        [Authorize(Roles="P")]
        [Route("/filtros-pedido-compra/{empgrupo_cod}/{emp_cod}/{campo}/valores", Name = "valoresFiltroPedidoCompraDameLista")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(200, Type = typeof(ValoresFiltroPedidoCompraDameListaOkValor[]))]
        [ProducesResponseType(400, Type = typeof(string))]
        [ValidacionDeModeloAttribute]
        public IActionResult AccionValoresFiltroPedidoCompraDameLista([FromServices] IValoresFiltroPedidoCompraDameLista p_casoDeUso, [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod, [FromRoute(Name = "emp_cod"), Required] string p_emp_cod, [FromRoute(Name = "campo"), Required] ValoresFiltroPedidoCompraDameListaCampo p_campo, [FromQuery(Name = "filtros")] string p_filtros, [FromQuery(Name = "pagina")] int? p_pagina = 1)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }
            // Parsing of filtros happens after the state check, so a failed campo binding leaves
            // it unparsed.
            return ValoresFiltroPedidoCompraDameLista(p_empgrupo_cod, p_emp_cod, p_campo, Dalrazo.Filtros.Condicion.Crea(p_filtros), p_pagina, p_casoDeUso);
        }
        private IActionResult ValoresFiltroPedidoCompraDameLista(string p_empgrupo_cod, string p_emp_cod, ValoresFiltroPedidoCompraDameListaCampo p_campo, Dalrazo.Filtros.Condicion p_filtros, int? p_pagina, IValoresFiltroPedidoCompraDameLista p_casoDeUso)
        {
            // Element type is Valor, matching the sales document value routes.
            IValoresFiltroPedidoCompraDameLista.Valor[]? v_resultado_cdu = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_campo, p_filtros, p_pagina);
            return Ok(v_resultado_cdu.Select(v_resultado_sub=>v_resultado_sub.AModeloDeRespuesta()).ToArray());
        }
        /// <summary>
        /// Grouping route for albaran-compra, again limited to role P.
        /// </summary>
        [Authorize(Roles="P")]
        [Route("/filtros-albaran-compra/{empgrupo_cod}/{emp_cod}", Name = "filtrosAlbaranCompraDameLista")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(200, Type = typeof(FiltrosAlbaranCompraDameListaOkAgrupacionFiltro[]))]
        [ProducesResponseType(400, Type = typeof(string))]
        [ValidacionDeModeloAttribute]
        public IActionResult AccionFiltrosAlbaranCompraDameLista([FromServices] IFiltrosAlbaranCompraDameLista p_casoDeUso, [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod, [FromRoute(Name = "emp_cod"), Required] string p_emp_cod)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }
            return FiltrosAlbaranCompraDameLista(p_empgrupo_cod, p_emp_cod, p_casoDeUso);
        }
        private IActionResult FiltrosAlbaranCompraDameLista(string p_empgrupo_cod, string p_emp_cod, IFiltrosAlbaranCompraDameLista p_casoDeUso)
        {
            IFiltrosAlbaranCompraDameLista.AgrupacionFiltro[]? v_resultado_cdu = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod);
            return Ok(v_resultado_cdu.Select(v_resultado_sub=>v_resultado_sub.AModeloDeRespuesta()).ToArray());
        }
        /// <summary>
        /// Values route for albaran-compra. Unlike the sales albaran values route, it keeps
        /// text/plain and the 400 metadata.
        /// </summary>
        [Authorize(Roles="P")]
        [Route("/filtros-albaran-compra/{empgrupo_cod}/{emp_cod}/{campo}/valores", Name = "valoresFiltroAlbaranCompraDameLista")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(200, Type = typeof(ValoresFiltroAlbaranCompraDameListaOkValor[]))]
        [ProducesResponseType(400, Type = typeof(string))]
        [ValidacionDeModeloAttribute]
        public IActionResult AccionValoresFiltroAlbaranCompraDameLista([FromServices] IValoresFiltroAlbaranCompraDameLista p_casoDeUso, [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod, [FromRoute(Name = "emp_cod"), Required] string p_emp_cod, [FromRoute(Name = "campo"), Required] ValoresFiltroAlbaranCompraDameListaCampo p_campo, [FromQuery(Name = "filtros")] string p_filtros, [FromQuery(Name = "pagina")] int? p_pagina = 1)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }
            return ValoresFiltroAlbaranCompraDameLista(p_empgrupo_cod, p_emp_cod, p_campo, Dalrazo.Filtros.Condicion.Crea(p_filtros), p_pagina, p_casoDeUso);
        }
        private IActionResult ValoresFiltroAlbaranCompraDameLista(string p_empgrupo_cod, string p_emp_cod, ValoresFiltroAlbaranCompraDameListaCampo p_campo, Dalrazo.Filtros.Condicion p_filtros, int? p_pagina, IValoresFiltroAlbaranCompraDameLista p_casoDeUso)
        {
            // The page number is forwarded as bound, with the default 1 applied only when the
            // query had no pagina.
            IValoresFiltroAlbaranCompraDameLista.Valor[]? v_resultado_cdu = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_campo, p_filtros, p_pagina);
            return Ok(v_resultado_cdu.Select(v_resultado_sub=>v_resultado_sub.AModeloDeRespuesta()).ToArray());
        }
        /// <summary>
        /// Last purchase grouping route; role P, the same three media types, and the same
        /// validation and mapping flow.
        /// </summary>
        [Authorize(Roles="P")]
        [Route("/filtros-factura-compra/{empgrupo_cod}/{emp_cod}", Name = "filtrosFacturaCompraDameLista")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(200, Type = typeof(FiltrosFacturaCompraDameListaOkAgrupacionFiltro[]))]
        [ProducesResponseType(400, Type = typeof(string))]
        [ValidacionDeModeloAttribute]
        public IActionResult AccionFiltrosFacturaCompraDameLista([FromServices] IFiltrosFacturaCompraDameLista p_casoDeUso, [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod, [FromRoute(Name = "emp_cod"), Required] string p_emp_cod)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }
            return FiltrosFacturaCompraDameLista(p_empgrupo_cod, p_emp_cod, p_casoDeUso);
        }
        private IActionResult FiltrosFacturaCompraDameLista(string p_empgrupo_cod, string p_emp_cod, IFiltrosFacturaCompraDameLista p_casoDeUso)
        {
            IFiltrosFacturaCompraDameLista.AgrupacionFiltro[]? v_resultado_cdu = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod);
            return Ok(v_resultado_cdu.Select(v_resultado_sub=>v_resultado_sub.AModeloDeRespuesta()).ToArray());
        }
        /// <summary>
        /// Like the sales invoice values route, only JSON and problem+json are producible here, and
        /// no 400 type is declared.
        /// </summary>
        [Authorize(Roles="P")]
        [Route("/filtros-factura-compra/{empgrupo_cod}/{emp_cod}/{campo}/valores", Name = "valoresFiltroFacturaCompraDameLista")]
        [HttpGet]
        [Produces("application/json", "application/problem+json")]
        [ProducesResponseType(200, Type = typeof(ValoresFiltroFacturaCompraDameListaOkValor[]))]
        [ValidacionDeModeloAttribute]
        public IActionResult AccionValoresFiltroFacturaCompraDameLista([FromServices] IValoresFiltroFacturaCompraDameLista p_casoDeUso, [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod, [FromRoute(Name = "emp_cod"), Required] string p_emp_cod, [FromRoute(Name = "campo"), Required] ValoresFiltroFacturaCompraDameListaCampo p_campo, [FromQuery(Name = "filtros")] string p_filtros, [FromQuery(Name = "pagina")] int? p_pagina = 1)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }
            // The condition is parsed and passed on in the same argument position as on every
            // value route.
            return ValoresFiltroFacturaCompraDameLista(p_empgrupo_cod, p_emp_cod, p_campo, Dalrazo.Filtros.Condicion.Crea(p_filtros), p_pagina, p_casoDeUso);
        }
        private IActionResult ValoresFiltroFacturaCompraDameLista(string p_empgrupo_cod, string p_emp_cod, ValoresFiltroFacturaCompraDameListaCampo p_campo, Dalrazo.Filtros.Condicion p_filtros, int? p_pagina, IValoresFiltroFacturaCompraDameLista p_casoDeUso)
        {
            IValoresFiltroFacturaCompraDameLista.Valor[]? v_resultado_cdu = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_campo, p_filtros, p_pagina);
            // The last mapping of the controller, with the same per-element conversion and 200
            // result as every other helper.
            return Ok(v_resultado_cdu.Select(v_resultado_sub=>v_resultado_sub.AModeloDeRespuesta()).ToArray());
        }
    }
}
