using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

/// <summary>The catalogue: articles and classifications along the menu levels of the CATALOGO
/// settings. A level list names one classification per level, separated by ';': a code, '+' any
/// value, '-' no value, '*' all.</summary>
public interface IRepositorioDeCatalogo
{
    IEnumerable<Articulo> DameListaCatalogo(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, int? p_gvagente_cod, string p_formatoImagen, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    IEnumerable<Articulo> DameListaCatalogoNivel(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, int? p_gvagente_cod, string p_formatoImagen, string p_lista_gaclasif_cod, Condicion p_filtrosCatalogo, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    /// <summary>The classifications of the first menu level.</summary>
    IEnumerable<Clasificacion> DameListaClasificaciones(string p_empgrupo_cod, string p_emp_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    /// <summary>The classifications of the menu level after the levels listed.</summary>
    IEnumerable<Clasificacion> DameListaClasificacionesNivel(string p_empgrupo_cod, string p_emp_cod, string p_lista_gaclasif_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    /// <summary>The values of the catalogue classification among the articles of the levels listed,
    /// with how many articles have each.</summary>
    IEnumerable<ValorFiltro> DameListaFiltroCatalogo(string p_empgrupo_cod, string p_emp_cod, string p_lista_gaclasif_cod, string p_campo, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos, Condicion p_filtrosClasifProd);

    public record Articulo(string Gaart_cod, string Gaart_des, string Gaartdes_des, string Gaartdes_des_md, decimal? Pr_precio, decimal? Descuento, decimal? CantidadDisponible, string Disponibilidad, DateTime? F_disponible, string Imagen, decimal? CantidadVendida, string Color, string ColorRgb, string Talla, string ClasifProd1, string ClasifProd2, string ClasifProd3, string ClasifProd4, string ClasifProd5, string Monedas_cod, string Monedas_des, string Monedas_iso, decimal? Pr_neto);

    public record Clasificacion(string Gaclasif_cod, string Gaclasif_des, string Imagen);

    public record ValorFiltro(string Cod, string Descrip, string Imagen, decimal? NumeroArticulos);
}
