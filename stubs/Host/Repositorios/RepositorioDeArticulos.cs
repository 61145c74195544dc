// Stand-in of the data layer: articles, with the prices, discounts and stock of each company and
// customer, their images and related articles.
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Api.Procesos.B2B.Contextos;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Host.Repositorios;

public partial class RepositorioDeArticulos(ContextoSPYROVA p_bd, IHttpContextAccessor p_sesion) : IRepositorioDeArticulos
{
    private List<Articulo> Articulos => p_bd.Tabla<Articulo>("articulos");

    public IEnumerable<IRepositorioDeArticulos.ArticuloIndexa> DameListaArticuloIndexa(string p_empgrupo_cod, string p_emp_cod, string p_cultureInfo, string p_formatoImagen, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(DeLaEmpresa(p_bd, p_empgrupo_cod, p_emp_cod)
            .Select(a => new IRepositorioDeArticulos.ArticuloIndexa(a.Gaart_cod, a.Gaart_des, a.Gaartdes_des, a.Gaartdes_des_md, Imagen(a.Imagen, p_formatoImagen))),
            p_filtros, p_orden, p_pagina, p_elementos);

    public ListadoPaginado<IRepositorioDeArticulos.Articulo> DameLista(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, int? p_gvagente_cod, string p_formatoImagen, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Pagina(Fichas(p_bd, DeLaEmpresa(p_bd, p_empgrupo_cod, p_emp_cod), p_emp_cod, Cliente(p_ggclipr_cod), p_formatoImagen), p_filtros, p_orden, p_pagina, p_elementos);

    public IRepositorioDeArticulos.Articulo DameArticulo(string p_empgrupo_cod, string p_emp_cod, string p_gaart_cod, int p_ggclipr_cod, int? p_gvagente_cod, string p_formatoImagen) =>
        Fichas(p_bd, DeLaEmpresa(p_bd, p_empgrupo_cod, p_emp_cod).Where(a => a.Gaart_cod == p_gaart_cod), p_emp_cod, Cliente(p_ggclipr_cod), p_formatoImagen).Single();

    public IEnumerable<IRepositorioDeArticulos.Imagen> DameListaImagen(string p_empgrupo_cod, string p_emp_cod, string p_gaart_cod, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(p_bd.Tabla<ImagenArticulo>("imagenes_articulo").Where(i => i.Empgrupo_cod == p_empgrupo_cod && i.Gaart_cod == p_gaart_cod).OrderBy(i => i.Orden)
            .Select(i => new IRepositorioDeArticulos.Imagen(Imagen(i.Fichero, "F"), i.Descripcion, i.Observacion)), null, null, p_pagina, p_elementos);

    public ListadoPaginado<IRepositorioDeArticulos.Relacionado> DameListaRelacionados(string p_empgrupo_cod, string p_emp_cod, string p_gaart_cod, int p_ggclipr_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Pagina(Relacionados(p_empgrupo_cod, p_emp_cod, p_gaart_cod, p_ggclipr_cod, "R"), p_filtros, p_orden, p_pagina, p_elementos);

    public IEnumerable<IRepositorioDeArticulos.Relacionado> DameListaAccesorios(string p_empgrupo_cod, string p_emp_cod, string p_gaart_cod, int p_ggclipr_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(Relacionados(p_empgrupo_cod, p_emp_cod, p_gaart_cod, p_ggclipr_cod, "A"), p_filtros, p_orden, p_pagina, p_elementos);

    public IRepositorioDeArticulos.VerificacionArticulo VerificaArticulo(string p_empgrupo_cod, string p_emp_cod, string p_gaart_cod)
    {
        var articulo = Articulos.FirstOrDefault(a => a.Empgrupo_cod == p_empgrupo_cod && a.Gaart_cod == p_gaart_cod);
        if (articulo is null)
            return IRepositorioDeArticulos.VerificacionArticulo.NoExiste;
        if (articulo.Historico)
            return IRepositorioDeArticulos.VerificacionArticulo.Historico;
        return DeLaEmpresa(p_bd, p_empgrupo_cod, p_emp_cod).Contains(articulo)
            ? IRepositorioDeArticulos.VerificacionArticulo.Ok
            : IRepositorioDeArticulos.VerificacionArticulo.NoPermitido;
    }

    private IEnumerable<IRepositorioDeArticulos.Relacionado> Relacionados(string p_empgrupo_cod, string p_emp_cod, string p_gaart_cod, int p_ggclipr_cod, string p_tipo)
    {
        var codigos = p_bd.Tabla<RelacionArticulo>("relaciones_articulo")
            .Where(r => r.Empgrupo_cod == p_empgrupo_cod && r.Gaart_cod == p_gaart_cod && r.Tipo == p_tipo).Select(r => r.Gaart_cod_rel).ToList();
        return Fichas(p_bd, DeLaEmpresa(p_bd, p_empgrupo_cod, p_emp_cod).Where(a => codigos.Contains(a.Gaart_cod)).OrderBy(a => codigos.IndexOf(a.Gaart_cod)), p_emp_cod, Cliente(p_ggclipr_cod), "L")
            .Select(f => new IRepositorioDeArticulos.Relacionado(f.Gaart_cod, f.Gaart_des, f.Gaartdes_des, f.Gaartdes_des_md, f.Pr_precio, f.Descuento, f.CantidadDisponible, f.Disponibilidad, f.F_disponible, f.Imagen, f.Pr_neto)).ToArray();
    }

    /// <summary>The customer named, else the signed-in customer, else none (general prices).</summary>
    private int? Cliente(int p_ggclipr_cod) =>
        p_ggclipr_cod != 0 ? p_ggclipr_cod : p_sesion.Perfil() == "C" ? p_sesion.Codigo() : null;

    /// <summary>The articles the company sells: not historical and with a general price there.</summary>
    internal static IEnumerable<Articulo> DeLaEmpresa(ContextoSPYROVA p_bd, string p_empgrupo_cod, string p_emp_cod)
    {
        var precios = p_bd.Tabla<PrecioArticulo>("precios_articulo");
        return p_bd.Tabla<Articulo>("articulos").Where(a => a.Empgrupo_cod == p_empgrupo_cod && !a.Historico
            && precios.Any(p => p.Empgrupo_cod == p_empgrupo_cod && p.Emp_cod == p_emp_cod && p.Gaart_cod == a.Gaart_cod && p.Ggclipr_cod == null)).ToArray();
    }

    /// <summary>Each article with the customer's price (else the general one) and the company's stock:
    /// D from 10 units, L below, N with none.</summary>
    internal static IRepositorioDeArticulos.Articulo[] Fichas(ContextoSPYROVA p_bd, IEnumerable<Articulo> p_articulos, string p_emp_cod, int? p_ggclipr_cod, string p_formatoImagen)
    {
        var precios = p_bd.Tabla<PrecioArticulo>("precios_articulo");
        var existencias = p_bd.Tabla<ExistenciaArticulo>("existencias_articulo");
        var monedas = p_bd.Tabla<IRepositorioDeMonedas.Moneda>("monedas");
        return p_articulos.Select(a =>
        {
            var delArticulo = precios.Where(p => p.Empgrupo_cod == a.Empgrupo_cod && p.Emp_cod == p_emp_cod && p.Gaart_cod == a.Gaart_cod).ToArray();
            var precio = delArticulo.FirstOrDefault(p => p_ggclipr_cod != null && p.Ggclipr_cod == p_ggclipr_cod) ?? delArticulo.First(p => p.Ggclipr_cod == null);
            var existencia = existencias.FirstOrDefault(e => e.Empgrupo_cod == a.Empgrupo_cod && e.Emp_cod == p_emp_cod && e.Gaart_cod == a.Gaart_cod);
            var cantidad = existencia?.CantidadDisponible ?? 0;
            var moneda = monedas.FirstOrDefault(m => m.Cod == precio.Monedas_cod);
            return new IRepositorioDeArticulos.Articulo(a.Gaart_cod, a.Gaart_des, a.Gaartdes_des, a.Gaartdes_des_md,
                precio.Pr_precio, precio.Descuento, cantidad, cantidad >= 10 ? "D" : cantidad > 0 ? "L" : "N", existencia?.F_disponible,
                Imagen(a.Imagen, p_formatoImagen), null, null, null, null, a.ClasifProd1, a.ClasifProd2, a.ClasifProd3, null, null,
                precio.Monedas_cod, moneda?.Descrip, moneda?.Cod, Importes.DeLinea(1, precio.Pr_precio, precio.Descuento));
        }).ToArray();
    }

    /// <summary>The image's address in the format asked: L list thumbnail, F photo.</summary>
    internal static string? Imagen(string? p_fichero, string p_formatoImagen) =>
        p_fichero is null ? null : $"/imagenes/{p_formatoImagen}/{p_fichero}";
}
