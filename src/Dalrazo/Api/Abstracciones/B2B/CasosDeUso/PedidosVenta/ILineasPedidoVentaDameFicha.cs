
/*
 * Fetches one sales-order line by order key and line number, with its price, discount, amount,
 * delivery date, currency and article availability.
 */
namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;

public interface ILineasPedidoVentaDameFicha
{
    Linea Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, int p_n_lin);

    public record Linea(int N_lin, string Gaart_cod, string Gaart_des, string? Descrip, string? Gaalmnom_cod, string? Gaalmnom_des, decimal C_uni1, decimal? C_serv1, string Gaunitip_uni1, string Gaunitip_uni1_des, decimal Pr_precio, decimal? Pj_dtomed, string? Motivo, decimal Importe, DateTime? F_entrprev, string? Hist_sn, Linea.DisponibilidadArticulo? Disponibilidad, DateTime? F_disponible, string Monedas_cod, string? Monedas_des, string? Monedas_iso)
    {
        /// <summary>
        /// Parsing D, L or N gives Disponible, EnLaFechaIndicada or NoDisponible, which are the
        /// values 0, 1 and 2.
        /// </summary>
        public enum DisponibilidadArticulo { Disponible, EnLaFechaIndicada, NoDisponible, D = Disponible, L = EnLaFechaIndicada, N = NoDisponible }
    }
}
