// Stand-in of the data layer: the catalogue. Its menu levels and its filter classification are the
// classification types the company's CATALOGO settings name; each type's values sit in one of the
// articles' ClasifProdN columns (clasificaciones_articulo.Clasif).
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Api.Procesos.B2B.Contextos;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Host.Repositorios;

public class RepositorioDeCatalogo(ContextoSPYROVA p_bd, IHttpContextAccessor p_sesion, IRepositorioDeSeccionesAjustes p_ajustes) : IRepositorioDeCatalogo
{
    public IEnumerable<IRepositorioDeCatalogo.Articulo> DameListaCatalogo(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, int? p_gvagente_cod, string p_formatoImagen, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(Articulos(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_formatoImagen, RepositorioDeArticulos.DeLaEmpresa(p_bd, p_empgrupo_cod, p_emp_cod)), p_filtros, p_orden, p_pagina, p_elementos);

    public IEnumerable<IRepositorioDeCatalogo.Articulo> DameListaCatalogoNivel(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, int? p_gvagente_cod, string p_formatoImagen, string p_lista_gaclasif_cod, Condicion p_filtrosCatalogo, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(Articulos(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_formatoImagen, DelNivel(p_empgrupo_cod, p_emp_cod, p_lista_gaclasif_cod))
            .Where(a => p_filtrosCatalogo?.Cumple(a) ?? true), p_filtros, p_orden, p_pagina, p_elementos);

    public IEnumerable<IRepositorioDeCatalogo.Clasificacion> DameListaClasificaciones(string p_empgrupo_cod, string p_emp_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(Valores(p_empgrupo_cod, Ajustes(p_empgrupo_cod, p_emp_cod).ClasificacionMenu[0].ClatipMenu)
            .Select(c => new IRepositorioDeCatalogo.Clasificacion(c.Gaclasif_cod, c.Gaclasif_des, c.Imagen)), p_filtros, p_orden, p_pagina, p_elementos);

    public IEnumerable<IRepositorioDeCatalogo.Clasificacion> DameListaClasificacionesNivel(string p_empgrupo_cod, string p_emp_cod, string p_lista_gaclasif_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
    {
        var menu = Ajustes(p_empgrupo_cod, p_emp_cod).ClasificacionMenu;
        var nivel = p_lista_gaclasif_cod.Split(';').Length;
        var valores = nivel < menu.Length ? Valores(p_empgrupo_cod, menu[nivel].ClatipMenu) : [];
        var articulos = DelNivel(p_empgrupo_cod, p_emp_cod, p_lista_gaclasif_cod);
        return Consulta.Aplica(valores.Where(v => articulos.Any(a => ClasifProd(a, v.Clasif) == v.Gaclasif_cod))
            .Select(c => new IRepositorioDeCatalogo.Clasificacion(c.Gaclasif_cod, c.Gaclasif_des, c.Imagen)), p_filtros, p_orden, p_pagina, p_elementos);
    }

    public IEnumerable<IRepositorioDeCatalogo.ValorFiltro> DameListaFiltroCatalogo(string p_empgrupo_cod, string p_emp_cod, string p_lista_gaclasif_cod, string p_campo, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos, Condicion p_filtrosClasifProd)
    {
        var articulos = Articulos(p_empgrupo_cod, p_emp_cod, 0, "L", DelNivel(p_empgrupo_cod, p_emp_cod, p_lista_gaclasif_cod))
            .Where(a => p_filtrosClasifProd?.Cumple(a) ?? true).ToArray();
        var valores = Valores(p_empgrupo_cod, Ajustes(p_empgrupo_cod, p_emp_cod).ClasificacionCatalogo[0].ClatipCat)
            .Select(v => new IRepositorioDeCatalogo.ValorFiltro(v.Gaclasif_cod, v.Gaclasif_des, v.Imagen,
                articulos.Count(a => new[] { a.ClasifProd1, a.ClasifProd2, a.ClasifProd3, a.ClasifProd4, a.ClasifProd5 }[v.Clasif - 1] == v.Gaclasif_cod)))
            .Where(v => v.NumeroArticulos > 0);
        return Consulta.Aplica(valores, p_filtros, p_orden, p_pagina, p_elementos);
    }

    private IServicioDeAjustes.AjustesCatalogo.AjustesMenu Ajustes(string p_empgrupo_cod, string p_emp_cod) =>
        p_ajustes.DameValores<IServicioDeAjustes.AjustesCatalogo>(p_empgrupo_cod, p_emp_cod, "CATALOGO").Menu;

    private ClasificacionArticulo[] Valores(string p_empgrupo_cod, string p_gaclatip_cod) =>
        p_bd.Tabla<ClasificacionArticulo>("clasificaciones_articulo").Where(c => c.Empgrupo_cod == p_empgrupo_cod && c.Gaclatip_cod == p_gaclatip_cod).ToArray();

    private static string? ClasifProd(Articulo p_articulo, int p_clasif) =>
        new[] { p_articulo.ClasifProd1, p_articulo.ClasifProd2, p_articulo.ClasifProd3 }[p_clasif - 1];

    /// <summary>The company's articles on the menu path: the i-th code of the list is the value of
    /// the i-th menu level ('+' any, '-' none, '*' all).</summary>
    private Articulo[] DelNivel(string p_empgrupo_cod, string p_emp_cod, string p_lista_gaclasif_cod)
    {
        var menu = Ajustes(p_empgrupo_cod, p_emp_cod).ClasificacionMenu;
        var tipos = p_bd.Tabla<ClasificacionArticulo>("clasificaciones_articulo").Where(c => c.Empgrupo_cod == p_empgrupo_cod)
            .GroupBy(c => c.Gaclatip_cod).ToDictionary(g => g.Key, g => g.First().Clasif);
        var lista = p_lista_gaclasif_cod.Split(';');
        return RepositorioDeArticulos.DeLaEmpresa(p_bd, p_empgrupo_cod, p_emp_cod).Where(a => lista.Select((codigo, nivel) =>
        {
            var valor = nivel < menu.Length && tipos.TryGetValue(menu[nivel].ClatipMenu, out var clasif) ? ClasifProd(a, clasif) : null;
            return codigo switch { "*" => true, "+" => valor != null, "-" => valor == null, _ => valor == codigo };
        }).All(c => c)).ToArray();
    }

    private IEnumerable<IRepositorioDeCatalogo.Articulo> Articulos(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, string p_formatoImagen, IEnumerable<Articulo> p_articulos) =>
        RepositorioDeArticulos.Fichas(p_bd, p_articulos, p_emp_cod, p_ggclipr_cod != 0 ? p_ggclipr_cod : p_sesion.Perfil() == "C" ? p_sesion.Codigo() : null, p_formatoImagen)
            .Select(f => new IRepositorioDeCatalogo.Articulo(f.Gaart_cod, f.Gaart_des, f.Gaartdes_des, f.Gaartdes_des_md, f.Pr_precio, f.Descuento, f.CantidadDisponible, f.Disponibilidad, f.F_disponible, f.Imagen,
                f.CantidadVendida, f.Color, f.ColorRgb, f.Talla, f.ClasifProd1, f.ClasifProd2, f.ClasifProd3, f.ClasifProd4, f.ClasifProd5, f.Monedas_cod, f.Monedas_des, f.Monedas_iso, f.Pr_neto));
}
