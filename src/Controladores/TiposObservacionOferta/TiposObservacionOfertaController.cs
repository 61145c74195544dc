/*
 * Exposes an authorized GET endpoint that lists sales offer observation types, tagged with an
 * x-apigen-titulo value. Query values for filters, order, page and item count are bound first, and
 * an invalid model ends the request with a 400. Otherwise the filter and order strings become
 * Condicion and Ordenacion values for the private overload. That overload calls the injected use
 * case and converts each returned item into a Cod/Descrip response object. The resulting array is
 * sent with a 200. Default values apply when a parameter is absent: pagina becomes 1 and elementos
 * stays null.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposObservacionOferta;
using Dalrazo.Filtros;
using Dalrazo.Mvc.Atributos;
using System.ComponentModel.DataAnnotations;
using Dalrazo.Api.Atributos;
using System.Linq;
using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.TiposObservacionOferta
{
	/// <summary>
	/// - Path base: <c>/tipos-observacion-oferta-venta</c>
	/// - Autorización: requerida
	/// </summary>
	[ApiController]
	[ExtensionOpenApi("x-apigen-titulo", "Tipos de observación de oferta de ventas")]
	public class TiposObservacionOfertaController : ControllerBase
	{
		/// <summary>
		/// <c>GET</c> <c>/tipos-observacion-oferta-venta</c>
		/// </summary>
		[Authorize]
		[Route("/tipos-observacion-oferta-venta", Name = "tiposObservacionOfertaDameListaOld")]
		[HttpGet]
		[Produces("application/json", "text/plain")]
		[ProducesResponseType(200, Type = typeof(TiposObservacionOfertaDameListaOldOkTipoObservacionOferta[]))]
		[ProducesResponseType(400, Type = typeof(string))]
		[ValidacionDeModelo]
		[ApiExplorerSettings(IgnoreApi = true)]
		public IActionResult AccionTiposObservacionOfertaDameListaOld(
			[FromServices] ITiposObservacionOfertaDameListaOld p_casoDeUso,
			[FromQuery(Name = "filtros")] string? p_filtros,
			[FromQuery(Name = "orden")] string? p_orden,
			[FromQuery(Name = "pagina")] int? p_pagina = 1,
			[FromQuery(Name = "elementos"), ElementosLimitados] int? p_elementos = null)
		{
			// Invalid model state, for example elementos=x that cannot bind to an int, returns a
			// 400 with the collected errors instead of querying.
			if (!ModelState.IsValid)
			{
				return BadRequest(ModelState);
			}

			return this.TiposObservacionOfertaDameListaOld(
				Condicion.Crea(p_filtros),
				Ordenacion.Crea(p_orden),
				p_pagina,
				p_elementos,
				p_casoDeUso);
		}

		private IActionResult TiposObservacionOfertaDameListaOld(
			Condicion? p_filtros,
			Ordenacion? p_orden,
			int? p_pagina,
			int? p_elementos,
			ITiposObservacionOfertaDameListaOld p_casoDeUso)
		{
			// The use-case sequence is materialized with ToArray, so mapping happens before the
			// response is written, and an empty list is serialized as [].
			var respuestaJson = p_casoDeUso.Ejecuta(p_filtros, p_orden, p_pagina, p_elementos)
				.Select(p => p.ModeloDeRespuesta())
				.ToArray();
			return Ok(respuestaJson);
		}
	}

	[DataContract(Name = "TiposObservacionOfertaDameListaOldOkTipoObservacionOferta")]
	public class TiposObservacionOfertaDameListaOldOkTipoObservacionOferta
	{
		[Required] public string	Cod		{ get; init; }
		public	  string?	Descrip	{ get; init; }

		public TiposObservacionOfertaDameListaOldOkTipoObservacionOferta(string p_cod, string? p_descrip)
		{
			this.Cod = p_cod;
			this.Descrip = p_descrip;
		}

		public static TiposObservacionOfertaDameListaOldOkTipoObservacionOferta DeModeloDeCasoDeUso(
			ITiposObservacionOfertaDameListaOld.TipoObservacionOferta? p_valor)
		{
			// Null input yields null rather than an object with empty fields.
			if (p_valor is null) return null;
			return new(p_valor.Cod, p_valor.Descrip);
		}
	}

	public static class Extensiones
	{
		public static TiposObservacionOfertaDameListaOldOkTipoObservacionOferta ModeloDeRespuesta(
			this ITiposObservacionOfertaDameListaOld.TipoObservacionOferta p_valor)
		{
			// Lets the Select above map use-case items with p.ModeloDeRespuesta().
			return TiposObservacionOfertaDameListaOldOkTipoObservacionOferta.DeModeloDeCasoDeUso(p_valor);
		}
	}
}
