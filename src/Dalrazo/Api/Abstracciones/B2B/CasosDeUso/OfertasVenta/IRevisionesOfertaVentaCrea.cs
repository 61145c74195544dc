/*
 * Creates a revision of the offer with the given type and number, dated p_f_revision, and returns
 * it with its N_revision, totals and Portpag.
 */
namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;

public interface IRevisionesOfertaVentaCrea
{
    Revision Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, DateTime p_f_revision);

    public record Revision(string Ggofetip_cod, string Ggofetip_des, int N_ofe, int N_revision, int Ggclipr_cod, string Ggclipr_nom,
        int? Gvagente_cod, string Gvagente_nom, DateTime F_ofe, string Ggestado_cod, string Ggestado_des, string Rsocial_cod,
        string Rsocial_nom, string Monedas_cod, string Monedas_des, decimal Importe_lineas, decimal Importe_dto, decimal Importe_total,
        string Hist_sn, string Su_ref_ofe, string ClasifCli1, string ClasifCli2, string ClasifCli3, string Comentario,
        decimal Importe_rec, decimal Importe_impu, string Monedas_iso, Revision.OfertaPortPag Portpag)
    {
        /// <summary>
        /// Pagados to SinDefinir are 0 to 3. Sin_determinar is a second name for 3, and
        /// Enum.ToString may print either.
        /// </summary>
        public enum OfertaPortPag { Pagados, Debidos, Cargados, SinDefinir, Sin_determinar = SinDefinir }
    }
}
