/*
 * Contract that fetches one line of a sales delivery note by type, number and line number. Hist_sn
 * is a plain string, while Pj_dtomed and Monedas_iso may be null.
 */
namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesVenta;

public interface ILineasAlbaranVentaDameFicha
{
    Linea Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, int p_n_lin);

    public record Linea(int N_lin, string Gaart_cod, string Gaart_des, string Descrip, string Gaalmnom_cod, string Gaalmnom_des, decimal C_uni1, string Gaunitip_uni1, string Gaunitip_uni1_des, decimal Pr_precio, decimal? Pj_dtomed, decimal Importe, string Hist_sn, string Monedas_cod, string Monedas_des, string? Monedas_iso);
}
