/*
 * Patches one line of an offer chapter, keyed down to its line number, with JSON Patch operations
 * and returns the line.
 */
using Dalrazo.Filtros;
using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;

public interface ILineasCapituloOfertaVentaActualiza
{
    Linea Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, int p_capitulo, int p_n_lin, JsonPatchOperacion[] p_peticion);

    public record Linea(int Capitulo, int N_lin, string Gaart_cod, string Gaart_des, string Descrip, string Gaalmnom_cod,
        string Gaalmnom_des, decimal C_uni1, decimal? C_serv1, string Gaunitip_uni1, string Gaunitip_uni1_des, decimal Pr_precio,
        decimal? Pj_dtomed, decimal Importe, string Motivo, DateTime? F_entrprev, string Hist_sn,
        Linea.DisponibilidadArticulo? Disponibilidad, DateTime? F_disponible, string Monedas_cod, string Monedas_des, string Monedas_iso)
    {
        /// <summary>
        /// Disponibilidad is nullable, so a line may carry none of D, L or N. Their underlying
        /// values are 0, 1 and 2.
        /// </summary>
        public enum DisponibilidadArticulo { D, L, N }
    }
}
