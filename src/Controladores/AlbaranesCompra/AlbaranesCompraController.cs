/*
 * Gives read-only HTTP GET access to albaranes de compra and to their direcciones, descuentos,
 * recargos and lineas, each scoped by a company group code and a company code taken from the
 * route. Every public action follows the same path. Model binding fills the route and query
 * values, and the action returns 400 with the ModelState errors if binding or validation failed.
 * Otherwise it hands the values to a private helper that runs the injected use case and wraps the
 * mapped result in a 200 response. List actions first turn the raw filtros and orden query strings
 * into Condicion and Ordenacion objects. The controller keeps no fields; each use case arrives per
 * request through [FromServices], so actions share no state and can be called in any order.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesCompra;
using Dalrazo.Api.Atributos;
using Dalrazo.Filtros;
using Dalrazo.Mvc.Atributos;
using Microsoft.AspNetCore.Authorization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.AlbaranesCompra
{
	/// <summary>
	/// The class has no route prefix, and every action declares an absolute route starting with a
	/// slash. Every action also carries [Authorize(Roles = "P")], so a caller without that role is
	/// refused by the authorization layer before the action body or its use case runs.
	/// </summary>
	[ApiController]
	[ExtensionOpenApi("x-apigen-titulo", "Albaranes de proveedor")]
	public class AlbaranesCompraController : ControllerBase
	{
		
       /**
        * Dame la lista del recurso albaranes de compra
		* @tag_apigen Albaranes
        */
       
		[Authorize(Roles = "P")]
       [Route("/albaranes-compra/{empgrupo_cod}/{emp_cod}", Name = "albaranesCompraDameLista")]
       [HttpGet]
	   [Produces("application/json", "application/problem+json")]
	   [ProducesResponseType(200, Type = typeof(AlbaranesCompraDameListaOkAlbaran[]))]
       [ValidacionDeModelo]
       public IActionResult AccionAlbaranesCompraDameLista(
            [FromServices] IAlbaranesCompraDameLista p_casoDeUso,
            [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
            [FromRoute(Name = "emp_cod"), Required] string p_emp_cod,
            [FromQuery(Name = "filtros")] string p_filtros,
            [FromQuery(Name = "orden")] string p_orden,
            [FromQuery(Name = "pagina")] int? p_pagina = 1,
            [FromQuery(Name = "elementos"), ElementosLimitados]int? p_elementos = null)
       {
           // ModelState is invalid here when pagina or elementos is not an integer, or when
           // elementos fails the ElementosLimitados validation; the errors are returned as the 400
           // body instead of reaching the use case.
           if(!ModelState.IsValid)
           {
               return BadRequest(ModelState);
           }
           // Filters and ordering are parsed here, so the helper and the use case receive
           // Condicion and Ordenacion objects rather than query text. Pagina is 1 when the query
           // omits it, elementos stays null when omitted, and both are passed on unchanged.
           return AlbaranesCompraDameLista(p_empgrupo_cod, p_emp_cod, Condicion.Crea(p_filtros), Ordenacion.Crea(p_orden), p_pagina, p_elementos, p_casoDeUso);
       }
	   
	   /// <summary>
	   /// Takes values that have already passed binding and validation, so it does no checking of
	   /// its own; it only runs the use case and shapes the response.
	   /// </summary>
	   private IActionResult AlbaranesCompraDameLista(string p_empgrupo_cod, string p_emp_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos, IAlbaranesCompraDameLista p_casoDeUso)
	   {
			// The use case's sequence is converted element by element with ModeloDeRespuesta and
			// materialised into an array, so the JSON array keeps the order the use case produced.
			// An empty sequence yields an empty array with status 200, not 404.
			AlbaranesCompraDameListaOkAlbaran[] aRespuesta = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_filtros, p_orden, p_pagina, p_elementos).Select(p => p.ModeloDeRespuesta()).ToArray();
			return Ok(aRespuesta);
	   }

		
       /**
        * Dame la ficha del recurso /albaranes-compra/{empgrupo_cod}/{emp_cod}/{ggalbtip_cod}/{n_albaran}
		* @tag_apigen Albaranes
        */
       [Authorize(Roles = "P")]
       [Route("/albaranes-compra/{empgrupo_cod}/{emp_cod}/{ggalbtip_cod}/{n_albaran}", Name = "albaranesCompraDameFicha")]
       [HttpGet]
	   [Produces("application/json", "application/problem+json")]
	   [ProducesResponseType(200, Type = typeof(AlbaranesCompraDameFichaOkAlbaran))]
       [ValidacionDeModelo]
       public IActionResult AccionAlbaranesCompraDameFicha(
            [FromServices] IAlbaranesCompraDameFicha p_casoDeUso,
            [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
            [FromRoute(Name = "emp_cod"), Required] string p_emp_cod,
            [FromRoute(Name = "ggalbtip_cod"), Required] string p_ggalbtip_cod,
            [FromRoute(Name = "n_albaran"), Required] int p_n_albaran)
       {
           // N_albaran binds to int, so a route segment such as "12a" fails conversion and
           // produces 400 before the use case is resolved into work.
           if(!ModelState.IsValid)
           {
               return BadRequest(ModelState);
           }
           // The four route keys that identify one albarán are passed in the same order they
           // appear in the URL, which is also the order Ejecuta expects.
           return AlbaranesCompraDameFicha(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, p_casoDeUso);
       }
	   
	   private IActionResult AlbaranesCompraDameFicha(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, IAlbaranesCompraDameFicha p_casoDeUso)
	   {
			// The single result is mapped with ModeloDeRespuesta and always sent with 200; the
			// controller has no not-found branch of its own, so any other outcome has to come from
			// the use case itself.
			AlbaranesCompraDameFichaOkAlbaran aRespuesta = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran).ModeloDeRespuesta();
			return Ok(aRespuesta);
	   }

		
       /**
        * Dame la lista del recurso direcciones de albaran de compra
		* @tag_apigen Direcciones
        */
       
		[Authorize(Roles = "P")]
       [Route("/albaranes-compra/{empgrupo_cod}/{emp_cod}/{ggalbtip_cod}/{n_albaran}/direcciones", Name = "direccionesAlbaranCompraDameLista")]
       [HttpGet]
	   [Produces("application/json", "application/problem+json")]
	   [ProducesResponseType(200, Type = typeof(DireccionesAlbaranCompraDameListaOkDireccion[]))]
       [ValidacionDeModelo]
       public IActionResult AccionDireccionesAlbaranCompraDameLista(
            [FromServices] IDireccionesAlbaranCompraDameLista p_casoDeUso,
            [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
            [FromRoute(Name = "emp_cod"), Required] string p_emp_cod,
            [FromRoute(Name = "ggalbtip_cod"), Required] string p_ggalbtip_cod,
            [FromRoute(Name = "n_albaran"), Required] int p_n_albaran,
            [FromQuery(Name = "filtros")] string p_filtros,
            [FromQuery(Name = "orden")] string p_orden,
            [FromQuery(Name = "pagina")] int? p_pagina = 1,
            [FromQuery(Name = "elementos"), ElementosLimitados]int? p_elementos = null)
       {
           // Applies the same checks as the albarán list, plus conversion of n_albaran to int; any
           // failure returns the ModelState errors as 400.
           if(!ModelState.IsValid)
           {
               return BadRequest(ModelState);
           }
           // The four albarán keys come first, followed by the parsed filter, ordering and paging
           // values, matching the parameter order of the private helper.
           return DireccionesAlbaranCompraDameLista(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, Condicion.Crea(p_filtros), Ordenacion.Crea(p_orden), p_pagina, p_elementos, p_casoDeUso);
       }
	   
	   private IActionResult DireccionesAlbaranCompraDameLista(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos, IDireccionesAlbaranCompraDameLista p_casoDeUso)
	   {
			// Each address is mapped with ModeloDeRespuesta into an array, so an albarán with no
			// matching addresses answers 200 with an empty array.
			DireccionesAlbaranCompraDameListaOkDireccion[] aRespuesta = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, p_filtros, p_orden, p_pagina, p_elementos).Select(p => p.ModeloDeRespuesta()).ToArray();
			return Ok(aRespuesta);
	   }

		
       /**
        * Dame la ficha del recurso direcciones/{tipo} de albaran de compra
		* @tag_apigen Direcciones
        */
       [Authorize(Roles = "P")]
       [Route("/albaranes-compra/{empgrupo_cod}/{emp_cod}/{ggalbtip_cod}/{n_albaran}/direcciones/{tipo}", Name = "direccionesAlbaranCompraDameFicha")]
       [HttpGet]
	   [Produces("application/json", "application/problem+json")]
	   [ProducesResponseType(200, Type = typeof(DireccionesAlbaranCompraDameFichaOkDireccion))]
       [ValidacionDeModelo]
       public IActionResult AccionDireccionesAlbaranCompraDameFicha(
            [FromServices] IDireccionesAlbaranCompraDameFicha p_casoDeUso,
            [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
            [FromRoute(Name = "emp_cod"), Required] string p_emp_cod,
            [FromRoute(Name = "ggalbtip_cod"), Required] string p_ggalbtip_cod,
            [FromRoute(Name = "n_albaran"), Required] int p_n_albaran,
            [FromRoute(Name = "tipo"), Required] DireccionesAlbaranCompraDameFichaTipo p_tipo)
       {
           // Tipo binds to DireccionesAlbaranCompraDameFichaTipo, so a route segment that cannot
           // be converted to that type marks ModelState invalid and gives 400 alongside any other
           // binding errors.
           if(!ModelState.IsValid)
           {
               return BadRequest(ModelState);
           }
           // The name given to this route lets other code build links to this address endpoint
           // through routing instead of composing the path by hand.
           return DireccionesAlbaranCompraDameFicha(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, p_tipo, p_casoDeUso);
       }
	   
	   private IActionResult DireccionesAlbaranCompraDameFicha(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, DireccionesAlbaranCompraDameFichaTipo p_tipo, IDireccionesAlbaranCompraDameFicha p_casoDeUso)
	   {
			// Tipo reaches the use case unchanged after the four albarán keys; the mapped single
			// address is returned with 200.
			DireccionesAlbaranCompraDameFichaOkDireccion aRespuesta = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, p_tipo).ModeloDeRespuesta();
			return Ok(aRespuesta);
	   }

		
       /**
        * Dame la lista del recurso descuentos del albaran de compra
		* @tag_apigen Descuentos
        */
       
		[Authorize(Roles = "P")]
       [Route("/albaranes-compra/{empgrupo_cod}/{emp_cod}/{ggalbtip_cod}/{n_albaran}/descuentos", Name = "descuentosAlbaranCompraDameLista")]
       [HttpGet]
	   [Produces("application/json", "application/problem+json")]
	   [ProducesResponseType(200, Type = typeof(DescuentosAlbaranCompraDameListaOkDescuento[]))]
       [ValidacionDeModelo]
       public IActionResult AccionDescuentosAlbaranCompraDameLista(
            [FromServices] IDescuentosAlbaranCompraDameLista p_casoDeUso,
            [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
            [FromRoute(Name = "emp_cod"), Required] string p_emp_cod,
            [FromRoute(Name = "ggalbtip_cod"), Required] string p_ggalbtip_cod,
            [FromRoute(Name = "n_albaran"), Required] int p_n_albaran,
            [FromQuery(Name = "filtros")] string p_filtros,
            [FromQuery(Name = "orden")] string p_orden,
            [FromQuery(Name = "pagina")] int? p_pagina = 1,
            [FromQuery(Name = "elementos"), ElementosLimitados]int? p_elementos = null)
       {
           // Same validation as the other nested lists: n_albaran must convert to int, and pagina,
           // elementos and the ElementosLimitados rule must hold, or the request ends with 400.
           if(!ModelState.IsValid)
           {
               return BadRequest(ModelState);
           }
           // Filtros and orden are converted here rather than in the helper, keeping the helper
           // free of query parsing.
           return DescuentosAlbaranCompraDameLista(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, Condicion.Crea(p_filtros), Ordenacion.Crea(p_orden), p_pagina, p_elementos, p_casoDeUso);
       }
	   
	   private IActionResult DescuentosAlbaranCompraDameLista(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos, IDescuentosAlbaranCompraDameLista p_casoDeUso)
	   {
			// The descuentos sequence is materialised with ToArray before Ok is called, so the use
			// case runs during the action rather than later while the response is serialised.
			DescuentosAlbaranCompraDameListaOkDescuento[] aRespuesta = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, p_filtros, p_orden, p_pagina, p_elementos).Select(p => p.ModeloDeRespuesta()).ToArray();
			return Ok(aRespuesta);
	   }

		
       /**
        * Dame la lista del recurso recargos del albaran de compra
		* @tag_apigen Recargos
        */
       
		[Authorize(Roles = "P")]
       [Route("/albaranes-compra/{empgrupo_cod}/{emp_cod}/{ggalbtip_cod}/{n_albaran}/recargos", Name = "recargosAlbaranCompraDameLista")]
       [HttpGet]
	   [Produces("application/json", "application/problem+json")]
	   [ProducesResponseType(200, Type = typeof(RecargosAlbaranCompraDameListaOkRecargo[]))]
       [ValidacionDeModelo]
       public IActionResult AccionRecargosAlbaranCompraDameLista(
            [FromServices] IRecargosAlbaranCompraDameLista p_casoDeUso,
            [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
            [FromRoute(Name = "emp_cod"), Required] string p_emp_cod,
            [FromRoute(Name = "ggalbtip_cod"), Required] string p_ggalbtip_cod,
            [FromRoute(Name = "n_albaran"), Required] int p_n_albaran,
            [FromQuery(Name = "filtros")] string p_filtros,
            [FromQuery(Name = "orden")] string p_orden,
            [FromQuery(Name = "pagina")] int? p_pagina = 1,
            [FromQuery(Name = "elementos"), ElementosLimitados]int? p_elementos = null)
       {
           // An invalid model here means a bad albarán key, a non-integer page value or a rejected
           // elementos value; the response carries the ModelState errors.
           if(!ModelState.IsValid)
           {
               return BadRequest(ModelState);
           }
           // Parameters flow in route-then-query order, identical to the descuentos list, so both
           // helpers stay interchangeable in shape.
           return RecargosAlbaranCompraDameLista(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, Condicion.Crea(p_filtros), Ordenacion.Crea(p_orden), p_pagina, p_elementos, p_casoDeUso);
       }
	   
	   private IActionResult RecargosAlbaranCompraDameLista(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos, IRecargosAlbaranCompraDameLista p_casoDeUso)
	   {
			// Each recargo is mapped with ModeloDeRespuesta; no recargos gives 200 with an empty
			// array.
			RecargosAlbaranCompraDameListaOkRecargo[] aRespuesta = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, p_filtros, p_orden, p_pagina, p_elementos).Select(p => p.ModeloDeRespuesta()).ToArray();
			return Ok(aRespuesta);
	   }

		
       /**
        * Dame la lista del recurso lineas de albaran de compra
		* @tag_apigen Lineas
        */
       
		[Authorize(Roles = "P")]
       [Route("/albaranes-compra/{empgrupo_cod}/{emp_cod}/{ggalbtip_cod}/{n_albaran}/lineas", Name = "lineasAlbaranCompraDameLista")]
       [HttpGet]
	   [Produces("application/json", "application/problem+json")]
	   [ProducesResponseType(200, Type = typeof(LineasAlbaranCompraDameListaOkLinea[]))]
       [ValidacionDeModelo]
       public IActionResult AccionLineasAlbaranCompraDameLista(
            [FromServices] ILineasAlbaranCompraDameLista p_casoDeUso,
            [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
            [FromRoute(Name = "emp_cod"), Required] string p_emp_cod,
            [FromRoute(Name = "ggalbtip_cod"), Required] string p_ggalbtip_cod,
            [FromRoute(Name = "n_albaran"), Required] int p_n_albaran,
            [FromQuery(Name = "filtros")] string p_filtros,
            [FromQuery(Name = "orden")] string p_orden,
            [FromQuery(Name = "pagina")] int? p_pagina = 1,
            [FromQuery(Name = "elementos"), ElementosLimitados]int? p_elementos = null)
       {
           // Validation mirrors the other nested lists; only requests whose route keys and paging
           // values all bind and validate reach the lineas use case.
           if(!ModelState.IsValid)
           {
               return BadRequest(ModelState);
           }
           // Pagina defaults to 1 and elementos to null when absent; the conversions of filtros
           // and orden happen before delegation.
           return LineasAlbaranCompraDameLista(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, Condicion.Crea(p_filtros), Ordenacion.Crea(p_orden), p_pagina, p_elementos, p_casoDeUso);
       }
	   
	   private IActionResult LineasAlbaranCompraDameLista(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos, ILineasAlbaranCompraDameLista p_casoDeUso)
	   {
			// The lineas sequence is mapped element by element and materialised, so the array
			// keeps the use case's order and respects any ordering it applied.
			LineasAlbaranCompraDameListaOkLinea[] aRespuesta = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, p_filtros, p_orden, p_pagina, p_elementos).Select(p => p.ModeloDeRespuesta()).ToArray();
			return Ok(aRespuesta);
	   }

		
       /**
        * Dame la ficha del recurso lineas/{n_lin} de albaran de compra
		* @tag_apigen Lineas
        */
       [Authorize(Roles = "P")]
       [Route("/albaranes-compra/{empgrupo_cod}/{emp_cod}/{ggalbtip_cod}/{n_albaran}/lineas/{n_lin}", Name = "lineasAlbaranCompraDameFicha")]
       [HttpGet]
	   [Produces("application/json", "application/problem+json")]
	   [ProducesResponseType(200, Type = typeof(LineasAlbaranCompraDameFichaOkLinea))]
       [ValidacionDeModelo]
       public IActionResult AccionLineasAlbaranCompraDameFicha(
            [FromServices] ILineasAlbaranCompraDameFicha p_casoDeUso,
            [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
            [FromRoute(Name = "emp_cod"), Required] string p_emp_cod,
            [FromRoute(Name = "ggalbtip_cod"), Required] string p_ggalbtip_cod,
            [FromRoute(Name = "n_albaran"), Required] int p_n_albaran,
            [FromRoute(Name = "n_lin"), Required] int p_n_lin)
       {
           // Both n_albaran and n_lin must convert to int; for example, a request ending in
           // /lineas/abc fails binding for n_lin and returns 400.
           if(!ModelState.IsValid)
           {
               return BadRequest(ModelState);
           }
           // The line number follows the four albarán keys, so this endpoint addresses one line
           // inside one albarán.
           return LineasAlbaranCompraDameFicha(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, p_n_lin, p_casoDeUso);
       }
	   
	   private IActionResult LineasAlbaranCompraDameFicha(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, int p_n_lin, ILineasAlbaranCompraDameFicha p_casoDeUso)
	   {
			// The single line is mapped with ModeloDeRespuesta and returned with 200; as with the
			// other single-item endpoints, this controller does not check whether the line exists.
			LineasAlbaranCompraDameFichaOkLinea aRespuesta = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, p_n_lin).ModeloDeRespuesta();
			return Ok(aRespuesta);
	   }
	}
}
