using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;
using Textos = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.PedidosVenta.DescuentosPedidoVentaDameLista;
using AbstraccionesB2B = Dalrazo.Api.Abstracciones.B2B;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IDescuentosPedidoVentaDameLista;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.PedidosVenta;

/// <summary>
/// classe per a obtenir els tipus de descomptes o recarregaments d'una comanda de venta.
/// </summary>
[CasoDeUso(typeof(IDescuentosPedidoVentaDameLista), ServiceLifetime.Scoped)]
public class DescuentosPedidoVentaDameLista : IDescuentosPedidoVentaDameLista
{
   private readonly Dalrazo.Bd.Servicios.IUnidadDeTrabajo unidadDeTrabajo;
  private readonly AbstraccionesB2B.Repositorios.IRepositorioDePedidosVenta repositorio;
  public DescuentosPedidoVentaDameLista(
    Dalrazo.Bd.Servicios.IUnidadDeTrabajo p_unidadDeTrabajo,
    AbstraccionesB2B.Repositorios.IRepositorioDePedidosVenta repositorio)
  {
    unidadDeTrabajo = p_unidadDeTrabajo;
    this.repositorio = repositorio;
  }

  /// <summary>
  /// Retorna la llista de tipus de descomptes que compleix la condició.
  /// </summary>
  /// <param name="p_empgrupo_cod">empresa grup (empgrupo_cod) sobre la que es fa l'operació.</param>
  /// <param name="p_emp_cod">«Empresa» (CEmp_cod, obligatori) sobre la que es fa l'operació.</param>
  /// <param name="p_ggpedtip_cod">Tipus de comanda</param>
  /// <param name="p_n_pedido">número de l'ordre.</param>
  /// <param name="p_filtros">condició (Filtros) que ha de complir el tipus de descompte a consultar. &lt;br&gt;
  /// No es admet la composició amb l'operador OR i NOT. La operació es sempre conjunción (AND). &lt;br&gt;
  /// Els camps principals són el tipus de descompte i la descripció 
  /// ( Ggdtotip_cod 'descripció (Ggdtotip_des)).
  /// </param>
  /// <param name="p_orden"></param>
  /// <param name="p_pagina"></param>
  /// <param name="p_elementos"></param>
  /// <returns></returns>
  /// <exception cref="NoExisteException">Excepció si la comanda no existeix.</exception>
  /// <exception cref="NoPermitidoException">Excepció si la comanda no existeix o el codi del servei web no esta autoritzat a consultar aquesta comanda.</exception>
  /// <exception cref="ErrorTecnicoException">Error intern del servidor.</exception>
  public Descuento[] Ejecuta(string p_empgrupo_cod, string p_emp_cod,
    string p_ggpedtip_cod, int p_n_pedido, Condicion p_filtros, Ordenacion p_orden,
    int? p_pagina, int? p_elementos)
  {
    // The order check and the discount read share one unit of work; the projection to Descuento
    // runs after it returns.
    return unidadDeTrabajo.Ejecuta(() =>
    {
      // The check asks for consult permission, so an order the caller may only see under another
      // permission can still be refused here.
      switch (repositorio.Verificapedido(p_empgrupo_cod, p_emp_cod,
        p_ggpedtip_cod, p_n_pedido, AbstraccionesB2B.Repositorios.IRepositorioDePedidosVenta.Permite.Consultar))
      {
        case AbstraccionesB2B.Repositorios.IRepositorioDePedidosVenta.VerificacionPedido.PedidoNoExiste:
          // The messages are formatted with the order number only; the order type is not part of
          // the text.
          throw new NoExisteException(String.Format(Textos.NoExiste, p_n_pedido));
        case AbstraccionesB2B.Repositorios.IRepositorioDePedidosVenta.VerificacionPedido.Ok:
          // ToArray forces the query to finish before the unit of work ends.
          return repositorio.DameListaDescuentos(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, p_filtros, p_orden, p_pagina, p_elementos).ToArray();
        case AbstraccionesB2B.Repositorios.IRepositorioDePedidosVenta.VerificacionPedido.PedidoNoPermitido:
          throw new NoPermitidoException(String.Format(Textos.NoPermitido, p_n_pedido));
        default:
          throw new NotSupportedException();
      }
    }).Select(p=>new Descuento( p.Ggdtotip_cod, p.Ggdtotip_des,p.Base,p.Pj_dto,p.Importe, p.Monedas_cod,p.Monedas_des,p.Monedas_iso)).ToArray() ;
  }
}
