// Stand-in of the data layer: articles.
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Api.Procesos.B2B.Contextos;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Host.Repositorios;

public partial class RepositorioDeArticulos(ContextoSPYROVA p_bd) : IRepositorioDeArticulos
{
    private List<Articulo> Articulos => p_bd.Tabla<Articulo>("articulos");

    public IEnumerable<IRepositorioDeArticulos.ArticuloIndexa> DameListaArticuloIndexa(string p_empgrupo_cod, string p_emp_cod, string p_cultureInfo, string p_formatoImagen, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(Articulos.Where(a => a.Empgrupo_cod == p_empgrupo_cod)
            .Select(a => new IRepositorioDeArticulos.ArticuloIndexa(a.Gaart_cod, a.Gaart_des, a.Gaartdes_des, a.Gaartdes_des_md, a.Imagen)),
            p_filtros, p_orden, p_pagina, p_elementos);
}
