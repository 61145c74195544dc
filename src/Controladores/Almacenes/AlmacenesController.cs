/*
 * Serves GET /almacenes/{empgrupo_cod} to authorized callers. The public action returns 400 on an
 * invalid model state, turns the filtros and orden query strings into Condicion and Ordenacion,
 * and passes them with the group code and paging to the injected warehouse list use case. The
 * private helper runs the use case and maps each Almacen through ModeloDeRespuesta, which
 * delegates to DeModeloDeCasoDeUso. It then returns the array with 200.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Almacenes;
using Dalrazo.Api.Atributos;
using Dalrazo.Filtros;
using Dalrazo.Mvc.Atributos;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Almacenes;

[ApiController]
public class AlmacenesController : ControllerBase
{
	/// <summary>
	/// When the query omits them, pagina defaults to 1 and elementos to null. Both are passed on
	/// unchanged. IgnoreApi keeps this action out of the API explorer, so it is left out of
	/// generated OpenAPI documents while still being routable.
	/// </summary>
	[Authorize]
	[Route("/almacenes/{empgrupo_cod}", Name = "almacenesDameListaOld")]
	[HttpGet]
	[Produces("application/json", "text/plain")]
	[ProducesResponseType(200, Type = typeof(AlmacenesDameListaOldOkAlmacen[]))]
	[ProducesResponseType(400, Type = typeof(string))]
	[ValidacionDeModelo]
	[ApiExplorerSettings(IgnoreApi=true)] // OPEN-API-IGNORE
	public IActionResult AccionAlmacenesDameListaOld(
		[FromServices] IAlmacenesDameListaOld p_casoDeUso, 
		[FromRoute(Name="empgrupo_cod")] [Required] string p_empgrupo_cod,
		[FromQuery(Name="filtros")] string p_filtros,
		[FromQuery(Name="orden")] string p_orden,
		[FromQuery(Name="pagina")] int? p_pagina = 1,
		[FromQuery(Name="elementos")] [ElementosLimitados] int? p_elementos = null)
	{
		// An unbindable pagina or elementos, or any other model error, returns 400 with the
		// ModelState before filtros and orden are parsed.
		if (!ModelState.IsValid)
			return BadRequest(ModelState);

		return 
			AlmacenesDameListaOld(
				p_empgrupo_cod: p_empgrupo_cod,
				p_filtros: Condicion.Crea(p_filtros),
				p_orden: Ordenacion.Crea(p_orden),
				p_pagina: p_pagina,
				p_elementos: p_elementos,
				p_casoDeUso: p_casoDeUso);
	}

	private IActionResult AlmacenesDameListaOld(
		string p_empgrupo_cod,
		Condicion p_filtros,
		Ordenacion p_orden,
		int? p_pagina,
		int? p_elementos,
		IAlmacenesDameListaOld p_casoDeUso)
	{
		// A null Almacen from the use case becomes a null entry in the response array.
		var resultado = 
			p_casoDeUso.Ejecuta(
				p_empgrupo_cod,
				p_filtros,
				p_orden,
				p_pagina,
				p_elementos).Select(_ => _.ModeloDeRespuesta()).ToArray();

		return Ok(resultado);
	}
}

[DataContract(Name = "AlmacenesDameListaOldOkAlmacen")]
public class AlmacenesDameListaOldOkAlmacen
{
	[Required] // [OBLIGATORIO-EN-RAZON-EN-CONTRA-UNICAMENTE-BD-O-COMPATIBILIDAD-VERSIONES-ANTERIORES]
	public string Cod { get; init; }
	/// <summary>
	/// Unlike Cod, Descrip carries no [Required], so it may be null in the response.
	/// </summary>
	public string Descrip { get; init; }

	public AlmacenesDameListaOldOkAlmacen(
		string p_cod,
		string p_descrip)
	{
		Cod = p_cod;
		Descrip = p_descrip;
	}

	public static AlmacenesDameListaOldOkAlmacen DeModeloDeCasoDeUso(IAlmacenesDameListaOld.Almacen p_valor)
	{
		return p_valor is null ? null : new AlmacenesDameListaOldOkAlmacen(
			p_cod: p_valor.Cod,
			p_descrip: p_valor.Descrip);
	}
}

public static class Extensiones
{
	public static AlmacenesDameListaOldOkAlmacen ModeloDeRespuesta(
		this IAlmacenesDameListaOld.Almacen p_valor)
	{
		return AlmacenesDameListaOldOkAlmacen.DeModeloDeCasoDeUso(p_valor);
	}
}
