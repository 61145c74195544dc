/*
 * Creates an offer for the given Ggclipr_cod from its type, optional date, state, reference,
 * comment and chapters with their lines, auditing it first when p_auditar is set. It returns the
 * offer with its number, revision, totals and Portpag.
 */
namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;

public interface IOfertasVentaCrea
{
    /// <summary>With p_auditar, an offer that fails its audit is not saved: the use case throws
    /// OfertasAuditoriaNoValidaException with what failed, line by line.</summary>
    Oferta Ejecuta(string p_empgrupo_cod, string p_emp_cod, bool p_auditar, string p_ggofetip_cod, int p_ggclipr_cod, DateTime? p_f_ofe,
        string p_ggestado_cod, string p_su_ref_ofe, string p_comentario, OfertaCapitulo[] p_capitulos);

    public record Oferta(string Ggofetip_cod, string Ggofetip_des, int N_ofe, int N_revision, int Ggclipr_cod, string Ggclipr_nom,
        int? Gvagente_cod, string Gvagente_nom, DateTime F_ofe, string Ggestado_cod, string Ggestado_des, string Rsocial_cod,
        string Rsocial_nom, string Monedas_cod, string Monedas_des, decimal Importe_lineas, decimal Importe_dto, decimal Importe_total,
        string Hist_sn, string Su_ref_ofe, string ClasifCli1, string ClasifCli2, string ClasifCli3, string Comentario,
        decimal Importe_rec, decimal Importe_impu, string Monedas_iso, Oferta.OfertaPortPag Portpag)
    {
        /// <summary>
        /// Unlike the other Portpag enums, this one has no upper-case names: Pagados to
        /// Sin_determinar are 0 to 3.
        /// </summary>
        public enum OfertaPortPag { Pagados, Debidos, Cargados, Sin_determinar }
    }

    /// <summary>
    /// Chapters carry no number. Lines are nested inside each chapter, so one call can carry the
    /// whole offer.
    /// </summary>
    public record OfertaCapitulo(string Descrip, OfertaCapitulo.OfertaCapituloLinea[] Lineas)
    {
        /// <summary>
        /// Pr_precio and Pj_dtomed are nullable, so a line may be sent without them.
        /// </summary>
        public record OfertaCapituloLinea(string Gaart_cod, string Descrip, string Gaalmnom_cod, decimal C_uni1, decimal? Pr_precio,
            decimal? Pj_dtomed, string Motivo, DateTime? F_entrprev);
    }
}
