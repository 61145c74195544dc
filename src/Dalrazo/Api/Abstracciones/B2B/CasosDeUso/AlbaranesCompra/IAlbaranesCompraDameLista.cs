/*
 * Contract that lists purchase delivery notes of a group and company, filtered, ordered and paged,
 * as a flat array with no page numbers.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesCompra;

public interface IAlbaranesCompraDameLista
{
    Albaran[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    /// <summary>
    /// Same fields as the purchase sheet record, but Ggmenvio, Portpag and Atte come before
    /// Monedas_cod and Monedas_des, so positional construction must follow this order.
    /// </summary>
    public record Albaran(string Ggalbtip_cod, string Ggalbtip_des, int N_albaran, int Ggclipr_cod, string Ggclipr_nom, int? Gvagente_cod, string Gvagente_nom,
        DateTime F_albaran, string Ggestado_cod, string Ggestado_des, string Rsocial_cod, string Rsocial_nom,
        string Ggmenvio_cod, string Ggmenvio_des, Albaran.AlbaranPortPag Portpag, string Atte, string Monedas_cod, string Monedas_des,
        decimal Importe_lineas, decimal Importe_dto, decimal Importe_impu, decimal Importe_total, Albaran.AlbaranHistorico Hist_sn,
        string Su_ref_albaran, string ClasifPro1, string ClasifPro2, string ClasifPro3, string Comentario, decimal Importe_rec, string Monedas_iso)
    {
        /// <summary>The use cases name the values Si and No; S and N are the stored flags.</summary>
        public enum AlbaranHistorico { Si, No, S = Si, N = No }

        /// <summary>
        /// Debidos is 0 and Pagados 1, and Sin_determinar aliases SinDeterminar; the numeric values
        /// differ from the sales note enums.
        /// </summary>
        public enum AlbaranPortPag { Debidos, Pagados, Cargados, SinDeterminar, Sin_determinar = SinDeterminar }
    }
}
