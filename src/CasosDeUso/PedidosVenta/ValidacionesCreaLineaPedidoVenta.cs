/*
 * Validates a line being created on a sales order. Inside the work unit the repository checks that
 * the order exists and allows modification, and then returns a validated line built from the
 * changed field p_campo and the caller's values. That line is copied into the Linea record of the
 * use case interface.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using RecursosPedidosVenta = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.PedidosVenta;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.PedidosVenta;

[CasoDeUso(typeof(IValidacionesCreaLineaPedidoVenta), ServiceLifetime.Scoped)]
public class ValidacionesCreaLineaPedidoVenta : IValidacionesCreaLineaPedidoVenta
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDePedidosVenta repositorio;

    public ValidacionesCreaLineaPedidoVenta(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDePedidosVenta repositorio)
    {
        this.unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = repositorio;
    }

    public IValidacionesCreaLineaPedidoVenta.Linea Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, IValidacionesCreaLineaPedidoVenta.Campo p_campo, string p_gaart_cod, string p_descrip, DateTime? p_f_entrprev, decimal p_c_uni1, decimal p_pr_precio)
    {
        var v_linea = unidadDeTrabajo.Ejecuta(() =>
        {
            // Unlike the update use case, only the order is verified, because no line number is
            // given. The failure messages take just the order number.
            switch (repositorio.Verificapedido(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, IRepositorioDePedidosVenta.Permite.Modifica))
            {
                case IRepositorioDePedidosVenta.VerificacionPedido.NoExiste:
                    throw new NoExisteException(string.Format(RecursosPedidosVenta.ValidacionesCreaLineaPedidoVenta.NoExiste, p_n_pedido));
                case IRepositorioDePedidosVenta.VerificacionPedido.Permite:
                    return repositorio.DameLineaValidacion(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, p_campo, p_gaart_cod, p_descrip, p_f_entrprev, p_c_uni1, p_pr_precio);
                case IRepositorioDePedidosVenta.VerificacionPedido.NoPermitido:
                    throw new NoPermitidoException(string.Format(RecursosPedidosVenta.ValidacionesCreaLineaPedidoVenta.NoPermitido, p_n_pedido));
                default:
                    throw new NotSupportedException();
            }
        });

        // N_lin comes from the repository result, because the caller supplies none. Fields are
        // passed with quantity before price and the delivery date last.
        return new IValidacionesCreaLineaPedidoVenta.Linea(v_linea.N_lin, v_linea.Gaart_cod, v_linea.Descrip, v_linea.C_uni1, v_linea.Pr_precio, v_linea.F_entrprev);
    }
}
