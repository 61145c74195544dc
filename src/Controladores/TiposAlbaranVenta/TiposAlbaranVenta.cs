/*
 * Serves GET /tipos-albaran-venta/{empgrupo_cod} to authorized callers and returns the sales
 * delivery note types of a company group. The action stops with 400 on an invalid model state,
 * then parses filtros and orden into Condicion and Ordenacion. The private helper calls the
 * injected use case with the group code and paging and converts each TipoAlbaranVenta with the
 * ModeloDeRespuesta extension. That extension only forwards to DeModeloDeCasoDeUso, and the helper
 * answers 200 with the array.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposAlbaranVenta;
using Dalrazo.Api.Atributos;
using Dalrazo.Filtros;
using Dalrazo.Mvc.Atributos;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.TiposAlbaranVenta;

/// <summary>
/// The x-apigen-titulo extension attaches a readable title to this controller for OpenAPI tooling.
/// </summary>
[ApiController]
[ExtensionOpenApi("x-apigen-titulo", "Tipos de albarán de venta")]
public class TiposAlbaranVentaController : ControllerBase
{
	/// <summary>
	/// The route name tiposAlbaranVentaDameListaOld can be used for URL generation. Only
	/// application/json is declared as a response type here. pagina falls back to 1 and elementos
	/// to null when the query leaves them out.
	/// </summary>
	[Authorize]
	[Route("/tipos-albaran-venta/{empgrupo_cod}", Name = "tiposAlbaranVentaDameListaOld")]
	[HttpGet]
	[Produces("application/json")]
	[ProducesResponseType(200, Type = typeof(TiposAlbaranVentaDameListaOldOkTipoAlbaranVenta[]))]
	[ValidacionDeModelo]
	[ApiExplorerSettings(IgnoreApi=true)] // OPEN-API-IGNORE
	public IActionResult AccionTiposAlbaranVentaDameListaOld(
		[FromServices] ITiposAlbaranVentaDameListaOld p_casoDeUso, 
		[FromRoute(Name="empgrupo_cod")] [Required] string p_empgrupo_cod,
		[FromQuery(Name="filtros")] string p_filtros,
		[FromQuery(Name="orden")] string p_orden,
		[FromQuery(Name="pagina")] int? p_pagina = 1,
		[FromQuery(Name="elementos")] [ElementosLimitados] int? p_elementos = null)
	{
		// The model state is checked first, so a bad paging value never reaches Condicion.Crea,
		// Ordenacion.Crea or the use case.
		if (!ModelState.IsValid)
			return BadRequest(ModelState);

		return
			TiposAlbaranVentaDameListaOld(
				p_empgrupo_cod: p_empgrupo_cod,
				p_filtros: Condicion.Crea(p_filtros),
				p_orden: Ordenacion.Crea(p_orden),
				p_pagina: p_pagina,
				p_elementos: p_elementos,
				p_casoDeUso: p_casoDeUso);
	}

	private IActionResult TiposAlbaranVentaDameListaOld(
		string p_empgrupo_cod,
		Condicion p_filtros,
		Ordenacion p_orden,
		int? p_pagina,
		int? p_elementos,
		ITiposAlbaranVentaDameListaOld p_casoDeUso)
	{
		// The use case result is mapped element by element, and ToArray fixes the response as an
		// array before Ok wraps it.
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

/// <summary>
/// The DataContract name equals the class name, which gives the response a stable contract name
/// independent of the namespace.
/// </summary>
[DataContract(Name = "TiposAlbaranVentaDameListaOldOkTipoAlbaranVenta")]
public class TiposAlbaranVentaDameListaOldOkTipoAlbaranVenta
{
	/// <summary>
	/// Both fields are marked [Required] for validators and schema output. The constructor itself
	/// accepts any value.
	/// </summary>
	[Required] // [OBLIGATORIO-EN-RAZON-EN-CONTRA-UNICAMENTE-BD-O-COMPATIBILIDAD-VERSIONES-ANTERIORES]
	public string Cod { get; init; }
	[Required] // [OBLIGATORIO-EN-RAZON-EN-CONTRA-UNICAMENTE-BD-O-COMPATIBILIDAD-VERSIONES-ANTERIORES]
	public string Descrip { get; init; }

	public TiposAlbaranVentaDameListaOldOkTipoAlbaranVenta(
		string p_cod,
		string p_descrip)
	{
		Cod = p_cod;
		Descrip = p_descrip;
	}

	public static TiposAlbaranVentaDameListaOldOkTipoAlbaranVenta DeModeloDeCasoDeUso(ITiposAlbaranVentaDameListaOld.TipoAlbaranVenta p_valor)
	{
		return p_valor is null ? null : new TiposAlbaranVentaDameListaOldOkTipoAlbaranVenta(
			p_cod: p_valor.Cod,
			p_descrip: p_valor.Descrip);
	}
}

public static class Extensiones
{
	/// <summary>
	/// This extension lets the controller map results with method syntax. It adds no logic beyond
	/// DeModeloDeCasoDeUso, so a null input still gives null.
	/// </summary>
	public static TiposAlbaranVentaDameListaOldOkTipoAlbaranVenta ModeloDeRespuesta(
		this ITiposAlbaranVentaDameListaOld.TipoAlbaranVenta p_valor)
	{
		return TiposAlbaranVentaDameListaOldOkTipoAlbaranVenta.DeModeloDeCasoDeUso(p_valor);
	}
}
