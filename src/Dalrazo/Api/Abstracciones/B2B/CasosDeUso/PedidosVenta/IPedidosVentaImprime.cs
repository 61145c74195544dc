/*
 * Returns one sales order as a byte array, which may be null.
 */
namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;

public interface IPedidosVentaImprime
{
    byte[]? EjecutaStream(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido);
}
