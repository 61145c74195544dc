// Stand-in of the data layer: the filters of the articles list: the articles' classifications.
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Procesos.B2B.Contextos;
using Dalrazo.Filtros;
using static Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeFiltrosArticulo;

namespace Dalrazo.Api.Host.Repositorios;

public partial class RepositorioDeFiltrosArticulo(ContextoSPYROVA p_bd) : IRepositorioDeFiltrosArticulo
{
    public IEnumerable<Filtro> DameLista(string p_empgrupo_cod, string p_emp_cod) =>
        FiltrosDeListas.Clasificaciones(p_bd, "ARTICULO", p_empgrupo_cod)
            .Select(f => new Filtro(f.Campo, f.Ggclatip_cod, f.Ggclatip_pad, f.Descripcion, f.Num_sn, f.N_digitos, f.N_decim, f.Ggclasif_cod!, f.Descrip!))
            .ToArray();

    public IEnumerable<Valor> DameValores(string p_empgrupo_cod, string p_emp_cod, string p_campo, Condicion? p_filtros, int? p_pagina, int? p_elementos) =>
        FiltrosDeListas.Valores(p_bd, "ARTICULO", p_empgrupo_cod, p_campo, p_filtros, p_pagina, p_elementos, (c, d, p) => new Valor(c, d, p));
}
