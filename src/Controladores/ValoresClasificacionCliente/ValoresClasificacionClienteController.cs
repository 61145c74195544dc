/*
 * Serves an authorized GET that lists the customer classification values for the ggclatip_cod
 * given in the route, tagged with an x-apigen-titulo value. The public action binds that required
 * route value along with optional query values for filters, order, page and item count. It answers
 * 400 when ModelState is invalid. Otherwise the filter and order text is turned into Condicion and
 * Ordenacion values, and the private overload calls the injected use case with the route code
 * first. Each result is reduced to Cod and Descrip, and the list is returned as a 200 JSON array.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Atributos;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.ValoresClasificacionCliente;
using Dalrazo.Filtros;
using Dalrazo.Mvc.Atributos;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using ValorClasificacionCliente = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.ValoresClasificacionCliente.IValoresClasificacionClienteDameListaOld.ValorClasificacionCliente;

namespace Dalrazo.Api.Modulo.B2B.Controladores.ValoresClasificacionCliente
{
	/// <summary>
	/// - Path base: <c>/valores-clasificacion-cliente</c>
	/// - Autorización: requerida
	/// </summary>
	[ApiController]
	[ExtensionOpenApi("x-apigen-titulo", "Clasificaciones de cliente")]
	public class ValoresClasificacionClienteController : ControllerBase
	{
		/// <summary>
		/// <c>GET</c> <c>/valores-clasificacion-cliente/{ggclatip_cod}</c>
		/// </summary>
		[Authorize]
		[Route("/valores-clasificacion-cliente/{ggclatip_cod}", Name = "valoresClasificacionClienteDameListaOld")]
		[HttpGet]
		[Produces("application/json", "text/plain")]
		[ProducesResponseType(200,
			Type = typeof(ValoresClasificacionClienteDameListaOldOkValorClasificacionCliente[]))]
		[ProducesResponseType(400, Type = typeof(string))]
		[ValidacionDeModelo]
		[ApiExplorerSettings(IgnoreApi = true)]
		public IActionResult AccionValoresClasificacionClienteDameListaOld(
			[FromServices] IValoresClasificacionClienteDameListaOld p_casoDeUso,
			[FromRoute(Name = "ggclatip_cod"), Required] string p_ggclatip_cod,
			[FromQuery(Name = "filtros")] string? p_filtros,
			[FromQuery(Name = "orden")] string? p_orden,
			[FromQuery(Name = "pagina")] int? p_pagina = 1,
			[FromQuery(Name = "elementos"), ElementosLimitados] int? p_elementos = null)
		{
			// A failed binding, for instance elementos=abc, leaves ModelState invalid, and the
			// request ends here with a 400 carrying those errors.
			if (!ModelState.IsValid)
			{
				return BadRequest(ModelState);
			}

			// The route code is forwarded as bound and becomes the first argument of the use case
			// call.
			return this.ValoresClasificacionClienteDameListaOld(
				p_ggclatip_cod,
				Condicion.Crea(p_filtros),
				Ordenacion.Crea(p_orden),
				p_pagina,
				p_elementos,
				p_casoDeUso);
		}

		private IActionResult ValoresClasificacionClienteDameListaOld(
			string p_ggclatip_cod,
			Condicion? p_filtros,
			Ordenacion? p_orden,
			int? p_pagina,
			int? p_elementos,
			IValoresClasificacionClienteDameListaOld p_casoDeUso)
		{
			// With /valores-clasificacion-cliente/B?pagina=2, the use case gets "B", converted
			// empty filters and order, page 2 and null elements. ToArray gathers the mapped items
			// into the response array.
			var respuestaJson = p_casoDeUso.Ejecuta(p_ggclatip_cod, p_filtros, p_orden, p_pagina, p_elementos)
				.Select(p => p.ModeloDeRespuesta())
				.ToArray();
			return Ok(respuestaJson);
		}
	}

	[DataContract(Name = "ValoresClasificacionClienteDameListaOldOkValorClasificacionCliente")]
	public class ValoresClasificacionClienteDameListaOldOkValorClasificacionCliente
	{
		[Required] public string	Cod		{ get; init; }
		public	  string?	Descrip	{ get; init; }

		public ValoresClasificacionClienteDameListaOldOkValorClasificacionCliente(string p_cod,
			string? p_descrip)
		{
			this.Cod = p_cod;
			this.Descrip = p_descrip;
		}

		public static ValoresClasificacionClienteDameListaOldOkValorClasificacionCliente DeModeloDeCasoDeUso(
			ValorClasificacionCliente? p_valor)
		{
			// A null input returns null instead of a response object.
			if (p_valor is null) return null;
			return new(p_valor.Cod, p_valor.Descrip);
		}
	}

	public static class Extensiones
	{
		public static ValoresClasificacionClienteDameListaOldOkValorClasificacionCliente
			ModeloDeRespuesta(this ValorClasificacionCliente p_valor)
		{
			// Lets the mapping in the Select call read as p.ModeloDeRespuesta() on each use-case
			// item.
			return ValoresClasificacionClienteDameListaOldOkValorClasificacionCliente.DeModeloDeCasoDeUso(p_valor);
		}
	}
}
