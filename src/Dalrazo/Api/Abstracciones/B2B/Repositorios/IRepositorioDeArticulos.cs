using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

public partial interface IRepositorioDeArticulos
{
    /// <summary>The articles of the company as the search index reads them, in the language given.</summary>
    IEnumerable<ArticuloIndexa> DameListaArticuloIndexa(string p_empgrupo_cod, string p_emp_cod, string p_cultureInfo, string p_formatoImagen, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    /// <summary>One page of the company's articles with the prices and stock of the customer (0: the
    /// signed-in customer, if any).</summary>
    ListadoPaginado<Articulo> DameLista(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, int? p_gvagente_cod, string p_formatoImagen, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    /// <summary>One article, as DameLista gives it.</summary>
    Articulo DameArticulo(string p_empgrupo_cod, string p_emp_cod, string p_gaart_cod, int p_ggclipr_cod, int? p_gvagente_cod, string p_formatoImagen);

    IEnumerable<Imagen> DameListaImagen(string p_empgrupo_cod, string p_emp_cod, string p_gaart_cod, int? p_pagina, int? p_elementos);

    ListadoPaginado<Relacionado> DameListaRelacionados(string p_empgrupo_cod, string p_emp_cod, string p_gaart_cod, int p_ggclipr_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    IEnumerable<Relacionado> DameListaAccesorios(string p_empgrupo_cod, string p_emp_cod, string p_gaart_cod, int p_ggclipr_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    VerificacionArticulo VerificaArticulo(string p_empgrupo_cod, string p_emp_cod, string p_gaart_cod);

    /// <summary>Callers read a valid article as Ok, Correcto or OK; one the company does not sell as
    /// NoPermitido or NoVisiblePorCliente.</summary>
    public enum VerificacionArticulo { Ok, NoExiste, NoPermitido, Historico, CorrectoSinControlStock, Correcto = Ok, OK = Ok, NoVisiblePorCliente = NoPermitido }

    public record ArticuloIndexa(string Gaart_cod, string Gaart_des, string Gaartdes_des, string Gaartdes_des_md, string Imagen);

    public record Articulo(string Gaart_cod, string Gaart_des, string Gaartdes_des, string Gaartdes_des_md, decimal? Pr_precio, decimal? Descuento, decimal? CantidadDisponible, string Disponibilidad, DateTime? F_disponible, string Imagen, decimal? CantidadVendida, string Color, string ColorRgb, string Talla, string ClasifProd1, string ClasifProd2, string ClasifProd3, string ClasifProd4, string ClasifProd5, string Monedas_cod, string Monedas_des, string Monedas_iso, decimal? Pr_neto);

    public record Relacionado(string Gaart_cod, string Gaart_des, string Gaartdes_des, string Gaartdes_des_md, decimal? Pr_precio, decimal? Descuento, decimal? CantidadDisponible, string Disponibilidad, DateTime? F_disponible, string Imagen, decimal? Pr_neto);

    public record Imagen(string Url, string Descripcion, string Observacion);

    public enum VerificacionArticuloDocum { Permitido, NoExiste, NoPermitido, ArticuloHistorico, NoPermitidaArticuloDocum, NoPermitidaArticuloLote }

    /// <summary>Whether the customer may order the quantity of the article at the date; with the
    /// warehouse at fault when a lot check fails.</summary>
    (VerificacionArticuloDocum, string) VerificaArticuloDocumCli(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, string p_gaart_cod, decimal p_c_uni1, DateTime p_f_documento);
}
