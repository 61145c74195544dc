/*
 * Looks up the selectable values for one purchase-order filter field for a company group and
 * company, with an optional condition and page. It returns them as code/description/parent
 * triples. The whole switch runs inside the unit of work's Ejecuta delegate, so every repository
 * query happens within it. Each field picks a repository, an ordering and a count constant, and
 * unsupported fields raise ParametrosIncorrectosException.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoCompraDameLista;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;
using Dalrazo.Utilidades;
using Microsoft.Extensions.DependencyInjection;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Filtros;

[CasoDeUso(typeof(IValoresFiltroPedidoCompraDameLista), ServiceLifetime.Scoped)]
public class ValoresFiltroPedidoCompraDameLista : IValoresFiltroPedidoCompraDameLista
{
	/// <summary>
	/// Count passed for the three hierarchical fields and Estado; the TipoPedido and Pedido
	/// branches pass ElementosBusquedaRapida instead.
	/// </summary>
	private const int Elementos = 5;
	private const int ElementosBusquedaRapida = 40;

	private readonly IUnidadDeTrabajo unidadDeTrabajo;
	private readonly IRepositorioDeFiltrosPedidoCompra repositorio;
	private readonly IRepositorioDePedidosCompra repositorioDePedidos;
	private readonly UsuarioDePeticion usuario;

	public ValoresFiltroPedidoCompraDameLista(
		IUnidadDeTrabajo p_unidadDeTrabajo,
		IRepositorioDeFiltrosPedidoCompra repositorio,
		IRepositorioDePedidosCompra repositorioDePedidos,
		UsuarioDePeticion usuario)
	{
		unidadDeTrabajo = p_unidadDeTrabajo;
		this.repositorio = repositorio;
		this.repositorioDePedidos = repositorioDePedidos;
		this.usuario = usuario;
	}

	public Valor[] Ejecuta(
		string p_empgrupo_cod,
		string p_emp_cod,
		Campo p_campo,
		Condicion? p_filtros,
		int? p_pagina)
	{
		return unidadDeTrabajo.Ejecuta(() =>
		{
			switch (p_campo)
			{
				// These three fields share one generic query keyed by the enum's ValorEnum() text,
				// and unlike the other branches they keep each row's parent code in the Valor.
				case Campo.GgProPr:
				case Campo.GgProPrDownload:
				case Campo.Division:

					{
						return repositorio.DameValoresFiltros(p_empgrupo_cod, p_emp_cod, p_campo.ValorEnum(), p_filtros, p_pagina, Elementos)
						.Select(p => new Valor(p.Cod, p.Descrip, p.Padre)).ToArray();
					}
				case Campo.Estado:
					{
						return repositorio.DameEstados(p_empgrupo_cod, p_emp_cod, p_filtros, Ordenacion.Crea("descrip:asc"), p_pagina, Elementos)
						.Select(p => new Valor(p.Cod, p.Descrip, null)).ToArray();
					}
				case Campo.TipoPedido:
					{
						return repositorio.DameTiposPedido(p_empgrupo_cod, p_emp_cod, p_filtros, Ordenacion.Crea("descrip:asc"), p_pagina, ElementosBusquedaRapida)
						.Select(p => new Valor(p.Cod, p.Descrip, null)).ToArray();
					}
				case Campo.Pedido:
					{
						// Sorted by type, then by number. For type "A" and number 12 the Valor
						// gets code "12" and description "A/12", so the type shows up only in the
						// description.
						return repositorioDePedidos.DameListaPedidos(p_empgrupo_cod, p_emp_cod, p_filtros, Ordenacion.Crea("ggpedtip_cod:asc,n_pedido:asc"), p_pagina, ElementosBusquedaRapida)
							.Select(p => new Valor(p.N_pedido.ToString(), $"{p.Ggpedtip_cod}/{p.N_pedido}", null)).ToArray();
					}
				// Any Campo value not handled above is rejected with
				// ParametrosIncorrectosException rather than returning an empty array.
				default:
					throw new ParametrosIncorrectosException();
			}
		});
	}
}
