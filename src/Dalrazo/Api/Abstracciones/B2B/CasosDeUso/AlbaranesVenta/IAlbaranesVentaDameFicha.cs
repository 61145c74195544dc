/*
 * Contract that fetches one sales delivery note by group, company, note type and number. It
 * returns one record with the customer, agent, state, currency, shipping and totals. Unlike the
 * purchase sheet, Hist_sn is a plain string and the nested enum covers only Portpag.
 */
namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesVenta;

public interface IAlbaranesVentaDameFicha
{
    Albaran Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran);

    /// <summary>
    /// Positional record: Monedas comes before Ggmenvio here. Atte, Su_ref_albaran, ClasifCli1 to
    /// ClasifCli3, Comentario and Monedas_iso may be null. In Portpag, Pagados is 0 and Debidos 1.
    /// </summary>
    public record Albaran(
        string Ggalbtip_cod,
        string Ggalbtip_des,
        int N_albaran,
        int Ggclipr_cod,
        string Ggclipr_nom,
        int? Gvagente_cod,
        string Gvagente_nom,
        DateTime F_albaran,
        string Ggestado_cod,
        string Ggestado_des,
        string Rsocial_cod,
        string Rsocial_nom,
        string Monedas_cod,
        string Monedas_des,
        string Ggmenvio_cod,
        string Ggmenvio_des,
        Albaran.AlbaranPortPag Portpag,
        string? Atte,
        decimal Importe_lineas,
        decimal Importe_dto,
        decimal Importe_impu,
        decimal Importe_total,
        string Hist_sn,
        string? Su_ref_albaran,
        string? ClasifCli1,
        string? ClasifCli2,
        string? ClasifCli3,
        string? Comentario,
        decimal Importe_rec,
        string? Monedas_iso)
    {
        /// <summary>The use case names the undetermined value SinDeterminar, the controller Sin_determinar.</summary>
        public enum AlbaranPortPag { Pagados, Debidos, Cargados, SinDeterminar, Sin_determinar = SinDeterminar }
    }
}
