/*
 * Deletes one sales-order line, named by the order key and the line number.
 */
namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;

public interface ILineasPedidoVentaBorra
{
    void Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, int p_n_lin);
}
