/*
 * Bridges the catalogue article listing between the API types and the ICatalogoDameArticulos use
 * case. On the way in, the Ejecuta extension forwards filters, ordering and paging untouched. It
 * converts only the image format, through CatalogoDameArticulosFormatoImagenExtensiones, whose
 * switch rejects unknown values. On the way out, each use-case Articulo is copied into a
 * CatalogoDameArticulosOkArticulo, with null mapping to null. The mappers are static and keep no
 * state.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Catalogo;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;
using Dalrazo.Jsons.Conversores;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Catalogo;

/// <summary>
/// A non-static class holding only static methods, so its members are called through the class name
/// rather than as extension methods.
/// </summary>
public class CatalogoDameArticulosFormatoImagenExtensiones
{
    public static Abstracciones.B2B.CasosDeUso.Catalogo.ICatalogoDameArticulos.FormatoImagen? AModeloDeCasoDeUso (CatalogoDameArticulosFormatoImagen? p_valor)
    {
        // The cast on null gives the conditional operator a common nullable type. A missing format
        // becomes null, and a present one goes through the strict overload below.
        return (p_valor.HasValue ? AModeloDeCasoDeUso (p_valor.Value) : (Abstracciones.B2B.CasosDeUso.Catalogo.ICatalogoDameArticulos.FormatoImagen?) null);
    }
    
    public static Abstracciones.B2B.CasosDeUso.Catalogo.ICatalogoDameArticulos.FormatoImagen AModeloDeCasoDeUso (CatalogoDameArticulosFormatoImagen p_valor)
    {
        // Only L and F are mapped. Any other value, such as an integer cast into the enum, throws
        // ParametrosIncorrectosException.
        switch (p_valor)
        {
            case CatalogoDameArticulosFormatoImagen.L: return (Abstracciones.B2B.CasosDeUso.Catalogo.ICatalogoDameArticulos.FormatoImagen.L);
            case CatalogoDameArticulosFormatoImagen.F: return (Abstracciones.B2B.CasosDeUso.Catalogo.ICatalogoDameArticulos.FormatoImagen.F);
            default                                  : throw (new ParametrosIncorrectosException ());
        }
    }
}

public static class CatalogoDameArticulosExtensiones
{
    /// <summary>
    /// Every argument except the image format is passed as received, nulls included, so defaults
    /// for paging, ordering and filtering are left to the use case.
    /// </summary>
    public static Abstracciones.B2B.CasosDeUso.Catalogo.ICatalogoDameArticulos.Articulo[] Ejecuta
               (
                   this Abstracciones.B2B.CasosDeUso.Catalogo.ICatalogoDameArticulos p_casoDeUso,
                   string                                                             p_empgrupo_cod,
                   string                                                             p_emp_cod,
                   int                                                                p_ggclipr_cod,
                   Condicion?                                                         p_filtros,
                   Ordenacion?                                                        p_orden,
                   int?                                                               p_pagina,
                   int?                                                               p_elementos,
                   CatalogoDameArticulosFormatoImagen                                 p_formatoImagen
               )
    {
        // The format is converted while the arguments are evaluated, so an unsupported format
        // throws before the use case is invoked.
        return (p_casoDeUso.Ejecuta (p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_filtros, p_orden, p_pagina, p_elementos, CatalogoDameArticulosFormatoImagenExtensiones.AModeloDeCasoDeUso (p_formatoImagen)));
    }
}

/// <summary>
/// Serializable copy of one catalogue article. Every property is nullable and init-only, fixed once
/// by the constructor.
/// </summary>
[DataContract (Name = "CatalogoDameArticulosOkArticulo")]
public class CatalogoDameArticulosOkArticulo
{
    [Required]
    public string? Gaart_cod { get; init; }
    
    public string? Gaart_des { get; init; }
    
    public string? Gaartdes_des { get; init; }
    
    [Required]
    public decimal? Pr_precio { get; init; }
    
    public decimal? Descuento { get; init; }
    
    [Required]
    public decimal? CantidadDisponible { get; init; }
    
    [Required]
    public string? Disponibilidad { get; init; }
    
    /// <summary>
    /// Serialized through ConversorDate instead of the default DateTime handling; a null date stays
    /// null.
    /// </summary>
    [JsonConverter (typeof (ConversorDate))]
    public DateTime? F_disponible { get; init; }
    
    public string? Imagen { get; init; }
    
    public decimal? CantidadVendida { get; init; }
    
    public string? Color { get; init; }
    
    public string? ColorRGB { get; init; }
    
    public string? Talla { get; init; }
    
    public string? ClasifProd1 { get; init; }
    
    public string? ClasifProd2 { get; init; }
    
    public string? ClasifProd3 { get; init; }
    
    public string? ClasifProd4 { get; init; }
    
    public string? ClasifProd5 { get; init; }
    
    [Required]
    public string? Monedas_cod { get; init; }
    
    public string? Monedas_des { get; init; }
    
    public string? Monedas_iso { get; init; }
    
    [Required]
    public decimal? Pr_neto { get; init; }
    
    /// <summary>
    /// Copies all twenty-two values as given, with no checks or defaults.
    /// </summary>
    public CatalogoDameArticulosOkArticulo (string? p_gaart_cod, string? p_gaart_des, string? p_gaartdes_des, decimal? p_pr_precio, decimal? p_descuento, decimal? p_cantidadDisponible, string? p_disponibilidad, DateTime? p_f_disponible, string? p_imagen, decimal? p_cantidadVendida, string? p_color, string? p_colorRGB, string? p_talla, string? p_clasifProd1, string? p_clasifProd2, string? p_clasifProd3, string? p_clasifProd4, string? p_clasifProd5, string? p_monedas_cod, string? p_monedas_des, string? p_monedas_iso, decimal? p_pr_neto)
    {
        this.Gaart_cod = p_gaart_cod;
        this.Gaart_des = p_gaart_des;
        this.Gaartdes_des = p_gaartdes_des;
        this.Pr_precio = p_pr_precio;
        this.Descuento = p_descuento;
        this.CantidadDisponible = p_cantidadDisponible;
        this.Disponibilidad = p_disponibilidad;
        this.F_disponible = p_f_disponible;
        this.Imagen = p_imagen;
        this.CantidadVendida = p_cantidadVendida;
        this.Color = p_color;
        this.ColorRGB = p_colorRGB;
        this.Talla = p_talla;
        this.ClasifProd1 = p_clasifProd1;
        this.ClasifProd2 = p_clasifProd2;
        this.ClasifProd3 = p_clasifProd3;
        this.ClasifProd4 = p_clasifProd4;
        this.ClasifProd5 = p_clasifProd5;
        this.Monedas_cod = p_monedas_cod;
        this.Monedas_des = p_monedas_des;
        this.Monedas_iso = p_monedas_iso;
        this.Pr_neto = p_pr_neto;
    }

    /// <summary>
    /// A null input gives null. Otherwise, named arguments pair each Articulo property with the
    /// constructor parameter of the same name, so reordering the constructor cannot misalign
    /// values.
    /// </summary>
    public static CatalogoDameArticulosOkArticulo? AModeloDeRespuesta (Abstracciones.B2B.CasosDeUso.Catalogo.ICatalogoDameArticulos.Articulo? p_valor)
    {
        if (p_valor != null)
        {
            return (new CatalogoDameArticulosOkArticulo (p_gaart_cod: p_valor.Gaart_cod, p_gaart_des: p_valor.Gaart_des, p_gaartdes_des: p_valor.Gaartdes_des, p_pr_precio: p_valor.Pr_precio, p_descuento: p_valor.Descuento, p_cantidadDisponible: p_valor.CantidadDisponible, p_disponibilidad: p_valor.Disponibilidad, p_f_disponible: p_valor.F_disponible, p_imagen: p_valor.Imagen, p_cantidadVendida: p_valor.CantidadVendida, p_color: p_valor.Color, p_colorRGB: p_valor.ColorRGB, p_talla: p_valor.Talla, p_clasifProd1: p_valor.ClasifProd1, p_clasifProd2: p_valor.ClasifProd2, p_clasifProd3: p_valor.ClasifProd3, p_clasifProd4: p_valor.ClasifProd4, p_clasifProd5: p_valor.ClasifProd5, p_monedas_cod: p_valor.Monedas_cod, p_monedas_des: p_valor.Monedas_des, p_monedas_iso: p_valor.Monedas_iso, p_pr_neto: p_valor.Pr_neto));
        }
        else
        {
            return (default);
        }
    }

    /// <summary>
    /// Same conversion as AModeloDeRespuesta under another name, with the same null-for-null rule.
    /// </summary>
    public static CatalogoDameArticulosOkArticulo? DeModeloDeCasoDeUso (Abstracciones.B2B.CasosDeUso.Catalogo.ICatalogoDameArticulos.Articulo? p_valor)
    {
        return (AModeloDeRespuesta (p_valor));
    }
}
