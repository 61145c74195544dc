/*
 * Lists offer revisions for one company, filtered, ordered and paged. It returns the page's rows
 * together with the numbers of the first, previous, next and last pages.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;

public interface IOfertasVentaDameLista
{
    Resultados Ejecuta(string p_empgrupo_cod, string p_emp_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    /// <summary>
    /// Every page number is nullable, so any of them may be left out.
    /// </summary>
    public record Resultados(Resultados.ResultadosRevision[] Resultado, int? Pagina_primera, int? Pagina_anterior, int? Pagina_siguiente, int? Pagina_ultima)
    {
        public record ResultadosRevision(string Ggofetip_cod, string Ggofetip_des, int N_ofe, int N_revision, int Ggclipr_cod,
            string Ggclipr_nom, int? Gvagente_cod, string Gvagente_nom, DateTime F_ofe, string Ggestado_cod, string Ggestado_des,
            string Rsocial_cod, string Rsocial_nom, string Monedas_cod, string Monedas_des, decimal Importe_lineas,
            decimal Importe_dto, decimal Importe_total, string Hist_sn, string Su_ref_ofe, string ClasifCli1, string ClasifCli2,
            string ClasifCli3, string Comentario, decimal Importe_rec, decimal Importe_impu, string Monedas_iso,
            ResultadosRevision.OfertaPortPag Portpag)
        {
            public enum OfertaPortPag
            {
                /// <summary>
                /// Spelled SIN_DETERMINAR here, with an underscore, unlike the other offer Portpag
                /// enums; Sin_determinar aliases it as value 3.
                /// </summary>
                PAGADOS, DEBIDOS, CARGADOS, SIN_DETERMINAR,
                Pagados = PAGADOS, Debidos = DEBIDOS, Cargados = CARGADOS, Sin_determinar = SIN_DETERMINAR
            }
        }
    }
}
