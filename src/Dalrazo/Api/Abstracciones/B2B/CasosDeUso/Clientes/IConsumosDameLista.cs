/*
 * Contract listing the articles a customer consumed in an optional date range, each with its last
 * and total consumption and stock data. The list comes as a page in Resultados with the
 * neighbouring page numbers.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;

public interface IConsumosDameLista
{
    /// <summary>
    /// Unlike the single article contract, the image format comes before the filter, ordering and
    /// paging arguments, so positional calls must follow this order.
    /// </summary>
    Resultados Ejecuta(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, DateTime? p_f_consumo_des, DateTime? p_f_consumo_has, FormatoImagen p_formatoImagen, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    /// <summary>L (lienzo y pintura) and F (fondo) are two names of each format.</summary>
    public enum FormatoImagen { L, F, LienzoyPintura = L, Fondo = F }

    public record Resultados(Resultados.ResultadosArticulo[] Resultado, int? Pagina_primera, int? Pagina_anterior, int? Pagina_siguiente, int? Pagina_ultima)
    {
        public record ResultadosArticulo(string Gaart_cod, string Gaart_des, string Gaartdes_des, decimal Pr_precio_ult_consumo, decimal Cantidad_ult_consumo, decimal Cantidad_total, string Ggalbtip_cod_ult_consumo, decimal N_albaran_ult_consumo, DateTime F_ult_consumo, decimal? CantidadDisponible, string Disponibilidad, DateTime? F_disponible, string Imagen, string Color, string ColorRGB, string Talla, string ClasifProd1, string ClasifProd2, string ClasifProd3, string ClasifProd4, string ClasifProd5, string Monedas_cod, string Monedas_des, string Monedas_iso, int Mes_mov);
    }
}
