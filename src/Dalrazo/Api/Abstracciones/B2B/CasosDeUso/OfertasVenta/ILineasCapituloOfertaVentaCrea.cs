/*
 * Adds a line to an offer chapter and returns it. The result includes fields that are not passed
 * in, such as N_lin, Gaart_des, Importe and the currency.
 */
using Dalrazo.Filtros;
using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;

public interface ILineasCapituloOfertaVentaCrea
{
    /// <summary>
    /// Pr_precio and Pj_dtomed are nullable here, while the returned Pr_precio is not, so the
    /// result holds a price value even when none is sent.
    /// </summary>
    Linea Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, int p_capitulo, string p_gaart_cod, string p_descrip, string p_gaalmnom_cod, decimal p_c_uni1, decimal? p_pr_precio, decimal? p_pj_dtomed, string p_motivo, DateTime? p_f_entrprev);

    public record Linea(int Capitulo, int N_lin, string Gaart_cod, string Gaart_des, string Descrip, string Gaalmnom_cod,
        string Gaalmnom_des, decimal C_uni1, decimal? C_serv1, string Gaunitip_uni1, string Gaunitip_uni1_des, decimal Pr_precio,
        decimal? Pj_dtomed, decimal Importe, string Motivo, DateTime? F_entrprev, string Hist_sn,
        Linea.DisponibilidadArticulo? Disponibilidad, DateTime? F_disponible, string Monedas_cod, string Monedas_des, string Monedas_iso)
    {
        /// <summary>
        /// D, L and N are 0, 1 and 2.
        /// </summary>
        public enum DisponibilidadArticulo { D, L, N }
    }
}
