/*
 * Validates a change to one field, named by p_campo, of an existing chapter line. It takes the
 * line's current values and returns the checked line, whose numbers and date are nullable.
 */
namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;

public interface IValidacionesActualizaLineaCapituloOfertaVenta
{
    Linea Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, int p_capitulo, int p_n_lin, Campo p_campo,
        string p_gaart_cod, string p_descrip, DateTime? p_f_entrprev, decimal p_c_uni1, decimal p_pr_precio);

    public enum Campo { Gaart_cod, F_entrprev, C_uni1, Pr_precio }

    public record Linea(int Capitulo, int? N_lin, string Gaart_cod, string Descrip, DateTime? F_entrprev, decimal? C_uni1, decimal? Pr_precio);
}
