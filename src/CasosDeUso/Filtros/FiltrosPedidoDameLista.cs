/*
 * Builds the order filters offered to the requesting user, in two groups, and fills the list-type
 * filters with values read through the repositories. Ejecuta runs every read inside one call to
 * the unit of work and assembles the groups in a fixed order. Client, business-name and agent
 * filters appear only when the user's profile is "A". Quick-search filters ask for one row more
 * than they show, so the returned count picks the display format and the extra row is then cut.
 * Classification filters come from a single repository read, grouped by classification type into
 * one filter each.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;
using Dalrazo.Bd.Servicios;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosPedidoDameLista;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosPedidoDameLista.AgrupacionFiltro;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro;
using static Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Filtros.FiltrosPedidoDameLista;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Filtros
{
	/// <summary>
	/// The attribute ties this class to IFiltrosPedidoDameLista with a scoped lifetime, so the
	/// request user and unit of work it receives belong to the current scope.
	/// </summary>
	[CasoDeUso(typeof(IFiltrosPedidoDameLista), ServiceLifetime.Scoped)]
	public class FiltrosPedidoDameLista : IFiltrosPedidoDameLista
	{
		readonly IRepositorioDeFiltrosPedidoVenta repositorio;
		readonly IRepositorioDeClientes repositorioDeClientes;
		readonly IRepositorioDeRsociales repositorioDeRsociales;
		readonly IRepositorioDeAgentes repositorioDeAgentes;
		readonly IRepositorioDePedidosVenta repositorioDePedidos;
		readonly IUnidadDeTrabajo unidadDeTrabajo;
		/// <summary>
		/// Supplies the profile that decides which filters are included, plus the user name and
		/// Xxx_cod that scope the client and agent reads.
		/// </summary>
		readonly UsuarioDePeticion usuario;

		/// <summary>
		/// Acts as both the display cap and the format threshold for states, agents and
		/// classifications.
		/// </summary>
		const int Elementos = 5;
		/// <summary>
		/// Acts as the display cap for clients, business names, types and order numbers; it is also
		/// the width passed to several OtrosCamposLista entries.
		/// </summary>
		const int ElementosBusquedaRapida = 40;

		public FiltrosPedidoDameLista(
		IUnidadDeTrabajo p_unidadDeTrabajo,
		IRepositorioDeFiltrosPedidoVenta p_repositorio,
		IRepositorioDeClientes p_repositorioDeClientes,
		IRepositorioDeRsociales p_repositorioDeRsociales,
		IRepositorioDeAgentes p_repositorioDeAgentes,
		IRepositorioDePedidosVenta p_repositorioDePedidos,
		UsuarioDePeticion usuario
		)
		{
			this.unidadDeTrabajo = p_unidadDeTrabajo;
			this.repositorio = p_repositorio;
			this.repositorioDeClientes = p_repositorioDeClientes;
			this.repositorioDeRsociales = p_repositorioDeRsociales;
			this.repositorioDeAgentes = p_repositorioDeAgentes;
			this.repositorioDePedidos = p_repositorioDePedidos;
			this.usuario = usuario;
		}

		/// <summary>
		/// All repository reads happen inside the lambda given to unidadDeTrabajo.Ejecuta, so every
		/// filter of one call is built within that unit of work. The first group holds clients and
		/// business names (profile "A" only), then types and order numbers. The second group holds
		/// dates, situation and states, then agents (profile "A" only), then every classification
		/// filter, in that order.
		/// </summary>
		public AgrupacionFiltro[] Ejecuta(string p_empgrupo_cod, string p_emp_cod)
		{
			return unidadDeTrabajo.Ejecuta<AgrupacionFiltro[]>(() =>
				[
					new AgrupacionFiltro (AgrupacionPrimera, [
						..(usuario.Perfil == "A"
							? new Filtro[]
							{
								FiltroDeClientes (p_empgrupo_cod, p_emp_cod),
								FiltroDeRazonesSociales (p_empgrupo_cod, p_emp_cod),
							}
							: []
						),
						FiltroDeTipos(p_empgrupo_cod, p_emp_cod),
						FiltroDeNumeros(p_empgrupo_cod, p_emp_cod),
					]),
					new AgrupacionFiltro (
						null,
						[
							FiltroDeFechas(),
							FiltroDeSituacion(),
							FiltroDeEstados(p_empgrupo_cod, p_emp_cod),
							..(usuario.Perfil == "A" ? new Filtro[] { FiltroDeAgentes(p_empgrupo_cod) } : []),
							..FiltroClasificaciones(p_empgrupo_cod, p_emp_cod)
						])
				]
			);
		}

		/// <summary>
		/// With 40 as the limit, 41 rows fetched gives ListaConBotonMostrarTipoIncremental40, while
		/// 40 or fewer gives ListaConBotonMostrarTipoIncremental20. An empty list also gets the 20
		/// format.
		/// </summary>
		static FiltrosPedidoFormato DeterminaFormatoListaBusquedaRapida(int p_elementosDisponibles, int p_elementosAMostrar) =>
			p_elementosDisponibles <= p_elementosAMostrar
				? FiltrosPedidoFormato.ListaConBotonMostrarTipoIncremental20
				: FiltrosPedidoFormato.ListaConBotonMostrarTipoIncremental40;

		Filtro FiltroDeClientes(string p_empgrupo_cod, string p_emp_cod)
		{
			// Reads page 1 with 41 rows sorted by name and scoped by the user's name, profile and
			// Xxx_cod. The numeric code becomes the value's text key. Only 40 rows are passed on;
			// the 41st only decides the format.
			Valor[] v_valoresNuevos = repositorioDeClientes.DameLista(p_empgrupo_cod, p_emp_cod, usuario.Usrnom_cod, usuario.Perfil, usuario.Xxx_cod, Condicion.Crea(null), Ordenacion.Crea("ggclipr_nom:asc"), 1, ElementosBusquedaRapida + 1).Elementos.Select(p => new Valor(p.Ggclipr_cod.ToString(), p.Ggclipr_nom)).ToArray();
			FiltrosPedidoFormato v_formato = DeterminaFormatoListaBusquedaRapida(v_valoresNuevos.Length, ElementosBusquedaRapida);
			return new Filtro(
				v_campo: "ggclipr_cod",
				v_otrosCampos:
				[
					new OtrosCamposLista("ggclipr_nom", ClienteNombre, OtrosCamposLista.FiltrosPedidoTipoOtros.Texto, ElementosBusquedaRapida, 0)
				],
				v_descripcion: Cliente,
				v_tipo: FiltrosPedidoTipo.Numerico,
				v_n_digitos: 8,
				v_n_decim: 0,
				v_ind_filtro: null,
				v_formato: v_formato,
				v_unidadLista: null,
				v_valores: v_valoresNuevos.Take(ElementosBusquedaRapida).ToArray()
				);
		}

		/// <summary>
		/// Follows the same pattern as clients, but reads by group and company only, with no user
		/// scoping. Codes are already strings, and the field is alphanumeric with 20 digits.
		/// </summary>
		Filtro FiltroDeRazonesSociales(string p_empgrupo_cod, string p_emp_cod)
		{
			// Devemos devolver un item para poder diferenciar el campo vacio con seleccionado.
			// Por eso pedimos 41 elementos.
			Valor[] v_valoresNuevos = repositorioDeRsociales.DameLista(p_empgrupo_cod, p_emp_cod, Condicion.Crea(null), Ordenacion.Crea("rsocial_nom:asc"), 1, ElementosBusquedaRapida + 1).Select(p => new Valor(p.Rsocial_cod, p.Rsocial_nom)).ToArray();
			FiltrosPedidoFormato v_formato = DeterminaFormatoListaBusquedaRapida(v_valoresNuevos.Length, ElementosBusquedaRapida);
			return new Filtro(
				v_campo: "rsocial_cod",
				v_otrosCampos:
				[
					new OtrosCamposLista("rsocial_nom", RSocialNombre, OtrosCamposLista.FiltrosPedidoTipoOtros.Texto, ElementosBusquedaRapida, 0)
				],
				v_descripcion: RSocial,
				v_tipo: FiltrosPedidoTipo.Alfanumerico,
				v_n_digitos: 20,
				v_n_decim: null,
				v_ind_filtro: null,
				v_formato: v_formato,
				v_unidadLista: null,
				v_valores: v_valoresNuevos.Take(ElementosBusquedaRapida).ToArray()
				);
		}

		/// <summary>
		/// Reads order types sorted by description. After the first field name, the arguments are
		/// positional, in the same order used by name elsewhere: description, type, digits,
		/// decimals, indicator filter, format, list unit, values.
		/// </summary>
		Filtro FiltroDeTipos(string p_empgrupo_cod, string p_emp_cod)
		{
			// Devemos devolver un item para poder diferenciar el campo vacio con seleccionado.
			// Por eso pedimos 41 elementos.
			Valor[] v_valoresNuevos = repositorio.DameTipos(p_empgrupo_cod, p_emp_cod, Condicion.Crea(null), Ordenacion.Crea("descrip:asc"), 1, ElementosBusquedaRapida + 1).Select(p => new Valor(p.Cod, p.Descrip)).ToArray();
			FiltrosPedidoFormato v_formato = DeterminaFormatoListaBusquedaRapida(v_valoresNuevos.Length, ElementosBusquedaRapida);
			return new Filtro(
				"ggpedtip_cod",
				v_otrosCampos:
				[
					new OtrosCamposLista("descrip", TipoDescrip, OtrosCamposLista.FiltrosPedidoTipoOtros.Texto, ElementosBusquedaRapida, 0)
				],
				Tipo,
				FiltrosPedidoTipo.Alfanumerico,
				8,
				null,
				null,
				v_formato,
				null,
				v_valoresNuevos.Take(ElementosBusquedaRapida).ToArray()
			);
		}

		Filtro FiltroDeNumeros(string p_empgrupo_cod, string p_emp_cod)
		{
			// Orders are sorted by type, then by number. Each value keeps only the number as its
			// key and shows type and number joined, so type "PV" with number 125 shows as
			// "PV/125". The indicator field ggpedtip_cod is set alongside.
			Valor[] v_valoresNuevos = repositorioDePedidos.DameListaPedidos(p_empgrupo_cod, p_emp_cod, Condicion.Crea(null), Ordenacion.Crea("ggpedtip_cod:asc,n_pedido:asc"), 1, ElementosBusquedaRapida + 1).Elementos.Select(p => new Valor(p.N_pedido.ToString(), $"{p.Ggpedtip_cod}/{p.N_pedido}")).ToArray();
			FiltrosPedidoFormato v_formato = DeterminaFormatoListaBusquedaRapida(v_valoresNuevos.Length, ElementosBusquedaRapida);
			return new Filtro(
				v_campo: "n_pedido",
				v_otrosCampos:
				[
					new OtrosCamposLista(null, Pedido, OtrosCamposLista.FiltrosPedidoTipoOtros.Texto, 29, 0),
				],
				v_descripcion: Numero,
				v_tipo: FiltrosPedidoTipo.Numerico,
				v_n_digitos: 8,
				v_n_decim: 0,
				v_ind_filtro: "ggpedtip_cod",
				v_formato: v_formato,
				v_unidadLista: null,
				v_valores: v_valoresNuevos.Take(ElementosBusquedaRapida).ToArray()
				);
		}

		/// <summary>
		/// Needs no data: it is a date-range filter on f_ped with no values and no list format,
		/// which is why it can be static.
		/// </summary>
		static Filtro FiltroDeFechas() =>
			new(
				v_campo: "f_ped",
				v_otrosCampos: null,
				v_descripcion: Fecha,
				v_tipo: FiltrosPedidoTipo.BusquedaDoblePorFecha,
				v_n_digitos: null,
				v_n_decim: null,
				v_ind_filtro: null,
				v_formato: FiltrosPedidoFormato.Ninguno,
				v_unidadLista: null,
				v_valores: null
			);

		/// <summary>
		/// Builds a fixed two-value combo on hist_sn, holding S and N, without any repository read.
		/// </summary>
		Filtro FiltroDeSituacion()
		{
			return new(
				"hist_sn",
				v_otrosCampos:
				[
					new OtrosCamposLista(null, SituacionDescrip, OtrosCamposLista.FiltrosPedidoTipoOtros.Texto, 20, 0)
				],
				Situacion,
				FiltrosPedidoTipo.Alfanumerico,
				1,
				null,
				null,
				FiltrosPedidoFormato.Combo,
				null,
				[
					new("S", SituacionHistorica),
					new("N", SituacionViva)
				]
			);
		}

		Filtro FiltroDeEstados(string p_empgrupo_cod, string p_emp_cod)
		{
			// Devemos devolver un item para poder diferenciar el campo vacio con seleccionado.
			// Por eso pedimos 6 elementos, ya que el maximo que puede haber son 5.
			Valor[] v_valoresNuevos = repositorio.DameEstados(p_empgrupo_cod, p_emp_cod, Condicion.Crea(null), Ordenacion.Crea("descrip:asc"), 1, Elementos + 1).Select(p => new Valor(p.Cod, p.Descrip)).ToArray();
			// The threshold here is Elementos, not the quick-search limit. Six states returned
			// give the Incremental40 format, and five or fewer give Incremental20; at most five
			// are sent.
			FiltrosPedidoFormato v_formato = v_valoresNuevos.Length <= Elementos ? FiltrosPedidoFormato.ListaConBotonMostrarTipoIncremental20 : FiltrosPedidoFormato.ListaConBotonMostrarTipoIncremental40;
			return new Filtro(
				"ggestado_cod",
				v_otrosCampos:
				[
					new OtrosCamposLista("descrip", EstadoDescrip, OtrosCamposLista.FiltrosPedidoTipoOtros.Texto, ElementosBusquedaRapida, 0)
				],
				Estado,
				FiltrosPedidoTipo.Alfanumerico,
				4,
				null,
				null,
				v_formato,
				null,
				v_valoresNuevos.Take(Elementos).ToArray()
			);
		}

		/// <summary>
		/// Agents are read by group and user name only; the company code takes no part in this
		/// read.
		/// </summary>
		Filtro FiltroDeAgentes(string p_empgrupo_cod)
		{
			// Fetches 6 agents; up to 5 gives a fixed list, 6 gives a list with a "show more"
			// button. Take(Elementos + 1) keeps all six fetched, unlike the other filters, which
			// cut to the display limit.
			Valor[] v_valoresNuevos = repositorioDeAgentes.DameListaAgente(p_empgrupo_cod, usuario.Usrnom_cod, Condicion.Crea(null), Ordenacion.Crea("nombre:asc"), 1, Elementos + 1).Select(p => new Valor(p.Cod.ToString(), p.Nombre)).ToArray();
			var v_formato = v_valoresNuevos.Length <= Elementos ? FiltrosPedidoFormato.ListaDeterminada : FiltrosPedidoFormato.ListaConBotonMostrar;
			return new Filtro(
				"gvagente_cod",
				v_otrosCampos:
				[
					new OtrosCamposLista("nombre", AgenteNombre, OtrosCamposLista.FiltrosPedidoTipoOtros.Texto, ElementosBusquedaRapida, 0)
				],
				Agente,
				FiltrosPedidoTipo.Numerico,
				8,
				0,
				null,
				v_formato,
				null,
				v_valoresNuevos.Take(Elementos + 1).ToArray()
			);
		}

		/// <summary>
		/// Reads all classification rows for the group and company at once and turns them into one
		/// filter per classification type.
		/// </summary>
		Filtro[] FiltroClasificaciones(string p_empgrupo_cod, string p_emp_cod) =>
			MapeaFiltros(repositorio.DameLista(p_empgrupo_cod, p_emp_cod).ToArray());

		/// <summary>
		/// GroupBy keeps the order in which each type first appears, so filters come out in the
		/// repository's row order. The whole array goes to CreaFiltro with each group, so a parent
		/// type can be looked up across all groups. An empty array yields no filters.
		/// </summary>
		static Filtro[] MapeaFiltros(IRepositorioDeFiltrosPedidoVenta.Filtro[] p_filtros) =>
			p_filtros.GroupBy(
				p => p.Ggclatip_cod,
				(p_ggclatip_cod, p_valores) => CreaFiltro(p_filtros, p_valores)
			).ToArray();

		static Filtro CreaFiltro(IRepositorioDeFiltrosPedidoVenta.Filtro[] p_filtros, IEnumerable<IRepositorioDeFiltrosPedidoVenta.Filtro> p_valores)
		{
			var v_tipo = FiltrosPedidoTipo.Numerico;
			FiltrosPedidoTipo v_tipoLista = FiltrosPedidoTipo.Alfanumerico;
			var v_formato = FiltrosPedidoFormato.ListaConBotonMostrar;
			// Field name, description, numeric flag, digits and decimals are all taken from the
			// group's first row.
			var v_primerFiltro = p_valores.First();
			// Finds the field of the row whose type equals this group's parent type. The result is
			// null when no row matches, and this value is sent as the indicator filter.
			var v_unidadClasif = p_filtros.Where(p_filtro => p_filtro.Ggclatip_cod == v_primerFiltro.Ggclatip_pad).Select(p_filtro => p_filtro.Campo).FirstOrDefault();
			// More than five rows gives ListaConBotonMostrar, and five or fewer gives
			// ListaDeterminada. For example, a group of seven rows gets the button format and
			// sends only its first five values.
			var v_masDe5 = p_valores.Count() > Elementos;
			if (p_valores.Any())
			{
				if (v_masDe5)
				{
					v_formato = FiltrosPedidoFormato.ListaConBotonMostrar;
				}
				else
				{
					v_formato = FiltrosPedidoFormato.ListaDeterminada;
				}
			}
			else
			{
				v_formato = FiltrosPedidoFormato.Ninguno;
			}
			// A Num_sn equal to "S" makes the filter numeric; any other value, including null,
			// makes it alphanumeric.
			return new Filtro(
				v_campo: v_primerFiltro.Campo,
				v_otrosCampos:
				[
					new OtrosCamposLista(null, ClasifDescrip, OtrosCamposLista.FiltrosPedidoTipoOtros.Texto, ElementosBusquedaRapida, 0)
				],
				v_descripcion: v_primerFiltro.Descripcion,
				v_tipo: v_primerFiltro.Num_sn == "S" ? v_tipo : v_tipoLista,
				v_n_digitos: v_primerFiltro.N_digitos,
				v_n_decim: v_primerFiltro.N_decim,
				v_ind_filtro: v_unidadClasif,
				v_formato: v_formato,
				v_unidadLista: null,
				v_valores: p_valores.Select(p => new Valor(p.Ggclasif_cod, p.Descrip)).Take(Elementos).ToArray()
				);
		}
	}
}
