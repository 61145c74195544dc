/*
 * Exposes an authorized GET that lists the article classification values belonging to the
 * gaclatip_cod given in the route, tagged with an x-apigen-titulo value. The public action
 * requires that route value and also binds optional filters, order, page and item count from the
 * query. If ModelState is valid, it converts filters and order into Condicion and Ordenacion
 * values and passes them to the private overload. That overload runs the injected use case with
 * the route code first and maps each item to a Cod/Descrip response. The result is returned as a
 * 200 JSON array.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Atributos;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.ValoresClasificacionArticulo;
using Dalrazo.Filtros;
using Dalrazo.Mvc.Atributos;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using ValorClasificacionArticulo =
	Dalrazo.Api.Abstracciones.B2B.CasosDeUso.ValoresClasificacionArticulo.IValoresClasificacionArticuloDameListaOld.ValorClasificacionArticulo;

namespace Dalrazo.Api.Modulo.B2B.Controladores.ValoresClasificacionArticulo
{
	/// <summary>
	/// - Path base: <c>/valores-clasificacion-articulo</c>
	/// - Autorización: requerida
	/// </summary>
	[ApiController]
	[ExtensionOpenApi("x-apigen-titulo", "Clasificaciones de artículo")]
	public class ValoresClasificacionArticuloController : ControllerBase
	{
		/// <summary>
		/// <c>GET</c> <c>/valores-clasificacion-articulo/{gaclatip_cod}</c>
		/// </summary>
		[Authorize]
		[Route("/valores-clasificacion-articulo/{gaclatip_cod}", Name = "valoresClasificacionArticuloDameListaOld")]
		[HttpGet]
		[Produces("application/json", "text/plain")]
		[ProducesResponseType(200,
			Type = typeof(ValoresClasificacionArticuloDameListaOldOkValorClasificacionArticulo[]))]
		[ProducesResponseType(400, Type = typeof(string))]
		[ValidacionDeModelo]
		[ApiExplorerSettings(IgnoreApi = true)]
		public IActionResult AccionValoresClasificacionArticuloDameListaOld(
			[FromServices] IValoresClasificacionArticuloDameListaOld p_casoDeUso,
			[FromRoute(Name = "gaclatip_cod"), Required] string p_gaclatip_cod,
			[FromQuery(Name = "filtros")] string? p_filtros,
			[FromQuery(Name = "orden")] string? p_orden,
			[FromQuery(Name = "pagina")] int? p_pagina = 1,
			[FromQuery(Name = "elementos"), ElementosLimitados] int? p_elementos = null)
		{
			// Binding or validation errors, such as a query value that cannot become an int,
			// return a 400 with the ModelState errors and skip the use case.
			if (!ModelState.IsValid)
			{
				return BadRequest(ModelState);
			}

			// The route code is passed through unchanged and goes to the use case ahead of the
			// filter, order and paging values.
			return this.ValoresClasificacionArticuloDameListaOld(
				p_gaclatip_cod,
				Condicion.Crea(p_filtros),
				Ordenacion.Crea(p_orden),
				p_pagina,
				p_elementos,
				p_casoDeUso);
		}

		private IActionResult ValoresClasificacionArticuloDameListaOld(
			string p_gaclatip_cod,
			Condicion? p_filtros,
			Ordenacion? p_orden,
			int? p_pagina,
			int? p_elementos,
			IValoresClasificacionArticuloDameListaOld p_casoDeUso)
		{
			// For a request to /valores-clasificacion-articulo/A with no query, the use case
			// receives "A", the converted empty filters and order, page 1 and null elements.
			// ToArray then materializes the mapped items.
			var respuestaJson = p_casoDeUso.Ejecuta(p_gaclatip_cod, p_filtros, p_orden, p_pagina, p_elementos)
				.Select(p => p.ModeloDeRespuesta())
				.ToArray();
			return Ok(respuestaJson);
		}
	}

	[DataContract(Name = "ValoresClasificacionArticuloDameListaOldOkValorClasificacionArticulo")]
	public class ValoresClasificacionArticuloDameListaOldOkValorClasificacionArticulo
	{
		[Required] public string	Cod		{ get; init; }
		public	  string?	Descrip	{ get; init; }

		public ValoresClasificacionArticuloDameListaOldOkValorClasificacionArticulo(string p_cod,
			string? p_descrip)
		{
			this.Cod = p_cod;
			this.Descrip = p_descrip;
		}

		public static ValoresClasificacionArticuloDameListaOldOkValorClasificacionArticulo DeModeloDeCasoDeUso(
			ValorClasificacionArticulo? p_valor)
		{
			// A null value becomes null in the output array.
			if (p_valor is null) return null;
			return new(p_valor.Cod, p_valor.Descrip);
		}
	}

	public static class Extensiones
	{
		public static ValoresClasificacionArticuloDameListaOldOkValorClasificacionArticulo
			ModeloDeRespuesta(this ValorClasificacionArticulo p_valor)
		{
			// Extension form of the conversion, so the Select call can be written as
			// p.ModeloDeRespuesta().
			return ValoresClasificacionArticuloDameListaOldOkValorClasificacionArticulo.DeModeloDeCasoDeUso(p_valor);
		}
	}
}
