/*
 * Looks up the selectable values for one sales-order filter field for a company group and company,
 * with an optional condition and page, and returns code/description/parent triples. The switch
 * runs inside the unit of work's Ejecuta delegate, and each branch chooses a repository, an
 * ordering and a count. Cliente, Rsocial and Agente are open only to users whose Perfil is "A";
 * other profiles get NoPermitidoException. Fields outside the switch raise
 * ParametrosIncorrectosException.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoDameLista;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;
using Dalrazo.Utilidades;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Filtros;

[CasoDeUso(typeof(IValoresFiltroPedidoDameLista), ServiceLifetime.Scoped)]
public class ValoresFiltroPedidoDameLista : IValoresFiltroPedidoDameLista
{
	private const int Elementos = 5;
	private const int ElementosBusquedaRapida = 40;

	private readonly IUnidadDeTrabajo unidadDeTrabajo;
	private readonly IRepositorioDeFiltrosPedidoVenta repositorio;
	private readonly IRepositorioDeClientes repositorioDeClientes;
	private readonly IRepositorioDeRsociales repositorioDeRsociales;
	private readonly IRepositorioDePedidosVenta repositorioDePedidos;
	private readonly IRepositorioDeAgentes repositorioDeAgentes;
	private readonly IRepositorioDeMonedas repositorioDeMonedas;
	/// <summary>
	/// Request user. Its Perfil gates three branches, and its Usrnom_cod (plus Perfil and Xxx_cod
	/// for clients) is passed into the queries.
	/// </summary>
	private readonly UsuarioDePeticion usuario;

	public ValoresFiltroPedidoDameLista(
		IUnidadDeTrabajo p_unidadDeTrabajo,
		IRepositorioDeFiltrosPedidoVenta repositorio,
		IRepositorioDeClientes repositorioDeClientes,
		IRepositorioDeRsociales repositorioDeRsociales,
		IRepositorioDePedidosVenta repositorioDePedidos,
		IRepositorioDeAgentes repositorioDeAgentes,
		IRepositorioDeMonedas repositorioDeMonedas,
		UsuarioDePeticion usuario)
	{
		unidadDeTrabajo = p_unidadDeTrabajo;
		this.repositorio = repositorio;
		this.repositorioDeClientes = repositorioDeClientes;
		this.repositorioDeRsociales = repositorioDeRsociales;
		this.repositorioDePedidos = repositorioDePedidos;
		this.repositorioDeAgentes = repositorioDeAgentes;
		this.repositorioDeMonedas = repositorioDeMonedas;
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
				// Generic query keyed by the enum's ValorEnum() text; this is the only branch that
				// keeps the parent code.
				case Campo.GgProPr:
				case Campo.Delegacion:
				case Campo.DelegacionDownload:

					{
						return repositorio.DameValores(p_empgrupo_cod, p_emp_cod, p_campo.ValorEnum(), p_filtros, p_pagina, Elementos)
						.Select(p => new Valor(p.Cod, p.Descrip, p.Padre)).ToArray();
					}
				case Campo.Cliente:
					{
						// The profile check runs before any query, so a user whose profile is not
						// "A" never reaches the client repository.
						if (usuario.Perfil != "A")
							throw new NoPermitidoException();

						// The client query receives the user's identity fields as well as the
						// filter. Its result is read through .Elementos before mapping, and the
						// numeric Ggclipr_cod becomes the string code.
						return repositorioDeClientes.DameLista(p_empgrupo_cod, p_emp_cod, usuario.Usrnom_cod, usuario.Perfil, usuario.Xxx_cod, p_filtros, Ordenacion.Crea("ggclipr_nom:asc"), p_pagina, ElementosBusquedaRapida).Elementos
						.Select(p => new Valor(p.Ggclipr_cod.ToString(), p.Ggclipr_nom, null)).ToArray();
					}
				case Campo.Rsocial:
					{
						if (usuario.Perfil != "A")
							throw new NoPermitidoException();

						return repositorioDeRsociales.DameLista(p_empgrupo_cod, p_emp_cod, p_filtros, Ordenacion.Crea("rsocial_nom:asc"), p_pagina, ElementosBusquedaRapida)
						.Select(p => new Valor(p.Rsocial_cod, p.Rsocial_nom, null)).ToArray();
					}
				case Campo.Estado:
					{
						return repositorio.DameEstados(p_empgrupo_cod, p_emp_cod, p_filtros, Ordenacion.Crea("descrip:asc"), p_pagina, Elementos)
						.Select(p => new Valor(p.Cod, p.Descrip, null)).ToArray();
					}
				case Campo.TipoPedido:
					{
						return repositorio.DameTipos(p_empgrupo_cod, p_emp_cod, p_filtros, Ordenacion.Crea("descrip:asc"), p_pagina, ElementosBusquedaRapida)
						.Select(p => new Valor(p.Cod, p.Descrip, null)).ToArray();
					}
				case Campo.Pedido:
					{
						// Same shape as the purchase-order lookup, but here the result is
						// unwrapped through .Elementos. Type "A" with number 12 yields code "12"
						// and description "A/12".
						return repositorioDePedidos.DameListaPedidos(p_empgrupo_cod, p_emp_cod, p_filtros, Ordenacion.Crea("ggpedtip_cod:asc,n_pedido:asc"), p_pagina, ElementosBusquedaRapida).Elementos
							.Select(p => new Valor(p.N_pedido.ToString(), $"{p.Ggpedtip_cod}/{p.N_pedido}", null)).ToArray();
					}
				case Campo.Agente:
					{
						if (usuario.Perfil != "A")
							throw new NoPermitidoException();

						// Unlike the other branches, this query gets no company code, only the
						// group and the user's Usrnom_cod. It passes the smaller Elementos count
						// rather than ElementosBusquedaRapida.
						return repositorioDeAgentes.DameListaAgente(p_empgrupo_cod, usuario.Usrnom_cod, p_filtros, Ordenacion.Crea("nombre:asc"), p_pagina, Elementos)
						.Select(p => new Valor(p.Cod.ToString(), p.Nombre, null)).ToArray();
					}
				// Unhandled Campo values throw ParametrosIncorrectosException instead of yielding
				// an empty list.
				default:
					throw new ParametrosIncorrectosException();
			}
		});
	}
}
