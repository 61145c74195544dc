/*
 * Given only a group and a company, returns an order header without an order number. The header
 * holds the type, client name, date, address codes, state and currency.
 */
namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;

public interface IPedidosVentaCargaInicial
{
    Pedido Ejecuta(string p_empgrupo_cod, string p_emp_cod);

    public record Pedido(string Ggpedtip_cod, string Ggpedtip_des, string Ggclipr_nom, DateTime F_pedido, string? Rsocdir_env, string? Rsocdir_fac, string Ggestado_cod, string Ggestado_des, string Monedas_cod, string Monedas_des, string Monedas_iso);
}
