/*
 * Serves GET /tipos-clasificacion-articulo to authorized callers and lists the article
 * classification types. Unlike the routes keyed by company group, it takes no route code, only
 * filtros, orden, pagina and elementos from the query. After a model state check, the query
 * strings are parsed into Condicion and Ordenacion and passed to the injected use case. Each
 * returned TipoClasificacionArticulo is converted by ModeloDeRespuesta, which forwards to
 * DeModeloDeCasoDeUso. That copies all seven fields into the response model, and the array is
 * returned with 200.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposClasificacionArticulo;
using Dalrazo.Api.Atributos;
using Dalrazo.Filtros;
using Dalrazo.Mvc.Atributos;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.TiposClasificacionArticulo;

[ApiController]
[ExtensionOpenApi("x-apigen-titulo", "Tipos de clasificación de artículo")]
public class TiposClasificacionArticuloController : ControllerBase
{
	/// <summary>
	/// Without a route parameter, this list is requested with no group code. pagina defaults to 1
	/// and elementos to null when absent.
	/// </summary>
	[Authorize]
	[Route("/tipos-clasificacion-articulo", Name = "tiposClasificacionArticuloDameListaOld")]
	[HttpGet]
	[Produces("application/json", "text/plain")]
	[ProducesResponseType(200, Type = typeof(TiposClasificacionArticuloDameListaOldOkTipoClasificacionArticulo[]))]
	[ProducesResponseType(400, Type = typeof(string))]
	[ValidacionDeModelo]
	[ApiExplorerSettings(IgnoreApi=true)] // OPEN-API-IGNORE
	public IActionResult AccionTiposClasificacionArticuloDameListaOld(
		[FromServices] ITiposClasificacionArticuloDameListaOld p_casoDeUso, 
		[FromQuery(Name="filtros")] string p_filtros,
		[FromQuery(Name="orden")] string p_orden,
		[FromQuery(Name="pagina")] int? p_pagina = 1,
		[FromQuery(Name="elementos")] [ElementosLimitados] int? p_elementos = null)
	{
		// Model errors, such as a non-numeric pagina, produce 400 with the ModelState before any
		// parsing or use case call.
		if (!ModelState.IsValid)
			return BadRequest(ModelState);

		return
			TiposClasificacionArticuloDameListaOld(
				p_filtros: Condicion.Crea(p_filtros),
				p_orden: Ordenacion.Crea(p_orden),
				p_pagina: p_pagina,
				p_elementos: p_elementos,
				p_casoDeUso: p_casoDeUso);
	}

	private IActionResult TiposClasificacionArticuloDameListaOld(
		Condicion p_filtros,
		Ordenacion p_orden,
		int? p_pagina,
		int? p_elementos,
		ITiposClasificacionArticuloDameListaOld p_casoDeUso)
	{
		// The use case takes four arguments here, with no group code. Results are mapped one to
		// one, so the response has as many entries as the use case returned.
		var resultado = 
			p_casoDeUso.Ejecuta(
				p_filtros,
				p_orden,
				p_pagina,
				p_elementos).Select(_ => _.ModeloDeRespuesta()).ToArray();

		return Ok(resultado);
	}
}

[DataContract(Name = "TiposClasificacionArticuloDameListaOldOkTipoClasificacionArticulo")]
public class TiposClasificacionArticuloDameListaOldOkTipoClasificacionArticulo
{
	[Required] // [OBLIGATORIO-EN-RAZON-EN-CONTRA-UNICAMENTE-BD-O-COMPATIBILIDAD-VERSIONES-ANTERIORES]
	public string Cod { get; init; }
	[Required] // [OBLIGATORIO-EN-RAZON-EN-CONTRA-UNICAMENTE-BD-O-COMPATIBILIDAD-VERSIONES-ANTERIORES]
	public string Descrip { get; init; }
	[Required] // [OBLIGATORIO-EN-RAZON-EN-CONTRA-UNICAMENTE-BD-O-COMPATIBILIDAD-VERSIONES-ANTERIORES]
	public string Codlibre_sn { get; init; }
	[Required] // [OBLIGATORIO-EN-RAZON-EN-CONTRA-UNICAMENTE-BD-O-COMPATIBILIDAD-VERSIONES-ANTERIORES]
	public string Num_sn { get; init; }
	/// <summary>
	/// N_digitos is a non-nullable int, so [Required] cannot fail on it. A value of 0 passes as
	/// valid.
	/// </summary>
	[Required] // [OBLIGATORIO-EN-RAZON-EN-CONTRA-UNICAMENTE-BD-O-COMPATIBILIDAD-VERSIONES-ANTERIORES]
	public int N_digitos { get; init; }
	/// <summary>
	/// N_decim and Gaclatip_pad are optional in the response. N_decim is null when the source has
	/// no value.
	/// </summary>
	public int? N_decim { get; init; }
	public string Gaclatip_pad { get; init; }

	public TiposClasificacionArticuloDameListaOldOkTipoClasificacionArticulo(
		string p_cod,
		string p_descrip,
		string p_codlibre_sn,
		string p_num_sn,
		int p_n_digitos,
		int? p_n_decim,
		string p_gaclatip_pad)
	{
		// The constructor stores each argument as given, with no range or null checks.
		Cod = p_cod;
		Descrip = p_descrip;
		Codlibre_sn = p_codlibre_sn;
		Num_sn = p_num_sn;
		N_digitos = p_n_digitos;
		N_decim = p_n_decim;
		Gaclatip_pad = p_gaclatip_pad;
	}

	public static TiposClasificacionArticuloDameListaOldOkTipoClasificacionArticulo DeModeloDeCasoDeUso(ITiposClasificacionArticuloDameListaOld.TipoClasificacionArticulo p_valor)
	{
		// A null source returns null. Otherwise every field, including the nullable N_decim, is
		// copied without conversion.
		return p_valor is null ? null : new TiposClasificacionArticuloDameListaOldOkTipoClasificacionArticulo(
			p_cod: p_valor.Cod,
			p_descrip: p_valor.Descrip,
			p_codlibre_sn: p_valor.Codlibre_sn,
			p_num_sn: p_valor.Num_sn,
			p_n_digitos: p_valor.N_digitos,
			p_n_decim: p_valor.N_decim,
			p_gaclatip_pad: p_valor.Gaclatip_pad);
	}
}

public static class Extensiones
{
	/// <summary>
	/// This is a thin extension over DeModeloDeCasoDeUso, so the controller can write Select(_
	/// =&gt; _.ModeloDeRespuesta()).
	/// </summary>
	public static TiposClasificacionArticuloDameListaOldOkTipoClasificacionArticulo ModeloDeRespuesta(
		this ITiposClasificacionArticuloDameListaOld.TipoClasificacionArticulo p_valor)
	{
		return TiposClasificacionArticuloDameListaOldOkTipoClasificacionArticulo.DeModeloDeCasoDeUso(p_valor);
	}
}
