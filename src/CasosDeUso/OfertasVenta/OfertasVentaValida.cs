using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.OfertasVenta;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Modelos;
using Dalrazo.Validaciones;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.OfertasVenta;

[CasoDeUso(typeof(IOfertasVentaValida), ServiceLifetime.Scoped)]
public partial class OfertasVentaValida : IOfertasVentaValida
{
	private readonly IRepositorioDeOfertasVenta repositorioDeOfertasVenta;
	private readonly IRepositorioDeClientes repositorioDeClientes;
	private readonly IRepositorioDeArticulos repositorioDeArticulos;
	private readonly IUnidadDeTrabajo unidadDeTrabajo;
	private readonly UsuarioDePeticion usuario;

	public OfertasVentaValida(
		IUnidadDeTrabajo p_unidadDeTrabajo,
		IRepositorioDeOfertasVenta p_repositorioDeOfertasVenta,
		IRepositorioDeClientes p_repositorioDeClientes,
		IRepositorioDeArticulos p_repositorioDeArticulos,
		UsuarioDePeticion usuario
	)
	{
		unidadDeTrabajo = p_unidadDeTrabajo;
		repositorioDeOfertasVenta = p_repositorioDeOfertasVenta;
		repositorioDeClientes = p_repositorioDeClientes;
		repositorioDeArticulos = p_repositorioDeArticulos;
		this.usuario = usuario;
	}

	///<inheritdoc/>
	public IOfertasVentaValida.Oferta Ejecuta(string p_empgrupo_cod, string p_emp_cod, IOfertasVentaValida.ValidacionOferta p_oferta, JsonPatchOperacion[] p_operaciones)
	{
		// Validation runs first. It may throw or mutate p_oferta's chapters, for example by
		// appending new lines.
		var v_operacionesAplicadas = Parchea(p_empgrupo_cod, p_emp_cod, p_oferta with { Capitulos = p_oferta.Capitulos?.ToArray() }, p_operaciones); // the handlers add the new lines to the copy

		// Client operations come first, then the derived ones, so derived values such as
		// descriptions are applied last and overwrite any sent for the same path.
		var v_comoGrabar = p_operaciones.Concat(v_operacionesAplicadas);

		// The base model is built from the request. Fields only the database can assign are left
		// null, and the patch is applied on top.
		var v_oferta = new IOfertasVentaValida.Oferta(
			p_oferta.Ggofetip_cod,
			null, // NO puede devolvernos el NUEVO NOfe
			p_oferta.N_ofe,
			p_oferta.Ggclipr_cod,
			null, // NO puede devolvernos la NUEVA FOfe
			p_oferta.F_ofe,
			p_oferta.Ggestado_cod,
			null, // NO puede devolvernos el NUEVO descripcion del codigo Estado
			p_oferta.Su_ref_ofe,
			p_oferta.Comentario,
			[.. (p_oferta.Capitulos ?? []).Select(capitulo => new IOfertasVentaValida.Oferta.OfertaCapitulo(
				capitulo.Capitulo,
				capitulo.Descrip,
				[.. (capitulo.Lineas ?? []).Select(linea => new IOfertasVentaValida.Oferta.OfertaCapitulo.OfertaCapituloLinea(
					linea.N_lin,
					linea.Gaart_cod,
					linea.Descrip,
					linea.Gaalmnom_cod,
					null, // NO puede devolvernos el NUEVO descripcion del codigo
					linea.C_uni1,
					linea.Pr_precio,
					linea.Pj_dtomed,
					linea.F_entrprev))]
			))]
		);

		return v_comoGrabar.Aplica(v_oferta);
	}

	/// <inheritdoc/>
	public JsonPatchOperacion[] EjecutaJsonPatch(string p_empgrupo_cod, string p_emp_cod, IOfertasVentaValida.ValidacionOferta p_oferta, JsonPatchOperacion[] p_operaciones)
	{
		var v_operacionesAplicadas = Parchea(p_empgrupo_cod, p_emp_cod, p_oferta, p_operaciones);

		// Same order as Ejecuta: client operations, then the ones derived during validation.
		return p_operaciones.Concat(v_operacionesAplicadas).ToArray();
	}

	/// <summary>
	/// Builds one patcher for the whole quote and runs every operation through it. Each Trata binds
	/// a path to a modify handler, a create handler, or both; a lambda that throws makes that path
	/// read-only or automatic. The handlers return extra operations, such as descriptions, that the
	/// caller appends after the request's own.
	/// </summary>
	private JsonPatchOperacion[] Parchea(string p_empgrupo_cod, string p_emp_cod, IOfertasVentaValida.ValidacionOferta p_oferta, JsonPatchOperacion[] p_operaciones)
	{
		var v_parcheador = Parcheador.Para<IOfertasVentaValida.ValidacionOferta>()
				.Recursivo()
				.Repite(capitulos => capitulos
					.Para<IOfertasVentaValida.ValidacionOferta.ValidacionOfertaCapitulo>()
					.Recursivo()
					.Repite(lineas => lineas
						.Para<IOfertasVentaValida.ValidacionOferta.ValidacionOfertaCapitulo.ValidacionOfertaCapituloLinea>()
						.Trata(_capitulo => _capitulo.Capitulo, linea => linea.Capitulo)
						.Trata(_descrip => _descrip.Descrip, linea => linea.Descrip) // NO SE ENVIA, NADA MAS PARA CUMPLIR CON EL MODELO....
						.Trata(_linea => _linea.Gaart_cod, linea => linea.Gaart_cod)
						.Trata(_gaAlmnomCod => _gaAlmnomCod.Gaalmnom_cod, linea => linea.Gaalmnom_cod)
						.Trata(_cUni1 => _cUni1.C_uni1, linea => linea.C_uni1)
						.Trata(_prPrecio => _prPrecio.Pr_precio, linea => linea.Pr_precio)
						.Trata(_pjDtoMed => _pjDtoMed.Pj_dtomed, linea => linea.Pj_dtomed)
						.Trata(_nLin => _nLin.N_lin, linea => linea.N_lin)
						.Trata(_fEntrPrev => _fEntrPrev.F_entrprev, linea => linea.F_entrprev)
					)
					.Trata(_capitulo => _capitulo.Capitulo, capitulo => capitulo.Capitulo)
					.Trata(_descrip => _descrip.Descrip, capitulo => capitulo.Descrip)
					.Trata(_lineas => _lineas.Lineas, (m, o) => ModificaOfertaCreacionLineaNueva(p_empgrupo_cod, p_emp_cod, m, o), (m, o) => CreaOfertaCreacionLineaNueva(p_empgrupo_cod, p_emp_cod, m, o))
				)
				.En("/capitulos/?/lineas/?/n_lin", (m, o) => ModificaOfertaLinea(p_empgrupo_cod, p_emp_cod, m, o))
				.En("/capitulos/?/lineas/?/gaart_cod", (m, o) => o.Op == TipoDeOperacion.add ? CreaOfertaArticulo(p_empgrupo_cod, p_emp_cod, m, o) : ModificaOfertaArticulo(p_empgrupo_cod, p_emp_cod, m, o))
				.En("/capitulos/?/lineas/?/c_uni1", (m, o) => o.Op == TipoDeOperacion.add ? CreaOfertaCantidad(p_empgrupo_cod, p_emp_cod, m, o) : ModificaOfertaCantidad(p_empgrupo_cod, p_emp_cod, m, o))
				.Trata(_ofeTip => _ofeTip.Ggofetip_cod, (m, o) => ModificaOfertaTipoDeOferta(p_empgrupo_cod, p_emp_cod, m, o), (m, o) => CreaOfertaTipoDeOferta(p_empgrupo_cod, p_emp_cod, m, o))
				.Trata(_ggofetipDes => _ggofetipDes.Ggofetip_des, parcheador => { throw new Exception(Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.OfertasVenta.OfertasVentaValida.SoloLectura); })
				.Trata(_nOfe => _nOfe.N_ofe, (m, o) => ModificaOfertaNumeroDeOferta(p_empgrupo_cod, p_emp_cod, m, o), parcheador => { throw new Exception(Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.OfertasVenta.OfertasVentaValida.NumeroAutomatico); })
				.Trata(_nRevision => _nRevision.N_revision, parcheador => { throw new Exception(Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.OfertasVenta.OfertasVentaValida.InicialAutomatica); }) // ESTE NO VA! , para que no lo acepte (era por si mandaban una peticion en plan creacion con AMBOS CAMPOS...)
				.Trata(_clipr => _clipr.Ggclipr_cod, (m, o) => ModificaOfertaCliente(p_empgrupo_cod, p_emp_cod, m, o), (m, o) => CreaOfertaCliente(p_empgrupo_cod, p_emp_cod, m, o)) // DE MOMENTO NO ACEPTAMOS EL "PATCH" (porque en la reparación solo se mostraría el texto)
				.Trata(_ggcliprNom => _ggcliprNom.Ggclipr_nom, parcheador => { throw new Exception(Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.OfertasVenta.OfertasVentaValida.SoloLectura); })
				.Trata(_fOfe => _fOfe.F_ofe, (m, o) => ModificaOfertaFechaDeOferta(p_empgrupo_cod, p_emp_cod, m, o), (m, o) => CreaOfertaFechaDeOferta(p_empgrupo_cod, p_emp_cod, m, o))
				.Trata(_ggestado => _ggestado.Ggestado_cod, (m, o) => ModificaOfertaEstado(p_empgrupo_cod, p_emp_cod, m, o), (m, o) => CreaOfertaEstado(p_empgrupo_cod, p_emp_cod, m, o))
				.Trata(_ggestadoDes => _ggestadoDes.Ggestado_des, parcheador => { throw new Exception(Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.OfertasVenta.OfertasVentaValida.SoloLectura); })
				.Trata(_suRefOfe => _suRefOfe.Su_ref_ofe, (m, o) => ModificaOfertaSuRef(p_empgrupo_cod, p_emp_cod, m, o))
				.Trata(_comentario => _comentario.Comentario, (m, o) => ModificaOfertaComentario(p_empgrupo_cod, p_emp_cod, m, o))
				.En("/capitulos/?/capitulo", (m, o) => ModificaOfertaCapitulo(p_empgrupo_cod, p_emp_cod, m, o))
				.Trata(_capitulos => _capitulos.Capitulos, "/capitulos", (m, o) => CreaOfertaCapitulo(p_empgrupo_cod, p_emp_cod, m, o));

		return v_parcheador.Parchea(p_oferta, p_operaciones);
	}


	/// <summary>
	/// Esta operación es una ADICIÓN de una NUEVA LÍNEA de las diferentes que hayan en una oferta.
	/// 
	/// En el primer caso, el parche de las operaciones simplemente ADICIONA una NUEVA LÍNEA genérica (VACÍA), dentro del array de líneas de su CAPITULO.
	/// 
	/// Esto provoca un NUEVO parche posterior que MUTA los diferentes parámetros de la línea recién creada(se espera UN PARCHE PARA CADA MUTACIÓN, es decir: "para ARTÍCULO, para ALMACÉN, para CANTIDAD, para DESCRIP, etc.."),
	/// pero ALGUNOS deberán ser tratados de manera IRREPARABLE, ya que deben llamar a SERVICIOS del repositorio para comprobaciones previas...
	/// 
	/// En una situación de vista (ARTÍCULO es un "Combobox"), si ARTÍCULO "no cambia de valor", el parche se está haciendo REPLACE de una propiedad con el MISMO VALOR ANTERIOR,
	/// en ese caso, lo que hacemos es SOLO AÑADIR el ARTICULO...
	/// </summary>
	private IEnumerable<JsonPatchOperacion> ModificaOfertaCreacionLineaNueva(
		string p_empgrupo_cod,
		string p_emp_cod,
		IOfertasVentaValida.ValidacionOferta p_modelo,
		JsonPatchOperacion p_operacion
	)
	{
		// AQUI NO contamos con la posibilidad de inferir tipos y demás (ya que en este método es el parámetro "p_operacion.Value" el que hay que CASTEAR..)
		// EL PROBLEMA es que si deserializamos directamente podría fallar, ya que en este objeto "p_operacion.Value" no existen TODAS las propiedades existentes en el Modelo al que pretendemos acceder
		var v_linea = VuelcaObjetoDinamicoANuevoObjeto<IOfertasVentaValida.ValidacionOferta.ValidacionOfertaCapitulo.ValidacionOfertaCapituloLinea>(p_operacion.Value);

		// ANALIZAMOS LA LINEA QUE NOS LLEGA EN BUSCA DE CIERTAS CARACTERISTICAS-PROPIEDADES
		var v_operacionesAplicadas = Enumerable.Empty<JsonPatchOperacion>();

		var v_cantidad = v_linea.C_uni1;
		var v_gaArt = v_linea.Gaart_cod;
		// Only a line that comes with an article or a non-zero quantity triggers further checks.
		// An empty line produces no extra operations.
		if (!string.IsNullOrEmpty(v_gaArt) || v_cantidad != 0)
		{
			// For a path like "/capitulos/1/lineas/-", going up two segments leaves
			// "/capitulos/1", and its last key gives chapter index 1. The path must keep this
			// shape, or the cast or the index lookup below fails.
			var v_rutaCapitulo = new RutaJson(p_operacion.Path).Relativa(2); // Quitamos las operaciones "/capitulos/{n_capitulo}/lineas/-"...
			var v_desviacionSubRutaRelativaACapitulo = (int)v_rutaCapitulo.EvaluaClave(); // Nos preceden cosas como "/capitulos/1/", pero queremos el "1" exclusivamente

			// A chapter with null Lineas is treated as empty, so the first line of a new chapter
			// still gets added.
			var v_lineasOriginales = p_modelo.Capitulos[v_desviacionSubRutaRelativaACapitulo].Lineas ?? [];

			// The lines array is copied and the chapter rebuilt, then stored back into
			// p_modelo.Capitulos. Later handlers then see the new line through that same array.
			var v_lineasActualizadas = (v_lineasOriginales.ToList());
			v_lineasActualizadas.Add(v_linea);

			var v_capituloActualizado = new IOfertasVentaValida.ValidacionOferta.ValidacionOfertaCapitulo(p_modelo.Capitulos[v_desviacionSubRutaRelativaACapitulo].Capitulo, p_modelo.Capitulos[v_desviacionSubRutaRelativaACapitulo].Descrip, [.. v_lineasActualizadas]);
			p_modelo.Capitulos[v_desviacionSubRutaRelativaACapitulo] = v_capituloActualizado;


			// A copy of the quote header that shares the updated Capitulos array. The article and
			// quantity handlers receive it as if the line had been patched field by field.
			var v_pseudoPedidoParaOperacionesRecurrentes = new IOfertasVentaValida.ValidacionOferta(
				p_modelo.Ggofetip_cod,
				p_modelo.N_ofe,
				p_modelo.N_revision,
				p_modelo.Ggclipr_cod,
				p_modelo.F_ofe,
				p_modelo.Ggestado_cod,
				p_modelo.Su_ref_ofe,
				p_modelo.Comentario,
				p_modelo.Capitulos
			);

			if (!string.IsNullOrEmpty(v_gaArt))
			{
				// The replace is built on the operation's own path plus "/gaart_cod". It is
				// handled exactly like a separate article patch from the client.
				var v_operacionArticuloVirtual = JsonPatchOperacion.Replace($"{p_operacion.Path}/gaart_cod", v_gaArt);

				// NOTA: Operaciones RECURRENTES a NUEVAS LIENEAS entran en una de estas:
				// Si las entra, es porque son parches que nos provocan ejecutar ciertos COMPORTAMIENTOS en nuestra estructura..
				// Si NO las entra, es porque son PARCHES QUE NO NOS PROVOCAN COMPORTAMIENTOS, y simplemente alteran nuestros valores del MODELO y NO NOS IMPORTAN NADA MAS

				// ESTE comportamiento nos permite, en CASO DE QUE NEXISTE EL ARTICULO:
				// * HACERLE un REPLACE PATCH al material
				// * HACERLE un REPLACE a descrip, a p_serie, a gaalmnom_cod
				// * HACERLE un REPLACE al c_uni1
				// * HACERLE un REPLACE al precio

				v_operacionesAplicadas = v_operacionesAplicadas.Concat(ModificaOfertaArticulo(p_empgrupo_cod, p_emp_cod, v_pseudoPedidoParaOperacionesRecurrentes, v_operacionArticuloVirtual));
			}

			// Quantity is handled after the article, so its operations come after the article's in
			// the result. A quantity of 0 is skipped.
			if (v_cantidad != 0)
			{
				var v_operacionCantidadVirtual = JsonPatchOperacion.Replace($"{p_operacion.Path}/c_uni1", v_cantidad);
				v_operacionesAplicadas = v_operacionesAplicadas.Concat(ModificaOfertaCantidad(p_empgrupo_cod, p_emp_cod, v_pseudoPedidoParaOperacionesRecurrentes, v_operacionCantidadVirtual));
			}
		}

		return v_operacionesAplicadas;
	}

	private static T VuelcaObjetoDinamicoANuevoObjeto<T>(object p_dinamico)
	{
		var v_tipoModelo = typeof(T);
		var v_propiedades = v_tipoModelo.GetProperties();

		var v_despiece = (object)null!;
		// T needs a public parameterless constructor, or Activator throws.
		v_despiece = Activator.CreateInstance(v_tipoModelo);

		// p_operacion.Value must be a dictionary of string to object at runtime, otherwise the
		// cast throws. Keys are matched to properties ignoring case, and keys with no matching
		// property are ignored. Properties the value leaves out keep the defaults of a fresh
		// instance.
		foreach (var (v_clave, v_valor) in (IDictionary<string, object>)(dynamic)p_dinamico)
		{
			var v_propiedad = v_tipoModelo.GetProperty(v_clave, BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance);

			if (v_propiedad != null)
			{
				// A boxed int cannot be assigned to a decimal property by SetValue, so a whole
				// number like 5 becomes 5m first. Any other mismatch between value and property
				// type still throws.
				object v_valorFinal = (v_valor is int && v_propiedad.PropertyType == typeof(decimal)) ? Convert.ToDecimal(v_valor) : v_valor;

				v_propiedad.SetValue(v_despiece, v_valorFinal);
			}
		}

		return (T)v_despiece!;
	}


	/// <summary>
	/// Esta operación es una ADICIÓN de una NUEVA LÍNEA de las diferentes que hayan en una oferta.
	/// 
	/// En el primer caso, el parche de las operaciones simplemente ADICIONA una NUEVA LÍNEA genérica (VACÍA), dentro del array de líneas de su CAPITULO.
	/// 
	/// Esto provoca un NUEVO parche posterior que MUTA los diferentes parámetros de la línea recién creada(se espera UN PARCHE PARA CADA MUTACIÓN, es decir: "para ARTÍCULO, para ALMACÉN, para CANTIDAD, para DESCRIP, etc.."),
	/// pero ALGUNOS deberán ser tratados de manera IRREPARABLE, ya que deben llamar a SERVICIOS del repositorio para comprobaciones previas...
	/// 
	/// En una situación de vista (ARTÍCULO es un "Combobox"), si ARTÍCULO "no cambia de valor", el parche se está haciendo REPLACE de una propiedad con el MISMO VALOR ANTERIOR,
	/// en ese caso, lo que hacemos es SOLO AÑADIR el ARTICULO...
	/// </summary>
	private IEnumerable<JsonPatchOperacion> CreaOfertaCreacionLineaNueva(
		string p_empgrupo_cod,
		string p_emp_cod,
		IOfertasVentaValida.ValidacionOferta p_modelo,
		JsonPatchOperacion p_operacion
	)
	{
		// AQUI NO contamos con la posibilidad de inferir tipos y demás (ya que en este método es el parámetro "p_operacion.Value" el que hay que CASTEAR..)
		// EL PROBLEMA es que si deserializamos directamente podría fallar, ya que en este objeto "p_operacion.Value" no existen TODAS las propiedades existentes en el Modelo al que pretendemos acceder
		var v_linea = VuelcaObjetoDinamicoANuevoObjeto<IOfertasVentaValida.ValidacionOferta.ValidacionOfertaCapitulo.ValidacionOfertaCapituloLinea>(p_operacion.Value);

		// ANALIZAMOS LA LINEA QUE NOS LLEGA EN BUSCA DE CIERTAS CARACTERISTICAS-PROPIEDADES
		var v_operacionesAplicadas = Enumerable.Empty<JsonPatchOperacion>();

		var v_cantidad = v_linea.C_uni1;
		var v_gaArt = v_linea.Gaart_cod;
		if (!string.IsNullOrEmpty(v_gaArt) || v_cantidad != 0)
		{
			// Same path rule as the modify variant: "/capitulos/2/lineas/-" gives chapter index 2.
			var v_rutaCapitulo = new RutaJson(p_operacion.Path).Relativa(2); // Quitamos las operaciones "/capitulos/{n_capitulo}/lineas/-"...
			var v_desviacionSubRutaRelativaACapitulo = (int)v_rutaCapitulo.EvaluaClave(); // Nos preceden cosas como "/capitulos/1/", pero queremos el "1" exclusivamente

			// A null Lineas counts as empty, so the first line of a new chapter is accepted.
			var v_lineasOriginales = p_modelo.Capitulos[v_desviacionSubRutaRelativaACapitulo].Lineas ?? [];

			// The line is appended to a copy, and the rebuilt chapter replaces the old one in the
			// shared Capitulos array.
			var v_lineasActualizadas = (v_lineasOriginales.ToList());
			v_lineasActualizadas.Add(v_linea);

			var v_capituloActualizado = new IOfertasVentaValida.ValidacionOferta.ValidacionOfertaCapitulo(p_modelo.Capitulos[v_desviacionSubRutaRelativaACapitulo].Capitulo, p_modelo.Capitulos[v_desviacionSubRutaRelativaACapitulo].Descrip, [.. v_lineasActualizadas]);
			p_modelo.Capitulos[v_desviacionSubRutaRelativaACapitulo] = v_capituloActualizado;


			// Header copy that shares the updated chapters, passed to the create-side article and
			// quantity handlers.
			var v_pseudoPedidoParaOperacionesRecurrentes = new IOfertasVentaValida.ValidacionOferta(
				p_modelo.Ggofetip_cod,
				p_modelo.N_ofe,
				p_modelo.N_revision,
				p_modelo.Ggclipr_cod,
				p_modelo.F_ofe,
				p_modelo.Ggestado_cod,
				p_modelo.Su_ref_ofe,
				p_modelo.Comentario,
				p_modelo.Capitulos
			);

			if (!string.IsNullOrEmpty(v_gaArt))
			{
				// Sent on as a replace of gaart_cod under the new line's path, so it takes the
				// same route as an article patch.
				var v_operacionArticuloVirtual = JsonPatchOperacion.Replace($"{p_operacion.Path}/gaart_cod", v_gaArt);

				// NOTA: Operaciones RECURRENTES a NUEVAS LIENEAS entran en una de estas:
				// Si las entra, es porque son parches que nos provocan ejecutar ciertos COMPORTAMIENTOS en nuestra estructura..
				// Si NO las entra, es porque son PARCHES QUE NO NOS PROVOCAN COMPORTAMIENTOS, y simplemente alteran nuestros valores del MODELO y NO NOS IMPORTAN NADA MAS

				// ESTE comportamiento nos permite, en CASO DE QUE NEXISTE EL ARTICULO:
				// * HACERLE un REPLACE PATCH al material
				// * HACERLE un REPLACE a descrip, a p_serie, a gaalmnom_cod
				// * HACERLE un REPLACE al c_uni1
				// * HACERLE un REPLACE al precio

				v_operacionesAplicadas = v_operacionesAplicadas.Concat(CreaOfertaArticulo(p_empgrupo_cod, p_emp_cod, v_pseudoPedidoParaOperacionesRecurrentes, v_operacionArticuloVirtual));
			}

			// Runs after the article step, so quantity operations follow the article ones. A zero
			// quantity adds nothing.
			if (v_cantidad != 0)
			{
				var v_operacionCantidadVirtual = JsonPatchOperacion.Replace($"{p_operacion.Path}/c_uni1", v_cantidad);
				v_operacionesAplicadas = v_operacionesAplicadas.Concat(CreaOfertaCantidad(p_empgrupo_cod, p_emp_cod, v_pseudoPedidoParaOperacionesRecurrentes, v_operacionCantidadVirtual));
			}
		}

		return v_operacionesAplicadas;
	}

	private IEnumerable<JsonPatchOperacion> CreaOfertaTipoDeOferta(
		string p_empgrupo_cod,
		string p_emp_cod,
		IOfertasVentaValida.ValidacionOferta p_modelo,
		JsonPatchOperacion p_operacion
	)
	{
		// This method is an iterator, so the cast and the repository lookup only run when the
		// result is enumerated, not when the method is called.
		var v_ofertaPeticion = (string)p_operacion.Value!;

		var v_datosTipoDocum = unidadDeTrabajo.Ejecuta(() => repositorioDeOfertasVenta.DameDatosTipoDocum(p_empgrupo_cod, p_emp_cod, "OFE", v_ofertaPeticion));

		// An unknown quote type fails the whole request, using the repository's text as the
		// message.
		if (!v_datosTipoDocum.Ok)
		{
			throw new ParametrosIncorrectosException(v_datosTipoDocum.Descrip);
		}

		// The derived description is returned as an extra operation, because ggofetip_des itself
		// is read-only in the patcher.
		yield return JsonPatchOperacion.Replace("/ggofetip_des", v_datosTipoDocum.Descrip);
	}

	private static IEnumerable<JsonPatchOperacion> ModificaOfertaTipoDeOferta(
		string p_empgrupo_cod,
		string p_emp_cod,
		IOfertasVentaValida.ValidacionOferta p_modelo,
		JsonPatchOperacion p_operacion
	)
	{
		// When modifying, the quote type cannot change. A value different from the stored one is
		// rejected, and an equal one adds nothing.
		var v_ggOfeTipCod = (string)p_operacion.Value;

		if (p_modelo.Ggofetip_cod != v_ggOfeTipCod)
			throw new ParametrosIncorrectosException(Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.OfertasVenta.OfertasVentaValida.TipoOferta);

		yield break;
	}

	private static IEnumerable<JsonPatchOperacion> ModificaOfertaNumeroDeOferta(
		string p_empgrupo_cod,
		string p_emp_cod,
		IOfertasVentaValida.ValidacionOferta p_modelo,
		JsonPatchOperacion p_operacion
	)
	{
		// Value must be a boxed int or the cast throws. The number must match the stored quote;
		// automatic numbering is enforced by the create-side lambda.
		var v_numeroOferta = (int)p_operacion.Value;

		if (p_modelo.N_ofe != v_numeroOferta)
			throw new ParametrosIncorrectosException(Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.OfertasVenta.OfertasVentaValida.NOferta);
		else yield break;
	}

	private IEnumerable<JsonPatchOperacion> CreaOfertaEstado(
		string p_empgrupo_cod,
		string p_emp_cod,
		IOfertasVentaValida.ValidacionOferta p_modelo,
		JsonPatchOperacion p_operacion
	)
	{
		// Deferred like the other iterators: the state lookup only runs when the result is
		// enumerated.
		var v_tipoEstadoPeticion = (string)p_operacion.Value!;

		var v_datosTipoEstado = unidadDeTrabajo.Ejecuta(() => repositorioDeOfertasVenta.DameDatosTipoEstado(
			p_empgrupo_cod,
			p_emp_cod,
			v_tipoEstadoPeticion
		));

		if (!v_datosTipoEstado.Ok)
		{
			throw new ParametrosIncorrectosException(v_datosTipoEstado.Descrip);
		}

		// Sent as an extra operation because ggestado_des rejects direct patches.
		yield return JsonPatchOperacion.Replace("/ggestado_des", v_datosTipoEstado.Descrip);
	}

	private IEnumerable<JsonPatchOperacion> ModificaOfertaEstado(
		string p_empgrupo_cod,
		string p_emp_cod,
		IOfertasVentaValida.ValidacionOferta p_modelo,
		JsonPatchOperacion p_operacion
	)
	{
		var v_tipoEstadoPeticion = (string)p_operacion.Value!;


		var v_datosTipoEstado = unidadDeTrabajo.Ejecuta(() =>
		{
			// The revision check and the state lookup run inside one unit of work. N_ofe and
			// N_revision must be set, or .Value throws before the repository is called.
			var v_esUltimaRevision = repositorioDeOfertasVenta.VerificaUltimaRevision(
				p_empgrupo_cod,
				p_emp_cod,
				p_modelo.Ggofetip_cod,
				p_modelo.N_ofe!.Value,
				p_modelo.N_revision!.Value,
				IRepositorioDeOfertasVenta.Permite.CambioDeEstado
			);

			switch (v_esUltimaRevision)
			{
				// A missing revision is reported as not found, with the quote number and revision
				// in the message.
				case IRepositorioDeOfertasVenta.VerificacionOferta.EsRevisionInexistente:
					throw new NoExisteException(string.Format(Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.OfertasVenta.OfertasVentaValida.RevisionNoExiste, p_modelo.N_ofe, p_modelo.N_revision));
				case IRepositorioDeOfertasVenta.VerificacionOferta.EsRevisionActualYPuede:
					return repositorioDeOfertasVenta.DameDatosTipoEstado(p_empgrupo_cod, p_emp_cod, v_tipoEstadoPeticion);
				// Only the current revision may change state. Other revisions are refused before
				// the state code is looked up.
				case IRepositorioDeOfertasVenta.VerificacionOferta.EsRevisionActualPeroNoPuede:
					throw new NoPermitidoException(string.Format(Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.OfertasVenta.OfertasVentaValida.RevisionNoPermitidoEst, p_modelo.N_ofe, p_modelo.N_revision));
				default:
					// Any other verification result is unexpected here and stops the operation.
					throw new NotSupportedException();
			}
		});

		// Reached only on the allowed path; an unknown state code is rejected here.
		if (!v_datosTipoEstado.Ok)
		{
			throw new ParametrosIncorrectosException(v_datosTipoEstado.Descrip);
		}

		yield return JsonPatchOperacion.Replace("/ggestado_des", v_datosTipoEstado.Descrip);
	}
}
