/*
 * Contract for the articles offered when searching in a document. It returns code, two
 * descriptions and an image in the format asked for, filtered, ordered and paged.
 */
using System.Runtime.Serialization;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos;

/// <summary>The articles offered when searching for one in a document.</summary>
public interface IArticulosDocumentosBusquedas
{
    /// <summary>
    /// The image format comes before the filter, unlike in the article list.
    /// </summary>
    Articulo[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, FormatoImagen p_formatoImagen, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    /// <summary>
    /// Has its own copy of the L and F formats, so this type and the one in the article list are
    /// two separate types.
    /// </summary>
    public enum FormatoImagen
    {
        [EnumMember(Value = "L")] L,
        [EnumMember(Value = "F")] F,
    }

    /// <summary>
    /// No prices or stock; only code, descriptions and image.
    /// </summary>
    public record Articulo(string Gaart_cod, string Gaart_des, string Gaartdes_des, string Imagen);
}
