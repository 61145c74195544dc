/*
 * Turns one incoming patch operation on a sales-order validation into zero or more patch
 * operations aimed at indexed entries of the order's lookup collections. Regla builds a closure
 * over a company-group code and a company code, and dispatches on the operation's Key to one
 * BuscarEn query. Parcheador wraps that closure so a patcher can call it with the validation
 * object and the current operation. Each BuscarEn query keeps only entries whose empgrupo_cod and
 * emp_cod equal the captured codes. For each match it emits a new operation whose path ends in
 * that entry's Orden. Keys with no mapping pass through unchanged via Pass.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Jsons.Modelos;
using Dalrazo.Validaciones;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.PedidosVenta
{
	#region snippet
	[CasoDeUso(typeof(IPedidosVentaValida), ServiceLifetime.Scoped)]
	public partial class PedidosVentaValida : IPedidosVentaValida
	{
		#region Reglas de negocio Vendedor/Cliente
		/// <summary>
		/// Emits one operation per Vendedores entry belonging to the given group and company. An
		/// entry with Orden 3 yields the path "/Vendedores/3", carrying the text ValorTexto derives
		/// from the modification and that entry's Valor.
		/// </summary>
		private IEnumerable<JsonPatchOperacion> BuscarEnVendedores(IPedidosVentaValida.ValidacionPedido l, JsonPatchOperacion modificacion,
				string p_empgrupo_cod, string p_emp_cod) {

			// The query is deferred, so nothing runs until the caller enumerates it. Because let
			// comes before where, ValorTexto is called for every entry, including ones the filter
			// then drops. Codes are compared with ordinal string equality, so a null code matches
			// only null.
			var resultado = from vendedor in l.Vendedores
					  let valor = modificacion.ValorTexto<string>(vendedor.Valor)
					  where p_empgrupo_cod == vendedor.empgrupo_cod && p_emp_cod == vendedor.emp_cod
					  select new JsonPatchOperacion($"/Vendedores/{vendedor.Orden}", valor);
			// If no entry matches, the sequence is empty and the incoming modification produces no
			// output at all. It is not passed through as Pass would do.
			return resultado;
		}




/// <summary>
/// Same filter-and-project as the Vendedores query, over ClientesPuntosVenta. This is the target of
/// the "Cliente" key.
/// </summary>
private IEnumerable<JsonPatchOperacion> BuscarEnClientePuntoVenta(IPedidosVentaValida.ValidacionPedido l, JsonPatchOperacion modificacion,
			string p_empgrupo_cod, string p_emp_cod) {

		// An entry with Orden 0 for the matching codes produces the path "/ClientesPuntosVenta/0".
		var resultado = from cliente in l.ClientesPuntosVenta
				  let valor = modificacion.ValorTexto<string>(cliente.Valor)
				  where p_empgrupo_cod == cliente.empgrupo_cod && p_emp_cod == cliente.emp_cod
				  select new JsonPatchOperacion($"/ClientesPuntosVenta/{cliente.Orden}", valor);
		return resultado;
}


#endregion

#region Reglas de Negocio para CondicionesVentas
/// <summary>
/// Handles the "CondicionVenta" key against CondicionesVentas. It uses the same code filter and the
/// same Orden-based path.
/// </summary>
private IEnumerable<JsonPatchOperacion> BuscarEnCondicionesVenta(IPedidosVentaValida.ValidacionPedido l, JsonPatchOperacion modificacion,
			string p_empgrupo_cod, string p_emp_cod) {
		// The range variable name is capitalised, unlike its siblings, but behaviour is identical.
		var resultado = from CondVenta in l.CondicionesVentas
				  let valor = modificacion.ValorTexto<string>(CondVenta.Valor)
				  where p_empgrupo_cod == CondVenta.empgrupo_cod && p_emp_cod == CondVenta.emp_cod
				  select new JsonPatchOperacion($"/CondicionesVentas/{CondVenta.Orden}", valor);
		return resultado;
}


#endregion
#region chofer
/// <summary>
/// Handles the "Chofer" key, mapping matches onto "/Choferes/{Orden}".
/// </summary>
private IEnumerable<JsonPatchOperacion> BuscarEnChofer(IPedidosVentaValida.ValidacionPedido l, JsonPatchOperacion modificacion,
			string p_empgrupo_cod, string p_emp_cod) {
		// If two entries share the same Orden, two operations with identical paths are emitted.
		var resultado = from chofer in l.Choferes
				  let valor = modificacion.ValorTexto<string>(chofer.Valor)
				  where p_empgrupo_cod == chofer.empgrupo_cod && p_emp_cod == chofer.emp_cod
				  select new JsonPatchOperacion($"/Choferes/{chofer.Orden}", valor);
		return resultado;
}


#endregion
#region Reglas de Negocio para Camiones

/// <summary>
/// Handles the "Camion" key against the Camiones collection.
/// </summary>
private IEnumerable<JsonPatchOperacion> BuscarEnCamiones(IPedidosVentaValida.ValidacionPedido l, JsonPatchOperacion modificacion,
			string p_empgrupo_cod, string p_emp_cod) {
		var resultado = from camion in l.Camiones
				  let valor = modificacion.ValorTexto<string>(camion.Valor)
				  where p_empgrupo_cod == camion.empgrupo_cod && p_emp_cod == camion.emp_cod
				  select new JsonPatchOperacion($"/Camiones/{camion.Orden}", valor);
		return resultado;
}


#endregion
#region Reglas de Negocio para Monedas
/// <summary>
/// Handles the "Moneda" key against the Monedas collection.
/// </summary>
private IEnumerable<JsonPatchOperacion> BuscarEnMoneda(IPedidosVentaValida.ValidacionPedido l, JsonPatchOperacion modificacion,
			string p_empgrupo_cod, string p_emp_cod) {
		var resultado = from moneda in l.Monedas
				  let valor = modificacion.ValorTexto<string>(moneda.Valor)
				  where p_empgrupo_cod == moneda.empgrupo_cod && p_emp_cod == moneda.emp_cod
				  select new JsonPatchOperacion($"/Monedas/{moneda.Orden}", valor);
		return resultado;
}

#endregion

#region Reglas de Negocio para Lista Precios

/// <summary>
/// Handles the "ListaPrecio" key, writing to "/ListaPrecios/{Orden}".
/// </summary>
private IEnumerable<JsonPatchOperacion> BuscarEnListaPrecio(IPedidosVentaValida.ValidacionPedido l, JsonPatchOperacion modificacion,
			string p_empgrupo_cod, string p_emp_cod) {
		var resultado = from listaPrecio in l.ListaPrecios
				  let valor = modificacion.ValorTexto<string>(listaPrecio.Valor)
				  where p_empgrupo_cod == listaPrecio.empgrupo_cod && p_emp_cod == listaPrecio.emp_cod
				  select new JsonPatchOperacion($"/ListaPrecios/{listaPrecio.Orden}", valor);
		return resultado;
}


#endregion
#region Reglas de Negocio para Items
/// <summary>
/// Handles the "Item" key, writing to "/Items/{Orden}".
/// </summary>
private IEnumerable<JsonPatchOperacion> BuscarEnItem(IPedidosVentaValida.ValidacionPedido l, JsonPatchOperacion modificacion,
			string p_empgrupo_cod, string p_emp_cod) {
		var resultado = from item in l.Items
				  let valor = modificacion.ValorTexto<string>(item.Valor)
				  where p_empgrupo_cod == item.empgrupo_cod && p_emp_cod == item.emp_cod
				  select new JsonPatchOperacion($"/Items/{item.Orden}", valor);
		return resultado;
}



#endregion

#region Reglas de Negocio para DepositoInicial y DepositoFinal

/// <summary>
/// Shared by the "DepositoInicial" and "DepositoFinal" keys. Both produce paths under the single
/// Depositos collection, so the two keys give the same paths for the same codes.
/// </summary>
private IEnumerable<JsonPatchOperacion> BuscarEnDeposito(IPedidosVentaValida.ValidacionPedido l, JsonPatchOperacion modificacion,
			string p_empgrupo_cod, string p_emp_cod) {

		// Only the ValorTexto result can differ between the two deposit keys, since it reads the
		// modification passed in.
		var resultado = from deposito in l.Depositos
				  let valor = modificacion.ValorTexto<string>(deposito.Valor)
				  where p_empgrupo_cod == deposito.empgrupo_cod && p_emp_cod == deposito.emp_cod
				  select new JsonPatchOperacion($"/Depositos/{deposito.Orden}", valor);
		return resultado;
}

#endregion
#region Reglas de Negocio para ClaseVenta
/// <summary>
/// Handles the "ClaseVenta" key; the collection and the path segment are both ClaseVenta.
/// </summary>
private IEnumerable<JsonPatchOperacion> BuscarEnClaseVenta(IPedidosVentaValida.ValidacionPedido l, JsonPatchOperacion modificacion,
			string p_empgrupo_cod, string p_emp_cod) {

		var resultado = from clase_venta in l.ClaseVenta
				  let valor = modificacion.ValorTexto<string>(clase_venta.Valor)
				  where p_empgrupo_cod == clase_venta.empgrupo_cod && p_emp_cod == clase_venta.emp_cod
				  select new JsonPatchOperacion($"/ClaseVenta/{clase_venta.Orden}", valor);
		return resultado;

}

#endregion
#region Reglas de Negocio para TipoOperacionVenta
/// <summary>
/// Handles the "TipoOperacionVenta" key against the collection of the same name.
/// </summary>
private IEnumerable<JsonPatchOperacion> BuscarEnTipoOperacionVenta(IPedidosVentaValida.ValidacionPedido l, JsonPatchOperacion modificacion,
			string p_empgrupo_cod, string p_emp_cod) {

		var resultado = from tipo_operacion_venta in l.TipoOperacionVenta
				  let valor = modificacion.ValorTexto<string>(tipo_operacion_venta.Valor)
				  where p_empgrupo_cod == tipo_operacion_venta.empgrupo_cod && p_emp_cod == tipo_operacion_venta.emp_cod
				  select new JsonPatchOperacion($"/TipoOperacionVenta/{tipo_operacion_venta.Orden}", valor);
		return resultado;

}

#endregion

#region Reglas de Negocio para ListaFacturacion
/// <summary>
/// Handles the "ListaFacturacion" key against the collection of the same name.
/// </summary>
private IEnumerable<JsonPatchOperacion> BuscarEnListaFacturacion(IPedidosVentaValida.ValidacionPedido l, JsonPatchOperacion modificacion,
			string p_empgrupo_cod, string p_emp_cod) {

		var resultado = from lista_facturacion in l.ListaFacturacion
				  let valor = modificacion.ValorTexto<string>(lista_facturacion.Valor)
				  where p_empgrupo_cod == lista_facturacion.empgrupo_cod && p_emp_cod == lista_facturacion.emp_cod
				  select new JsonPatchOperacion($"/ListaFacturacion/{lista_facturacion.Orden}", valor);
		return resultado;

}

#endregion

#region Reglas de Negocio para Vendedor II
/// <summary>
/// Handles the "VendedorII" key. It is separate from the Vendedores query, and the key match is
/// exact, so "Vendedor" never reaches here.
/// </summary>
private IEnumerable<JsonPatchOperacion> BuscarEnVendedorII(IPedidosVentaValida.ValidacionPedido l, JsonPatchOperacion modificacion,
			string p_empgrupo_cod, string p_emp_cod) {

		var resultado = from vendedor_ii in l.VendedorII
				  let valor = modificacion.ValorTexto<string>(vendedor_ii.Valor)
				  where p_empgrupo_cod == vendedor_ii.empgrupo_cod && p_emp_cod == vendedor_ii.emp_cod
				  select new JsonPatchOperacion($"/VendedorII/{vendedor_ii.Orden}", valor);
		return resultado;

}

#endregion

#region Reglas de Negocio para Articulo

/// <summary>
/// Handles the "Articulo" key, writing to "/Articulos/{Orden}".
/// </summary>
private IEnumerable<JsonPatchOperacion> BuscarEnArticulo(IPedidosVentaValida.ValidacionPedido l, JsonPatchOperacion modificacion,
			string p_empgrupo_cod, string p_emp_cod) {

		var resultado = from articulo in l.Articulos
				  let valor = modificacion.ValorTexto<string>(articulo.Valor)
				  where p_empgrupo_cod == articulo.empgrupo_cod && p_emp_cod == articulo.emp_cod
				  select new JsonPatchOperacion($"/Articulos/{articulo.Orden}", valor);
		return resultado;

}

#endregion

#region Reglas de Negocio para Catalogo

/// <summary>
/// Handles the "Catalogo" key, writing to "/Catalogos/{Orden}".
/// </summary>
private IEnumerable<JsonPatchOperacion> BuscarEnCatalogo(IPedidosVentaValida.ValidacionPedido l, JsonPatchOperacion modificacion,
			string p_empgrupo_cod, string p_emp_cod) {

		var resultado = from catalogo in l.Catalogos
				  let valor = modificacion.ValorTexto<string>(catalogo.Valor)
				  where p_empgrupo_cod == catalogo.empgrupo_cod && p_emp_cod == catalogo.emp_cod
				  select new JsonPatchOperacion($"/Catalogos/{catalogo.Orden}", valor);
		return resultado;

}

#endregion

	#region Reglas de Negocio para Lugar Entrega

	/// <summary>
	/// Handles the "LugarEntrega" key against the collection of the same name.
	/// </summary>
	private IEnumerable<JsonPatchOperacion> BuscarEnLugarEntrega(IPedidosVentaValida.ValidacionPedido l, JsonPatchOperacion modificacion,
				string p_empgrupo_cod, string p_emp_cod) {

			var resultado = from lugar_entrega in l.LugarEntrega
					  let valor = modificacion.ValorTexto<string>(lugar_entrega.Valor)
					  where p_empgrupo_cod == lugar_entrega.empgrupo_cod && p_emp_cod == lugar_entrega.emp_cod
					  select new JsonPatchOperacion($"/LugarEntrega/{lugar_entrega.Orden}", valor);
			return resultado;

	}

	#endregion

#region Codigo Nuevo
	/// <summary>
	/// Explicit interface implementation, so it is reachable only through CreadorDeParcheador. The
	/// two codes are captured once, and every later call of the returned delegate filters with
	/// them. The switch on Key is case-sensitive, and a null Key falls to the discard arm. For
	/// example, Key "Moneda" with codes "G1" and "E2" returns one operation per Monedas entry whose
	/// codes are "G1" and "E2".
	/// </summary>
	Func<IPedidosVentaValida.ValidacionPedido, JsonPatchOperacion,
				IEnumerable<JsonPatchOperacion>> CreadorDeParcheador<IPedidosVentaValida.ValidacionPedido>.Regla(
			string p_empgrupo_cod, string p_emp_cod) =>
		(l, modificacion) =>
				modificacion.Key switch {
					"Vendedor" => BuscarEnVendedores(l, modificacion, p_empgrupo_cod, p_emp_cod),
					"Cliente" => BuscarEnClientePuntoVenta(l, modificacion, p_empgrupo_cod, p_emp_cod),
					"CondicionVenta" => BuscarEnCondicionesVenta(l, modificacion, p_empgrupo_cod, p_emp_cod),
					"Chofer" => BuscarEnChofer(l, modificacion, p_empgrupo_cod, p_emp_cod),
					"Camion" => BuscarEnCamiones(l, modificacion, p_empgrupo_cod, p_emp_cod),
					"Moneda" => BuscarEnMoneda(l, modificacion, p_empgrupo_cod, p_emp_cod),
					"ListaPrecio" => BuscarEnListaPrecio(l, modificacion, p_empgrupo_cod, p_emp_cod),
					"Item" => BuscarEnItem(l, modificacion, p_empgrupo_cod, p_emp_cod),
					"DepositoInicial" => BuscarEnDeposito(l, modificacion, p_empgrupo_cod, p_emp_cod),
					"DepositoFinal" => BuscarEnDeposito(l, modificacion, p_empgrupo_cod, p_emp_cod),
					"ClaseVenta" => BuscarEnClaseVenta(l, modificacion, p_empgrupo_cod, p_emp_cod),
					"TipoOperacionVenta" => BuscarEnTipoOperacionVenta(l, modificacion, p_empgrupo_cod, p_emp_cod),
					"ListaFacturacion" => BuscarEnListaFacturacion(l, modificacion, p_empgrupo_cod, p_emp_cod),
					"VendedorII" => BuscarEnVendedorII(l, modificacion, p_empgrupo_cod, p_emp_cod),
					"Articulo" => BuscarEnArticulo(l, modificacion, p_empgrupo_cod, p_emp_cod),
					"Catalogo" => BuscarEnCatalogo(l, modificacion, p_empgrupo_cod, p_emp_cod),
					"LugarEntrega" => BuscarEnLugarEntrega(l, modificacion, p_empgrupo_cod, p_emp_cod),



					_ => Pass(l, modificacion)};
		/// <summary>
		/// Adapts a rule into a Parcheador. It hands the rule the object's ValidacionPedido and
		/// Operacion and lets DefinirResultado receive the resulting sequence. The null-forgiving
		/// operator assumes Operacion is already set when this runs.
		/// </summary>
		Parcheador<IPedidosVentaValida.ValidacionPedido> CreadorDeParcheador<IPedidosVentaValida.ValidacionPedido>.
	Parcheador(
		Func<IPedidosVentaValida.ValidacionPedido, JsonPatchOperacion,
			IEnumerable<JsonPatchOperacion>> regla) => j
		=> j.DefinirResultado(jobj => regla(jobj.ValidacionPedido, jobj.Operacion!));


	/// <summary>
	/// Fallback for unmapped keys. It yields the incoming operation itself, so the output contains
	/// exactly that one operation.
	/// </summary>
	static IEnumerable<JsonPatchOperacion> Pass(IPedidosVentaValida.ValidacionPedido l,
		JsonPatchOperacion modificacion) {


		// As an iterator, nothing is produced until the caller enumerates the result.
		yield return modificacion;
	}

	#endregion
}
	#endregion
}
