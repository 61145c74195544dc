/*
 * Validates a JSON Patch against a sales-order validation model by sending each operation to a
 * handler chosen by its path. On the first call, Valida builds a patcher that pairs Add or Replace
 * operations on given paths with handler methods, and stores it in m_Parcheador. Each call then
 * passes the patch, caller identity, language and URL to ValidaParches, along with that patcher
 * and AbandonarValidacion.
 */
#pragma warning disable
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Productos;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.DbSets;
using Dalrazo.Jsons.Modelos;
using Dalrazo.Validaciones;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Security.Claims;
using System.Threading.Tasks;
using Dalrazo.EntityFrameworkCore.DbSetsSql;
using Dalrazo.Resultados;

using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.PedidosVenta
{
	public partial class PedidosVentaValida : IPedidosVentaValida
	{
		/// <summary>
		/// Partial void hook with no body here; by C# rules, calls to it are removed unless some
		/// part of the class implements it.
		/// </summary>
		partial void Constructor( );

		/// <summary>
		/// Handed to ValidaParches as a callback that receives the company code, the group code and
		/// the validation model.
		/// </summary>
		partial void AbandonarValidacion( int p_emp_cod, string p_empgrupo_cod, IPedidosVentaValida.ValidacionPedido p_datos );

		async Task<IResultado> IPedidosVentaValida.Valida( int p_emp_cod, string p_empgrupo_cod, ClaimsPrincipal p_principal, IdiomaUsuario p_idioma, string url, JsonPatch p_jsonPatch )
		{
			// The patcher is built once per instance, and later calls reuse it.
			if( m_Parcheador == null )
			{
				// Combina starts the rule chain, and Y and Con each add a rule that matches one
				// operation kind on one path and runs a handler with the model and the operation.
				// The paths /ggpedtip_cod, /n_pedido, /f_pedido and /ggestado_cod react to both
				// Replace and Add, while /ggmenvio_cod reacts only to Replace.
				m_Parcheador = new CreadorDeParcheador<IPedidosVentaValida.ValidacionPedido>( )
					.Combina( p => p.Donde( Disparador.Replace( "/ggpedtip_cod" ) ).Lanza( ( p_modelo, p_operacion ) => ModificaPedidoTipoDePedido( p_empgrupo_cod, p_emp_cod, p_modelo, p_operacion ) ) )
					.Y( p => p.Donde( Disparador.Add( "/ggpedtip_cod" ) ).Lanza( ( p_modelo, p_operacion ) => ModificaPedidoTipoDePedido( p_empgrupo_cod, p_emp_cod, p_modelo, p_operacion ) ) )
					.Y( p => p.Donde( Disparador.Replace( "/n_pedido" ) ).Lanza( ( p_modelo, p_operacion ) => m_ModifPedido.ModificaPedidoNumeroDePedido( p_empgrupo_cod, p_emp_cod, p_modelo, p_operacion) ) )
					.Y( p => p.Donde( Disparador.Add( "/n_pedido" ) ).Lanza( ( p_modelo, p_operacion ) => m_ModifPedido.ModificaPedidoNumeroDePedido( p_empgrupo_cod, p_emp_cod, p_modelo, p_operacion ) ) )
					.Y( p => p.Donde( Disparador.Replace( "/f_pedido" ) ).Lanza( ( p_modelo, p_operacion ) => m_ModifPedido.ModificaPedidoFechaDePedido( p_empgrupo_cod, p_emp_cod, p_modelo, p_operacion ) ) )
					.Y( p => p.Donde( Disparador.Add( "/f_pedido" ) ).Lanza( ( p_modelo, p_operacion ) => m_ModifPedido.ModificaPedidoFechaDePedido( p_empgrupo_cod, p_emp_cod, p_modelo, p_operacion ) ) )
					.Y( p => p.Donde( Disparador.Replace( "/ggestado_cod" ) ).Lanza( ( p_modelo, p_operacion ) => m_ModifPedido.ModificaPedidoEstado( p_empgrupo_cod, p_emp_cod, p_modelo, p_operacion ) ) )
					.Y( p => p.Donde( Disparador.Add( "/ggestado_cod" ) ).Lanza( ( p_modelo, p_operacion ) => m_ModifPedido.ModificaPedidoEstado( p_empgrupo_cod, p_emp_cod, p_modelo, p_operacion ) ) )
					.Con( p => p.Donde( Disparador.Replace( "/ggmenvio_cod" ) ).Lanza( ( p_modelo, p_operacion ) => ModificaPedidoMetodoDeEnvio( p_empgrupo_cod, p_emp_cod, p_modelo, p_operacion ) ) )

					;
			}

			// The result of ValidaParches is returned unchanged.
			return await ValidaParches<IPedidosVentaValida.ValidacionPedido>( "PedidosVenta", p_emp_cod, p_empgrupo_cod, p_principal, p_idioma, url, p_jsonPatch, m_Parcheador, AbandonarValidacion );
		}
	}
}
