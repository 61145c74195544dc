/*
 * Lists the sales orders of a group and company, filtered, sorted and paged, and wraps the rows in
 * Resultados with the first, previous, next and last page numbers. The filter and the order may be
 * null.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;

public interface IPedidosVentaDameLista
{
    Resultados Ejecuta(string p_empgrupo_cod, string p_emp_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos);

    /// <summary>
    /// Each page number is nullable, so a caller checks it before using it.
    /// </summary>
    public record Resultados(Resultados.ResultadosPedido[] Resultado, int? Pagina_primera, int? Pagina_anterior, int? Pagina_siguiente, int? Pagina_ultima)
    {
        public record ResultadosPedido(string Ggpedtip_cod, string Ggpedtip_des, int N_pedido, int Ggclipr_cod, string Ggclipr_nom, int? Gvagente_cod, string Gvagente_nom, DateTime F_ped, string Ggestado_cod, string Ggestado_des, string Rsocial_cod, string Rsocial_nom, string Ggmenvio_cod, string Ggmenvio_des, ResultadosPedido.PedidoPortPag Portpag, string? Atte, string Monedas_cod, string Monedas_des, decimal Importe_lineas, decimal Importe_dto, decimal Importe_impu, decimal Importe_total, string? Hist_sn, string? Su_ref_ped, string? ClasifCli1, string? ClasifCli2, string? ClasifCli3, string? Comentario, decimal Importe_rec, string? Monedas_iso)
        {
            /// <summary>
            /// Debidos and the other plural names are aliases of the singular members, 0 to 3.
            /// </summary>
            public enum PedidoPortPag { Debido, Pagado, Cargado, SinDeterminar, Debidos = Debido, Pagados = Pagado, Cargados = Cargado, Sin_determinar = SinDeterminar }
        }
    }
}
