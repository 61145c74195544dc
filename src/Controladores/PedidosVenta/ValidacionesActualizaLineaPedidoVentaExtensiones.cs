/*
 * Lets callers pass the controller's Campo enum to the use case: the value is mapped first, and
 * every other argument passes through unchanged.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta;

public static class ValidacionesActualizaLineaPedidoVentaExtensiones
{
    /// <summary>
    /// The mapping runs while the arguments are evaluated, so an unrecognised p_campo throws
    /// ParametrosIncorrectosException before the use case's Ejecuta is called.
    /// </summary>
    public static IValidacionesActualizaLineaPedidoVenta.Linea Ejecuta
    (
          this IValidacionesActualizaLineaPedidoVenta p_casoDeUso
        , string p_empgrupo_cod
        , string p_emp_cod
        , string p_ggpedtip_cod
        , int p_n_pedido
        , int p_n_lin
        , ValidacionesActualizaLineaPedidoVentaCampo p_campo
        , string p_gaart_cod
        , string p_descrip
        , DateTime? p_f_entrprev
        , decimal p_c_uni1
        , decimal p_pr_precio
    ) => p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, p_n_lin, ValidacionesActualizaLineaPedidoVentaCampoExtensiones.AModeloDeCasoDeUso(p_campo), p_gaart_cod, p_descrip, p_f_entrprev, p_c_uni1, p_pr_precio);
}
