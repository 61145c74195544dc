/*
 * Exposes the cart HTTP endpoints under /carritos/{empgrupo_cod}/{emp_cod}/{id}: read and empty a
 * cart, list, add, read, patch and remove its items, and confirm it. Each public action is limited
 * to callers in role C and gets its use case from dependency injection. It returns 400 with the
 * model state when binding or validation failed. Otherwise it wraps the id route segment in an
 * IdUsuario and hands off to a private method with the same name. That method calls the use case's
 * Ejecuta and maps the result to a response model through the mapping extensions. The two delete
 * routes discard the result and answer 204.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Carritos;
using Dalrazo.Jsons.Modelos;
using Dalrazo.Modelos;
using Dalrazo.Mvc.Atributos;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Carritos;

/// <summary>
/// Holds no state: every dependency arrives per action through [FromServices], so actions share
/// nothing and their order of calls does not matter.
/// </summary>
[ApiController]
public class CarritosController : ControllerBase
{   
	/// <summary>
	/// All three route segments are [Required] strings. The id stays raw text until after the
	/// validity check, so an invalid request never reaches the IdUsuario constructor.
	/// </summary>
	[Authorize(Roles = "C")]
	[Route("/carritos/{empgrupo_cod}/{emp_cod}/{id}", Name = "carritosDameFicha")]
	[HttpGet]
	[Produces("application/json", "application/problem+json")]
	[ProducesResponseType(StatusCodes.Status200OK, Type = typeof(CarritosDameFichaOkCarrito))]
	[ValidacionDeModelo]
	public IActionResult AccionCarritosDameFicha(
		[FromServices] ICarritosDameFicha p_casoDeUso,
		[FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
		[FromRoute(Name = "emp_cod")][Required] string p_emp_cod,
		[FromRoute(Name = "id")][Required] string p_id
	)
	{    
		// On failure this answers 400 with the collected binding and validation errors, and the
		// use case is never called.
		if (!ModelState.IsValid) {
			return BadRequest(ModelState);
		}
		
		return CarritosDameFicha(
			p_empgrupo_cod,
			p_emp_cod,
			new IdUsuario(p_id),
			p_casoDeUso
		);
	}    

	private IActionResult CarritosDameFicha(
		string p_empgrupo_cod,
		string p_emp_cod,
		IdUsuario p_id,
		ICarritosDameFicha p_casoDeUso
	)
	{    
		// The result goes through the ModeloDeRespuesta extension, which forwards to
		// CarritosDameFichaOkCarrito.AModeloDeRespuesta. If Ejecuta returns null, that mapper
		// returns null, and the null is what gets handed to Ok.
		var respuesta = p_casoDeUso.Ejecuta(
			p_empgrupo_cod,
			p_emp_cod,
			p_id
		)
		.ModeloDeRespuesta();
		return Ok(respuesta);
	}

	/// <summary>
	/// Same path as carritosDameFicha; the two routes differ only in HTTP method.
	/// </summary>
	[Authorize(Roles = "C")]
	[Route("/carritos/{empgrupo_cod}/{emp_cod}/{id}", Name = "carritosVacia")]
	[HttpDelete]
	[Produces("application/json", "application/problem+json")]
	[ProducesResponseType(StatusCodes.Status204NoContent)]
	[ValidacionDeModelo]
	public IActionResult AccionCarritosVacia(
		[FromServices] ICarritosVacia p_casoDeUso,
		[FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
		[FromRoute(Name = "emp_cod")][Required] string p_emp_cod,
		[FromRoute(Name = "id")][Required] string p_id
	)
	{    
		if (!ModelState.IsValid) {
			return BadRequest(ModelState);
		}
		
		return CarritosVacia(
			p_empgrupo_cod,
			p_emp_cod,
			new IdUsuario(p_id),
			p_casoDeUso
		);
	}    

	private IActionResult CarritosVacia(
		string p_empgrupo_cod,
		string p_emp_cod,
		IdUsuario p_id,
		ICarritosVacia p_casoDeUso
	)
	{    
		// Whatever Ejecuta returns is ignored, and success is signalled only by the empty 204. Any
		// exception it throws leaves the action uncaught.
		p_casoDeUso.Ejecuta(
			p_empgrupo_cod,
			p_emp_cod,
			p_id
		);
		return NoContent();
	}

	/// <summary>
	/// When the query omits them, pagina falls back to 1 and elementos to null. The filtros and
	/// orden values may be null and stay raw text until they are parsed in the action body.
	/// </summary>
	[Authorize(Roles = "C")]
	[Route("/carritos/{empgrupo_cod}/{emp_cod}/{id}/items", Name = "itemsCarritoDameLista")]
	[HttpGet]
	[Produces("application/json", "application/problem+json")]
	[ProducesResponseType(StatusCodes.Status200OK, Type = typeof(ItemsCarritoDameListaOkItem[]))]
	[ValidacionDeModelo]
	public IActionResult AccionItemsCarritoDameLista(
		[FromServices] IItemsCarritoDameLista p_casoDeUso,
		[FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
		[FromRoute(Name = "emp_cod")][Required] string p_emp_cod,
		[FromRoute(Name = "id")][Required] string p_id,
		[FromQuery(Name = "filtros")] string? p_filtros,
		[FromQuery(Name = "orden")] string? p_orden,
		[FromQuery(Name = "pagina")] int? p_pagina = 1,
		[FromQuery(Name = "elementos")][ElementosLimitados] int? p_elementos = null
	)
	{    
		if (!ModelState.IsValid) {
			return BadRequest(ModelState);
		}
		
		// Condicion.Crea and Ordenacion.Crea turn the raw filtros and orden text into filter and
		// sort objects before the use case runs. An absent query value is passed to Crea as null.
		return ItemsCarritoDameLista(
			p_empgrupo_cod,
			p_emp_cod,
			new IdUsuario(p_id),
			Dalrazo.Filtros.Condicion.Crea(p_filtros),
			Dalrazo.Filtros.Ordenacion.Crea(p_orden),
			p_pagina,
			p_elementos,
			p_casoDeUso
		);
	}    

	private IActionResult ItemsCarritoDameLista(
		string p_empgrupo_cod,
		string p_emp_cod,
		IdUsuario p_id,
		Dalrazo.Filtros.Condicion p_filtros,
		Dalrazo.Filtros.Ordenacion p_orden,
		int? p_pagina,
		int? p_elementos,
		IItemsCarritoDameLista p_casoDeUso
	)
	{    
		// Each item is mapped on its own and collected into an array, so the body is always a JSON
		// array. An empty sequence from the use case gives [] rather than null.
		var respuesta = p_casoDeUso.Ejecuta(
			p_empgrupo_cod,
			p_emp_cod,
			p_id,
			p_filtros,
			p_orden,
			p_pagina,
			p_elementos
		)
		.Select((p) => p.ModeloDeRespuesta())
		.ToArray();
		return Ok(respuesta);
	}

	/// <summary>
	/// The JSON body binds to ItemsCarritoCreaItem. The ItemsCarritoCreaExtensiones overload of
	/// Ejecuta then splits it into the separate arguments the use case takes.
	/// </summary>
	[Authorize(Roles = "C")]
	[Route("/carritos/{empgrupo_cod}/{emp_cod}/{id}/items", Name = "itemsCarritoCrea")]
	[HttpPost]
	[Consumes("application/json")]
	[Produces("application/json", "application/problem+json")]
	[ProducesResponseType(StatusCodes.Status200OK, Type = typeof(ItemsCarritoCreaOkItem))]
	[ValidacionDeModelo]
	public IActionResult AccionItemsCarritoCrea(
		[FromServices] IItemsCarritoCrea p_casoDeUso,
		[FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
		[FromRoute(Name = "emp_cod")][Required] string p_emp_cod,
		[FromRoute(Name = "id")][Required] string p_id,
		[FromBody][Required] ItemsCarritoCreaItem p_peticion
	)
	{    
		if (!ModelState.IsValid) {
			return BadRequest(ModelState);
		}
		
		return ItemsCarritoCrea(
			p_empgrupo_cod,
			p_emp_cod,
			new IdUsuario(p_id),
			p_peticion,
			p_casoDeUso
		);
	}    

	private IActionResult ItemsCarritoCrea(
		string p_empgrupo_cod,
		string p_emp_cod,
		IdUsuario p_id,
		ItemsCarritoCreaItem p_peticion,
		IItemsCarritoCrea p_casoDeUso
	)
	{    
		var respuesta = p_casoDeUso.Ejecuta(
			p_empgrupo_cod,
			p_emp_cod,
			p_id,
			p_peticion
		);
		// Answers 201 Created with a Location header built from the itemsCarritoDameFicha route.
		// The anonymous object's property names must match that route's segments (empgrupo_cod,
		// emp_cod, id, n_item), so renaming either side breaks link generation. The n_item value
		// comes from the created item: N_item 3 gives a Location ending in /items/3.
		return CreatedAtRoute(
			"itemsCarritoDameFicha",
			new {
				empgrupo_cod = p_empgrupo_cod,
				emp_cod = p_emp_cod,
				id = p_id,
				n_item = respuesta.N_item
			},
			ItemsCarritoCreaOkItem.DeModeloDeCasoDeUso(respuesta)

		);
	}

	/// <summary>
	/// Here n_item binds as int, so a non-numeric segment fails binding and is answered by the
	/// ModelState check below.
	/// </summary>
	[Authorize(Roles = "C")]
	[Route("/carritos/{empgrupo_cod}/{emp_cod}/{id}/items/{n_item}", Name = "itemsCarritoDameFicha")]
	[HttpGet]
	[Produces("application/json", "application/problem+json")]
	[ProducesResponseType(StatusCodes.Status200OK, Type = typeof(ItemsCarritoDameFichaOkItem))]
	[ValidacionDeModelo]
	public IActionResult AccionItemsCarritoDameFicha(
		[FromServices] IItemsCarritoDameFicha p_casoDeUso,
		[FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
		[FromRoute(Name = "emp_cod")][Required] string p_emp_cod,
		[FromRoute(Name = "id")][Required] string p_id,
		[FromRoute(Name = "n_item")][Required] int p_n_item
	)
	{    
		if (!ModelState.IsValid) {
			return BadRequest(ModelState);
		}
		
		return ItemsCarritoDameFicha(
			p_empgrupo_cod,
			p_emp_cod,
			new IdUsuario(p_id),
			p_n_item,
			p_casoDeUso
		);
	}    

	private IActionResult ItemsCarritoDameFicha(
		string p_empgrupo_cod,
		string p_emp_cod,
		IdUsuario p_id,
		int p_n_item,
		IItemsCarritoDameFicha p_casoDeUso
	)
	{    
		var respuesta = p_casoDeUso.Ejecuta(
			p_empgrupo_cod,
			p_emp_cod,
			p_id,
			p_n_item
		)
		.ModeloDeRespuesta();
		return Ok(respuesta);
	}

	/// <summary>
	/// The PATCH body is an array of JsonPatchOperacion that reaches the use case untouched, and
	/// applying the operations is left to it. The reply carries only the smaller field set of
	/// ItemsCarritoModificaOkItem.
	/// </summary>
	[Authorize(Roles = "C")]
	[Route("/carritos/{empgrupo_cod}/{emp_cod}/{id}/items/{n_item}", Name = "itemsCarritoModifica")]
	[HttpPatch]
	[Consumes("application/json")]
	[Produces("application/json", "application/problem+json")]
	[ProducesResponseType(StatusCodes.Status200OK, Type = typeof(ItemsCarritoModificaOkItem))]
	[ValidacionDeModelo]
	public IActionResult AccionItemsCarritoModifica(
		[FromServices] IItemsCarritoModifica p_casoDeUso,
		[FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
		[FromRoute(Name = "emp_cod")][Required] string p_emp_cod,
		[FromRoute(Name = "id")][Required] string p_id,
		[FromRoute(Name = "n_item")][Required] int p_n_item,
		[FromBody][Required] JsonPatchOperacion[] p_peticion
	)
	{    
		if (!ModelState.IsValid) {
			return BadRequest(ModelState);
		}
		
		return ItemsCarritoModifica(
			p_empgrupo_cod,
			p_emp_cod,
			new IdUsuario(p_id),
			p_n_item,
			p_peticion,
			p_casoDeUso
		);
	}    

	private IActionResult ItemsCarritoModifica(
		string p_empgrupo_cod,
		string p_emp_cod,
		IdUsuario p_id,
		int p_n_item,
		JsonPatchOperacion[] p_peticion,
		IItemsCarritoModifica p_casoDeUso
	)
	{    
		var respuesta = p_casoDeUso.Ejecuta(
			p_empgrupo_cod,
			p_emp_cod,
			p_id,
			p_n_item,
			p_peticion
		)
		.ModeloDeRespuesta();
		return Ok(respuesta);
	}

	/// <summary>
	/// Shares its path with the item GET and PATCH routes. Like carritosVacia, it ignores the use
	/// case result and replies 204.
	/// </summary>
	[Authorize(Roles = "C")]
	[Route("/carritos/{empgrupo_cod}/{emp_cod}/{id}/items/{n_item}", Name = "itemsCarritoElimina")]
	[HttpDelete]
	[Produces("application/json", "application/problem+json")]
	[ProducesResponseType(StatusCodes.Status204NoContent)]
	[ValidacionDeModelo]
	public IActionResult AccionItemsCarritoElimina(
		[FromServices] IItemsCarritoElimina p_casoDeUso,
		[FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
		[FromRoute(Name = "emp_cod")][Required] string p_emp_cod,
		[FromRoute(Name = "id")][Required] string p_id,
		[FromRoute(Name = "n_item")][Required] int p_n_item
	)
	{    
		if (!ModelState.IsValid) {
			return BadRequest(ModelState);
		}
		
		return ItemsCarritoElimina(
			p_empgrupo_cod,
			p_emp_cod,
			new IdUsuario(p_id),
			p_n_item,
			p_casoDeUso
		);
	}    

	private IActionResult ItemsCarritoElimina(
		string p_empgrupo_cod,
		string p_emp_cod,
		IdUsuario p_id,
		int p_n_item,
		IItemsCarritoElimina p_casoDeUso
	)
	{    
		p_casoDeUso.Ejecuta(
			p_empgrupo_cod,
			p_emp_cod,
			p_id,
			p_n_item
		);
		return NoContent();
	}

	[Authorize(Roles = "C")]
	[Route("/carritos/{empgrupo_cod}/{emp_cod}/{id}/confirma", Name = "carritosConfirma")]
	[HttpPost]
	[Consumes("application/json")]
	[Produces("application/json", "application/problem+json")]
	[ProducesResponseType(StatusCodes.Status200OK, Type = typeof(CarritosConfirmaOkPedido))]
	[ValidacionDeModelo]
	public IActionResult AccionCarritosConfirma(
		[FromServices] ICarritosConfirma p_casoDeUso,
		[FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
		[FromRoute(Name = "emp_cod")][Required] string p_emp_cod,
		[FromRoute(Name = "id")][Required] string p_id,
		[FromBody][Required] CarritosConfirmaConfirmacionDeCarrito p_peticion
	)
	{    
		if (!ModelState.IsValid) {
			return BadRequest(ModelState);
		}
		
		return CarritosConfirma(
			p_empgrupo_cod,
			p_emp_cod,
			new IdUsuario(p_id),
			p_peticion,
			p_casoDeUso
		);
	}    

	private IActionResult CarritosConfirma(
		string p_empgrupo_cod,
		string p_emp_cod,
		IdUsuario p_id,
		CarritosConfirmaConfirmacionDeCarrito p_peticion,
		ICarritosConfirma p_casoDeUso
	)
	{    
		// The Pedido returned by the use case is mapped to CarritosConfirmaOkPedido through the
		// ModeloDeRespuesta extension.
		var respuesta = p_casoDeUso.Ejecuta(
			p_empgrupo_cod,
			p_emp_cod,
			p_id,
			p_peticion
		)
		.ModeloDeRespuesta();
		return Ok(respuesta);
	}
}
