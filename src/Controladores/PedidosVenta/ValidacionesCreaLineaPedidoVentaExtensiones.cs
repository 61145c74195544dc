/*
 * Adapts the controller's Campo enum for IValidacionesCreaLineaPedidoVenta.Ejecuta; unlike the
 * update variant, it takes no p_n_lin.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta;

public static class ValidacionesCreaLineaPedidoVentaExtensiones
{
    /// <summary>
    /// p_campo is mapped during argument evaluation, so an unknown value throws
    /// ParametrosIncorrectosException before Ejecuta runs; the other arguments pass through
    /// unchanged.
    /// </summary>
    public static IValidacionesCreaLineaPedidoVenta.Linea Ejecuta
    (
          this IValidacionesCreaLineaPedidoVenta p_casoDeUso
        , string p_empgrupo_cod
        , string p_emp_cod
        , string p_ggpedtip_cod
        , int p_n_pedido
        , ValidacionesCreaLineaPedidoVentaCampo p_campo
        , string p_gaart_cod
        , string p_descrip
        , DateTime? p_f_entrprev
        , decimal p_c_uni1
        , decimal p_pr_precio
    ) => p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, ValidacionesCreaLineaPedidoVentaCampoExtensiones.AModeloDeCasoDeUso(p_campo), p_gaart_cod, p_descrip, p_f_entrprev, p_c_uni1, p_pr_precio);
}
