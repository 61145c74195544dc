/*
 * Validates a change to an existing sales order line. Inside the work unit the repository checks
 * that line p_n_lin of the order exists and allows modification. It then recalculates the line
 * from the field that changed (p_campo) and the values the caller sends. The result is copied into
 * the Linea record of the use case interface.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using RecursosPedidosVenta = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.PedidosVenta;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.PedidosVenta;

[CasoDeUso(typeof(IValidacionesActualizaLineaPedidoVenta), ServiceLifetime.Scoped)]
public class ValidacionesActualizaLineaPedidoVenta : IValidacionesActualizaLineaPedidoVenta
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDePedidosVenta repositorio;
    public ValidacionesActualizaLineaPedidoVenta(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDePedidosVenta repositorio)
    {
        this.unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = repositorio;
    }

    public IValidacionesActualizaLineaPedidoVenta.Linea Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, int p_n_lin, IValidacionesActualizaLineaPedidoVenta.Campo p_campo, string p_gaart_cod, string p_descrip, DateTime? p_f_entrprev, decimal p_c_uni1, decimal p_pr_precio)
    {
        var v_linea = unidadDeTrabajo.Ejecuta(() =>
        {
            // VerificaLinea checks the line itself, not just the order. NoExiste and NoPermitido
            // throw with the line number first and the order number second as message arguments,
            // and any other result throws NotSupportedException.
            switch (repositorio.VerificaLinea(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, p_n_lin, IRepositorioDePedidosVenta.Permite.Modifica))
            {
                case IRepositorioDePedidosVenta.VerificacionPedido.NoExiste:
                    throw new NoExisteException(string.Format(RecursosPedidosVenta.ValidacionesActualizaLineaPedidoVenta.NoExiste, p_n_lin,p_n_pedido));
                case IRepositorioDePedidosVenta.VerificacionPedido.Permite:
                    return repositorio.ActualizaLineaValidacion(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, p_n_lin, p_campo, p_gaart_cod, p_descrip, p_f_entrprev, p_c_uni1, p_pr_precio);
                case IRepositorioDePedidosVenta.VerificacionPedido.NoPermitido:
                    throw new NoPermitidoException(string.Format(RecursosPedidosVenta.ValidacionesActualizaLineaPedidoVenta.NoPermitido, p_n_lin,p_n_pedido));
                default:
                    throw new NotSupportedException();
            }
        });

        // The constructor takes quantity before price and the delivery date last, which differs
        // from the parameter order of Ejecuta.
        return new IValidacionesActualizaLineaPedidoVenta.Linea(v_linea.N_lin, v_linea.Gaart_cod, v_linea.Descrip, v_linea.C_uni1, v_linea.Pr_precio, v_linea.F_entrprev);
    }
}
