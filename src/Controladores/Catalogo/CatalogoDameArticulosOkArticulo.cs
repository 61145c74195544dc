/*
 * Defines the JSON shape of one article returned by the flat article endpoint and builds it from
 * ICatalogoDameArticulos.Articulo. It mirrors the per-list article response field for field. The
 * controller maps each result with DeModeloDeCasoDeUso, which delegates to AModeloDeRespuesta,
 * which copies every value through the positional constructor. The using static directive brings
 * the use-case interface's nested types into scope. The properties are init-only, and [Required]
 * only annotates them; no step here fills in or rejects nulls.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using Macross.Json.Extensions;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Atributos;
using Dalrazo.Api.Modulo.B2B.Controladores.Catalogo;
using Dalrazo.Filtros;
using Dalrazo.Jsons.Conversores;
using Dalrazo.Mvc.Atributos;
using Dalrazo.Mvc.Extensiones;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Catalogo.ICatalogoDameArticulos;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Catalogo;

/// <summary>
/// Artículo
/// </summary>
public class CatalogoDameArticulosOkArticulo
{
    /// <summary>
    /// Código
    /// </summary>
    [Required]
    public string Gaart_cod { get; init; }
    /// <summary>
    /// Descripción
    /// </summary>
    public string? Gaart_des { get; init; }
    /// <summary>
    /// Descripción de Artículo a público
    /// </summary>
    public string? Gaartdes_des { get; init; }
    /// <summary>
    /// Precio
    /// </summary>
    [Required]
    public decimal? Pr_precio { get; init; }
    /// <summary>
    /// Descuento
    /// </summary>
    public decimal? Descuento { get; init; }
    /// <summary>
    /// Cantidad disponible
    /// </summary>
    [Required]
    public decimal? CantidadDisponible { get; init; }
    /// <summary>
    /// Disponibilidad
    /// </summary>
    [Required]
    public string Disponibilidad { get; init; }
    /// <summary>
    /// Fecha de disponibilidad
    /// </summary>
    [JsonConverter(typeof(ConversorDate))]
    public DateTime? F_disponible { get; init; }
    /// <summary>
    /// Imagen
    /// </summary>
    public string? Imagen { get; init; }
    /// <summary>
    /// Cantidad vendida
    /// </summary>
    public decimal? CantidadVendida { get; init; }
    /// <summary>
    /// Descripción de color
    /// </summary>
    public string? Color { get; init; }
    /// <summary>
    /// Código RGB del color
    /// </summary>
    public string? ColorRGB { get; init; }
    /// <summary>
    /// Talla
    /// </summary>
    public string? Talla { get; init; }
    /// <summary>
    /// Clasificación 1
    /// </summary>
    public string? ClasifProd1 { get; init; }
    /// <summary>
    /// Clasificación 2
    /// </summary>
    public string? ClasifProd2 { get; init; }
    /// <summary>
    /// Clasificación 3
    /// </summary>
    public string? ClasifProd3 { get; init; }
    /// <summary>
    /// Clasificación 4
    /// </summary>
    public string? ClasifProd4 { get; init; }
    /// <summary>
    /// Clasificación 5
    /// </summary>
    public string? ClasifProd5 { get; init; }
    /// <summary>
    /// Código de moneda
    /// </summary>
    [Required]
    public string? Monedas_cod { get; init; }
    /// <summary>
    /// Descripción de la moneda
    /// </summary>
    public string? Monedas_des { get; init; }
    /// <summary>
    /// Descripción ISO de la moneda
    /// </summary>
    public string? Monedas_iso { get; init; }
    /// <summary>
    /// Precio del artículo con descuento aplicado
    /// </summary>
    [Required]
    public decimal? Pr_neto { get; init; }

    /// <summary>
    /// Parameters follow property order. Runs of same-typed neighbours mean a misordered call still
    /// compiles: Pr_precio, Descuento and CantidadDisponible as decimal?, or Color, ColorRGB, Talla
    /// and the five classifications as string?.
    /// </summary>
    public CatalogoDameArticulosOkArticulo(
        string p_gaart_cod,
        string? p_gaart_des,
        string? p_gaartdes_des,
        decimal? p_pr_precio,
        decimal? p_descuento,
        decimal? p_cantidadDisponible,
        string p_disponibilidad,
        DateTime? p_f_disponible,
        string? p_imagen,
        decimal? p_cantidadVendida,
        string? p_color,
        string? p_colorRGB,
        string? p_talla,
        string? p_clasifProd1,
        string? p_clasifProd2,
        string? p_clasifProd3,
        string? p_clasifProd4,
        string? p_clasifProd5,
        string? p_monedas_cod,
        string? p_monedas_des,
        string? p_monedas_iso,
        decimal? p_pr_neto)
	{
        // These are straight copies. F_disponible keeps its DateTime value and is serialized
        // through the ConversorDate attribute on its property.
        Gaart_cod = p_gaart_cod;
        Gaart_des = p_gaart_des;
        Gaartdes_des = p_gaartdes_des;
        Pr_precio = p_pr_precio;
        Descuento = p_descuento;
        CantidadDisponible = p_cantidadDisponible;
        Disponibilidad = p_disponibilidad;
        F_disponible = p_f_disponible;
        Imagen = p_imagen;
        CantidadVendida = p_cantidadVendida;
        Color = p_color;
        ColorRGB = p_colorRGB;
        Talla = p_talla;
        ClasifProd1 = p_clasifProd1;
        ClasifProd2 = p_clasifProd2;
        ClasifProd3 = p_clasifProd3;
        ClasifProd4 = p_clasifProd4;
        ClasifProd5 = p_clasifProd5;
        Monedas_cod = p_monedas_cod;
        Monedas_des = p_monedas_des;
        Monedas_iso = p_monedas_iso;
        // Pr_neto is stored exactly as supplied; nothing in this class computes it from Pr_precio
        // and Descuento.
        Pr_neto = p_pr_neto;
    }

    /// <summary>
    /// A null article yields null. A present one is copied field by field, with nothing renamed or
    /// computed.
    /// </summary>
    public static CatalogoDameArticulosOkArticulo? AModeloDeRespuesta(ICatalogoDameArticulos.Articulo? p_valor)
    {
        if(p_valor == null)
            return null;

        // The argument order must track the constructor. A field added to the use-case Articulo
        // has to be threaded through the property, the constructor and this call.
        return new CatalogoDameArticulosOkArticulo(
            p_valor.Gaart_cod,
            p_valor.Gaart_des,
            p_valor.Gaartdes_des,
            p_valor.Pr_precio,
            p_valor.Descuento,
            p_valor.CantidadDisponible,
            p_valor.Disponibilidad,
            p_valor.F_disponible,
            p_valor.Imagen,
            p_valor.CantidadVendida,
            p_valor.Color,
            p_valor.ColorRGB,
            p_valor.Talla,
            p_valor.ClasifProd1,
            p_valor.ClasifProd2,
            p_valor.ClasifProd3,
            p_valor.ClasifProd4,
            p_valor.ClasifProd5,
            p_valor.Monedas_cod,
            p_valor.Monedas_des,
            p_valor.Monedas_iso,
            p_valor.Pr_neto);
    }

    /// <summary>
    /// This adapter carries the name the controller's Select uses. It forwards the article
    /// unchanged, so a null element maps to null.
    /// </summary>
    public static CatalogoDameArticulosOkArticulo DeModeloDeCasoDeUso(ICatalogoDameArticulos.Articulo p_valor)
    {
        return CatalogoDameArticulosOkArticulo.AModeloDeRespuesta(p_valor);
    }
}
