using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

public partial interface IRepositorioDeArticulos
{
    /// <summary>The articles of the company as the search index reads them, in the language given.</summary>
    IEnumerable<ArticuloIndexa> DameListaArticuloIndexa(string p_empgrupo_cod, string p_emp_cod, string p_cultureInfo, string p_formatoImagen, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record ArticuloIndexa(string Gaart_cod, string Gaart_des, string Gaartdes_des, string Gaartdes_des_md, string Imagen);
}
