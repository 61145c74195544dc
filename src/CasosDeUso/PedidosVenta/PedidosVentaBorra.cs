/*
 * Deletes one sales order, identified by group, company, order type and number, after asking the
 * repository whether deletion is allowed. The check and the delete both run inside one
 * unidadDeTrabajo.Ejecuta call. Each verdict other than Ok becomes an exception that carries the
 * order number.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Excepciones;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.CasosDeUso.Atributos;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.PedidosVenta;

/// <summary>
/// The attribute pairs this class with IPedidosVentaBorra and a scoped lifetime.
/// </summary>
[CasoDeUso(typeof(IPedidosVentaBorra), ServiceLifetime.Scoped)]
public class PedidosVentaBorra : IPedidosVentaBorra
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDePedidosVenta repositorio;
    
    public PedidosVentaBorra(IUnidadDeTrabajo p_unidadDeTrabajo,IRepositorioDePedidosVenta repositorio)
    {
        this.unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = repositorio;
    }      
    public void Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido)
    {
        unidadDeTrabajo.Ejecuta(()=>
        {
            // Passing Permite.Borrar asks the repository to judge this order for deletion, and the
            // verdict picks one of the branches below.
            switch (repositorio.Verificapedido(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, IRepositorioDePedidosVenta.Permite.Borrar))
            {
                case IRepositorioDePedidosVenta.VerificacionPedido.NoExiste:
                    throw new NoExisteException(string.Format(Recursos.CasosDeUso.PedidosVenta.PedidosVentaBorra.NoExiste, p_n_pedido));
                case IRepositorioDePedidosVenta.VerificacionPedido.Ok:
                    repositorio.BorraPedido(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido);
            break;
                case IRepositorioDePedidosVenta.VerificacionPedido.NoPermitido:
                    throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.PedidosVenta.PedidosVentaBorra.NoPermitido, p_n_pedido));
                // Any other verdict value ends in NotSupportedException, so a new member of the
                // verdict enum needs its own case here.
                default:
                    throw new NotSupportedException();
            }
        });
    }
}
