/*
 * Serves an authorized GET endpoint that lists customer observation types. The public action binds
 * the query values for filters, order, page and item count and stops on invalid input. It then
 * turns the filter and order strings into Condicion and Ordenacion values and hands everything to
 * the private overload. That overload runs the injected use case and maps each item through the
 * ModeloDeRespuesta extension to an object carrying only Cod and Descrip, returning the list as a
 * 200 JSON array. The route is hidden from API explorer output.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposObservacionCliente;
using Dalrazo.Filtros;
using Dalrazo.Mvc.Atributos;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.TiposObservacionCliente
{
	/// <summary>
	/// - Path base: <c>/tipos-observacion-cliente</c>
	/// - Autorización: requerida
	/// </summary>
	[ApiController]
	public class TiposObservacionClienteController : ControllerBase
	{
		/// <summary>
		/// <c>GET</c> <c>/tipos-observacion-cliente</c>
		/// </summary>
		[Authorize]
		[Route("/tipos-observacion-cliente", Name = "tiposObservacionClienteDameListaOld")]
		[HttpGet]
		[Produces("application/json", "text/plain")]
		[ProducesResponseType(200, Type = typeof(TiposObservacionClienteDameListaOldOkTiposObservacionCliente[]))]
		[ProducesResponseType(400, Type = typeof(string))]
		[ValidacionDeModelo]
		[ApiExplorerSettings(IgnoreApi = true)]
		public IActionResult AccionTiposObservacionClienteDameListaOld(
			[FromServices] ITiposObservacionClienteDameListaOld p_casoDeUso,
			[FromQuery(Name = "filtros")] string? p_filtros,
			[FromQuery(Name = "orden")] string? p_orden,
			[FromQuery(Name = "pagina")] int? p_pagina = 1,
			[FromQuery(Name = "elementos"), ElementosLimitados] int? p_elementos = null)
		{
			// When binding or validation fails, such as pagina=abc not parsing into an int,
			// ModelState is invalid and the client gets a 400 with the model-state errors before
			// the use case runs.
			if (!ModelState.IsValid)
			{
				return BadRequest(ModelState);
			}

			return this.TiposObservacionClienteDameListaOld(
				Condicion.Crea(p_filtros),
				Ordenacion.Crea(p_orden),
				p_pagina,
				p_elementos,
				p_casoDeUso);
		}

		private IActionResult TiposObservacionClienteDameListaOld(
			Condicion? p_filtros,
			Ordenacion? p_orden,
			int? p_pagina,
			int? p_elementos,
			ITiposObservacionClienteDameListaOld p_casoDeUso)
		{
			// ToArray enumerates the whole result here, so the 200 body is a fixed array, and an
			// empty result gives an empty JSON array.
			var respuestaJson = p_casoDeUso.Ejecuta(p_filtros, p_orden, p_pagina, p_elementos)
				.Select(p => p.ModeloDeRespuesta())
				.ToArray();
			return Ok(respuestaJson);
		}
	}

	[DataContract(Name = "TiposObservacionClienteDameListaOldOkTiposObservacionCliente")]
	public class TiposObservacionClienteDameListaOldOkTiposObservacionCliente
	{
		[Required] public string	Cod		{ get; init; }
		public	  string?	Descrip	{ get; init; }

		public TiposObservacionClienteDameListaOldOkTiposObservacionCliente(string p_cod, string? p_descrip)
		{
			this.Cod = p_cod;
			this.Descrip = p_descrip;
		}

		public static TiposObservacionClienteDameListaOldOkTiposObservacionCliente DeModeloDeCasoDeUso(
			ITiposObservacionClienteDameListaOld.TiposObservacionCliente? p_valor)
		{
			// A null item maps to null, so it would show up as a null array element.
			if (p_valor is null) return null;
			return new(p_valor.Cod, p_valor.Descrip);
		}
	}

	public static class Extensiones
	{
		public static TiposObservacionClienteDameListaOldOkTiposObservacionCliente ModeloDeRespuesta(
			this ITiposObservacionClienteDameListaOld.TiposObservacionCliente p_valor)
		{
			return TiposObservacionClienteDameListaOldOkTiposObservacionCliente.DeModeloDeCasoDeUso(p_valor);
		}
	}
}
