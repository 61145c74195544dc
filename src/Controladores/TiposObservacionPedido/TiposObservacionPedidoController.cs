/*
 * Handles an authorized GET that returns sales order observation types as a JSON array. The public
 * action validates the bound query values, which are filters, order, page and item count. It
 * converts the raw filter and order text into Condicion and Ordenacion values before delegating to
 * the private overload. There the injected use case supplies the items, and each one is reduced to
 * Cod and Descrip through the ModeloDeRespuesta extension. The list goes back with a 200. When
 * pagina is omitted it defaults to 1, and elementos defaults to null.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposObservacionPedido;
using Dalrazo.Filtros;
using Dalrazo.Mvc.Atributos;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.TiposObservacionPedido
{
	/// <summary>
	/// - Path base: <c>/tipos-observacion-pedido-venta</c>
	/// - Autorización: requerida
	/// </summary>
	[ApiController]
	public class TiposObservacionPedidoController : ControllerBase
	{
		/// <summary>
		/// <c>GET</c> <c>/tipos-observacion-pedido-venta</c>
		/// </summary>
		[Authorize]
		[Route("/tipos-observacion-pedido-venta", Name = "tiposObservacionPedidoDameListaOld")]
		[HttpGet]
		[Produces("application/json", "text/plain")]
		[ProducesResponseType(200, Type = typeof(TiposObservacionPedidoDameListaOldOkTipoObservacionPedido[]))]
		[ProducesResponseType(400, Type = typeof(string))]
		[ValidacionDeModelo]
		[ApiExplorerSettings(IgnoreApi = true)]
		public IActionResult AccionTiposObservacionPedidoDameListaOld(
			[FromServices] ITiposObservacionPedidoDameListaOld p_casoDeUso,
			[FromQuery(Name = "filtros")] string? p_filtros,
			[FromQuery(Name = "orden")] string? p_orden,
			[FromQuery(Name = "pagina")] int? p_pagina = 1,
			[FromQuery(Name = "elementos"), ElementosLimitados] int? p_elementos = null)
		{
			// A query value that fails to bind, such as pagina=abc, makes ModelState invalid, and
			// the 400 response carries those errors.
			if (!ModelState.IsValid)
			{
				return BadRequest(ModelState);
			}

			return this.TiposObservacionPedidoDameListaOld(
				Condicion.Crea(p_filtros),
				Ordenacion.Crea(p_orden),
				p_pagina,
				p_elementos,
				p_casoDeUso);
		}

		private IActionResult TiposObservacionPedidoDameListaOld(
			Condicion? p_filtros,
			Ordenacion? p_orden,
			int? p_pagina,
			int? p_elementos,
			ITiposObservacionPedidoDameListaOld p_casoDeUso)
		{
			// The result is enumerated once by ToArray, so the response holds a finished array,
			// and zero items give [].
			var respuestaJson = p_casoDeUso.Ejecuta(p_filtros, p_orden, p_pagina, p_elementos)
				.Select(p => p.ModeloDeRespuesta())
				.ToArray();
			return Ok(respuestaJson);
		}
	}

	[DataContract(Name = "TiposObservacionPedidoDameListaOldOkTipoObservacionPedido")]
	public class TiposObservacionPedidoDameListaOldOkTipoObservacionPedido
	{
		[Required] public string	Cod		{ get; init; }
		public	  string?	Descrip	{ get; init; }

		public TiposObservacionPedidoDameListaOldOkTipoObservacionPedido(string p_cod, string? p_descrip)
		{
			this.Cod = p_cod;
			this.Descrip = p_descrip;
		}

		public static TiposObservacionPedidoDameListaOldOkTipoObservacionPedido DeModeloDeCasoDeUso(
			ITiposObservacionPedidoDameListaOld.TipoObservacionPedido? p_valor)
		{
			// Maps null to null, so a null use-case item becomes a null array element.
			if (p_valor is null) return null;
			return new(p_valor.Cod, p_valor.Descrip);
		}
	}

	public static class Extensiones
	{
		public static TiposObservacionPedidoDameListaOldOkTipoObservacionPedido ModeloDeRespuesta(
			this ITiposObservacionPedidoDameListaOld.TipoObservacionPedido p_valor)
		{
			return TiposObservacionPedidoDameListaOldOkTipoObservacionPedido.DeModeloDeCasoDeUso(p_valor);
		}
	}
}
