/*
 * Takes an existing line, the field named by Campo and the line's current values, and returns a
 * line record whose values may be null.
 */
namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;

public interface IValidacionesActualizaLineaPedidoVenta
{
    Linea Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, int p_n_lin, Campo p_campo, string p_gaart_cod, string p_descrip, DateTime? p_f_entrprev, decimal p_c_uni1, decimal p_pr_precio);

    /// <summary>
    /// The lower-case gaart_cod and c_uni1 are aliases of the values 0 and 1.
    /// </summary>
    public enum Campo { Gaart_cod, C_uni1, Pr_precio, F_entrprev, gaart_cod = Gaart_cod, c_uni1 = C_uni1 }

    public record Linea(int? N_lin, string Gaart_cod, string? Descrip, decimal? C_uni1, decimal? Pr_precio, DateTime? F_entrprev);
}
