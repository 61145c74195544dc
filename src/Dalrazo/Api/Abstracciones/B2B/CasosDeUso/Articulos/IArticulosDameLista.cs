/*
 * Contract that returns one page of articles together with the navigation page numbers. The
 * customer code may be null, and the last parameter picks the image format.
 */
using System.Runtime.Serialization;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos;

/// <summary>One page of the company's articles with the prices and stock of the customer.</summary>
public interface IArticulosDameLista
{
    /// <summary>
    /// The image format comes after the paging here, but before the filter in the document search.
    /// </summary>
    Resultados Ejecuta(string p_empgrupo_cod, string p_emp_cod, int? p_ggclipr_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos, FormatoImagen p_formatoImagen);

    /// <summary>L: list thumbnail; F: photo.</summary>
    public enum FormatoImagen
    {
        /// <summary>
        /// Serializers that honour EnumMember write and read L.
        /// </summary>
        [EnumMember(Value = "L")] L,
        /// <summary>
        /// Serializers that honour EnumMember write and read F.
        /// </summary>
        [EnumMember(Value = "F")] F,
    }

    /// <summary>
    /// Each navigation page number may be null, so a caller checks it before it links to another
    /// page.
    /// </summary>
    public record Resultados(Resultados.ResultadosArticulo[] Resultado, int? Pagina_primera, int? Pagina_anterior, int? Pagina_siguiente, int? Pagina_ultima)
    {
        /// <summary>
        /// Pr_precio, Descuento, CantidadDisponible, CantidadVendida and Pr_neto may be null, so a
        /// caller must handle null before it does arithmetic with them.
        /// </summary>
        public record ResultadosArticulo(string Gaart_cod, string Gaart_des, string Gaartdes_des, decimal? Pr_precio, decimal? Descuento, decimal? CantidadDisponible, string Disponibilidad, DateTime? F_disponible, string Imagen, decimal? CantidadVendida, string Color, string ColorRGB, string Talla, string ClasifProd1, string ClasifProd2, string ClasifProd3, string ClasifProd4, string ClasifProd5, string Monedas_cod, string Monedas_des, string Monedas_iso, decimal? Pr_neto);
    }
}
