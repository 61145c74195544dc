/*
 * Builds follow-up JSON Patch operations that bring the lines of an offer model into line with the
 * data returned by repositorioDeOfertasVenta.DameDatosLinea. ModificaLineas handles a new article
 * on one line. It reads the chapter and line indexes from the operation path and emits a Replace
 * for each field whose value differs from the repository's. ValidaFechaOferta handles a new offer
 * date by looking up every line of every chapter again at that date. It removes lines that come
 * back with no article and replaces the fields that changed on the rest. Both methods are
 * iterators, so their work, repository calls included, runs only when the caller enumerates the
 * result.
 */
using Macross.Json.Extensions;

using Microsoft.Extensions.DependencyInjection;

using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.CasosDeUso;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Jsons.Comunes;
using Dalrazo.Jsons.Modelos;
using Dalrazo.Validaciones;

using System;
using System.Collections.Generic;
using System.Linq;

using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IOfertasVentaValida;
using static Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeDocumentos;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.OfertasVenta
{
	/// <summary>
	/// Clase OfertasVentaValida.
	/// </summary>
	public partial class OfertasVentaValida : IOfertasVentaValida
	{
		#region Métodos públicos
		/// <summary>
		/// Método <c>ModificaLineas</c>.
		/// </summary>
		/// <param name="p_empgrupo_cod">Identificador.</param>
		/// <param name="p_emp_cod">Identificador.</param>
		/// <param name="p_modelo">Identificador.</param>
		/// <param name="p_operacion">Operación.</param>
		/// <returns>Valor calculado.</returns>
		public IEnumerable<JsonPatchOperacion> ModificaLineas(string p_empgrupo_cod, string p_emp_cod, ValidacionOferta p_modelo, JsonPatchOperacion p_operacion)
		{
			// The operation value is cast straight to string, so any other value type throws
			// InvalidCastException once enumeration starts.
			string v_gaartPeticion = (string)p_operacion.Value;
			// The chapter index is the key found three levels up the operation path, and the line
			// index below is the key one level up, both cast to int.
			int v_capitulo = (int)new RutaJson(p_operacion.Path).Relativa(3).EvaluaClave();
			// v_ruta is kept so that the Replace paths built below, such as "/descrip", are
			// evaluated relative to the same line.
			RutaJsonRelativa v_ruta = new RutaJson(p_operacion.Path).Relativa(1);
			int v_linea = (int)v_ruta.EvaluaClave();
			// The line is looked up with the requested article and the line's quantity.
			LineaValida v_lineaValida = unidadDeTrabajo.Ejecuta(()
				=> repositorioDeOfertasVenta.DameDatosLinea(
					p_empgrupo_cod,
					p_emp_cod,
					p_modelo.Ggclipr_cod,
					p_modelo.F_ofe,
					v_gaartPeticion,
					p_modelo.Capitulos[v_capitulo].Lineas[v_linea].C_uni1
				)
			);
			// Each field is compared with the repository value, and only a difference yields a
			// Replace, so a line that already matches produces no operations.
			if (p_modelo.Capitulos[v_capitulo].Lineas[v_linea].Descrip != v_lineaValida.Descrip)
				yield return
					JsonPatchOperacion.Replace(v_ruta.Evalua("/descrip").ToString(), v_lineaValida.Descrip)
				;
			if (p_modelo.Capitulos[v_capitulo].Lineas[v_linea].F_entrprev != v_lineaValida.F_entrprev)
				yield return
					JsonPatchOperacion.Replace(v_ruta.Evalua("/f_entrprev").ToString(), v_lineaValida.F_entrprev)
				;
			// The store code and its description are replaced together when the code differs; the
			// description is never compared on its own.
			if (p_modelo.Capitulos[v_capitulo].Lineas[v_linea].Gaalmnom_cod != v_lineaValida.Gaalmnom_cod)
			{
				yield return
					JsonPatchOperacion.Replace(v_ruta.Evalua("/gaalmnom_cod").ToString(), v_lineaValida.Gaalmnom_cod)
				;
				yield return
					JsonPatchOperacion.Replace(v_ruta.Evalua("/gaalmnom_des").ToString(), v_lineaValida.Gaalmnom_des)
				;
			}
			if (p_modelo.Capitulos[v_capitulo].Lineas[v_linea].Pr_precio != v_lineaValida.Pr_precio)
				yield return
					JsonPatchOperacion.Replace(v_ruta.Evalua("/pr_precio").ToString(), v_lineaValida.Pr_precio)
				;
		}
		/// <summary>
		/// Método <c>ValidaFechaOferta</c>.
		/// </summary>
		/// <param name="p_empgrupo_cod">Identificador.</param>
		/// <param name="p_emp_cod">Identificador.</param>
		/// <param name="p_modelo">Identificador.</param>
		/// <param name="p_operacion">Operación.</param>
		/// <returns>Valor calculado.</returns>
		public IEnumerable<JsonPatchOperacion> ValidaFechaOferta(string p_empgrupo_cod, string p_emp_cod, ValidacionOferta p_modelo, JsonPatchOperacion p_operacion)
		{
			// The new offer date is cast from the operation value and used for every line lookup
			// instead of p_modelo.F_ofe.
			DateTime v_f_ofePeticion = (DateTime)p_operacion.Value;
			// Each chapter index and line index is paired with its lookup result, and a chapter
			// with null Lineas counts as having none. ToArray makes every DameDatosLinea call run
			// inside unidadDeTrabajo.Ejecuta instead of later, when the sequence is read.
			IEnumerable<(ValidacionOferta.ValidacionOfertaCapitulo v_capitulo, int v_capituloPosicion, LineaValida v_linea, int v_lineaPosicion)>
			v_lineaValidadaArticulo = unidadDeTrabajo.Ejecuta(()
				=> p_modelo.Capitulos.SelectMany((p_capitulo, p_capituloIndice)
					=> (p_capitulo.Lineas ?? []).Select((p_linea, p_lineaIndice)
						=> (
							v_capitulo: p_capitulo,
							v_capituloPosicion: p_capituloIndice,
							v_linea: repositorioDeOfertasVenta.DameDatosLinea(
										p_empgrupo_cod,
										p_emp_cod,
										p_modelo.Ggclipr_cod,
										v_f_ofePeticion,
										p_linea.Gaart_cod,
										p_linea.C_uni1
							),
							v_lineaPosicion: p_lineaIndice
							)
						)
					)
				.ToArray()
			);
			// Reverse walks the flattened array from the last chapter's last line back to the
			// first chapter's first line.
			foreach ((_, int v_capitulo, LineaValida v_lineaValidada, int v_linea) in v_lineaValidadaArticulo.Reverse())
			{
				// A null or empty article from the repository removes the whole line, and no other
				// operation is produced for it.
				if (string.IsNullOrEmpty(v_lineaValidada.Gaart_cod))
				{
					// Chapter and line positions come from the model as received; lines are visited
					// last to first so earlier removes never shift a later patch's position.
					yield return JsonPatchOperacion.Remove($"/capitulos/{v_capitulo}/lineas/{v_linea}");
					continue;
				}
				// When the article code changed, its description is replaced along with it.
				if (p_modelo.Capitulos[v_capitulo].Lineas[v_linea].Gaart_cod != v_lineaValidada.Gaart_cod)
				{
					yield return
						JsonPatchOperacion.Replace($"/capitulos/{v_capitulo}/lineas/{v_linea}/gaart_cod", v_lineaValidada.Gaart_cod)
					;
					yield return
						JsonPatchOperacion.Replace($"/capitulos/{v_capitulo}/lineas/{v_linea}/descrip", v_lineaValidada.Descrip)
					;
				}

				// The price is compared on its own, whether or not the article changed.
				if (p_modelo.Capitulos[v_capitulo].Lineas[v_linea].Pr_precio != v_lineaValidada.Pr_precio)
					yield return
						JsonPatchOperacion.Replace($"/capitulos/{v_capitulo}/lineas/{v_linea}/pr_precio", v_lineaValidada.Pr_precio)
					;

				// The expected delivery date is compared last, after price.
				if (p_modelo.Capitulos[v_capitulo].Lineas[v_linea].F_entrprev != v_lineaValidada.F_entrprev)
					yield return
						JsonPatchOperacion.Replace($"/capitulos/{v_capitulo}/lineas/{v_linea}/f_entrprev", v_lineaValidada.F_entrprev)
					;
			}
		}
		#endregion
	}
}
