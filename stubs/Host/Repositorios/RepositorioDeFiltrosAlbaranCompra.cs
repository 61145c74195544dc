// Stand-in of the data layer: the filters of the purchase delivery notes list: the suppliers'
// classifications, and the types and states the company's notes hold.
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Api.Procesos.B2B.Contextos;
using Dalrazo.Filtros;
using static Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeFiltrosAlbaranCompra;

namespace Dalrazo.Api.Host.Repositorios;

public partial class RepositorioDeFiltrosAlbaranCompra(ContextoSPYROVA p_bd) : IRepositorioDeFiltrosAlbaranCompra
{
    private IEnumerable<AlbaranCompra> Albaranes(string p_empgrupo_cod, string p_emp_cod) =>
        p_bd.Tabla<AlbaranCompra>("albaranes_compra").Where(a => a.Empgrupo_cod == p_empgrupo_cod && a.Emp_cod == p_emp_cod);

    public IEnumerable<Filtro> DameLista(string p_empgrupo_cod, string p_emp_cod) =>
        FiltrosDeListas.Clasificaciones(p_bd, "PROVEEDOR", p_empgrupo_cod)
            .Select(f => new Filtro(f.Campo, f.Ggclatip_cod, f.Ggclatip_pad, f.Descripcion, f.Num_sn, f.N_digitos, f.N_decim, f.Ggclasif_cod!, f.Descrip!))
            .ToArray();

    public IEnumerable<Valor> DameValores(string p_empgrupo_cod, string p_emp_cod, string p_campo, Condicion? p_filtros, int? p_pagina, int? p_elementos) =>
        FiltrosDeListas.Valores(p_bd, "PROVEEDOR", p_empgrupo_cod, p_campo, p_filtros, p_pagina, p_elementos, (c, d, p) => new Valor(c, d, p));

    public IEnumerable<Elemento> DameTipos(string p_empgrupo_cod, string p_emp_cod, Condicion? p_cond, Ordenacion? p_ord, int? p_pagina, int? p_pagina_longitud) =>
        FiltrosDeListas.Codigos(Albaranes(p_empgrupo_cod, p_emp_cod).Select(a => ((string?)a.Ggalbtip_cod, a.Ggalbtip_des)), p_cond, p_ord, p_pagina, p_pagina_longitud, (c, d) => new Elemento(c, d));

    public IEnumerable<Elemento> DameEstados(string p_empgrupo_cod, string p_emp_cod, Condicion? p_cond, Ordenacion? p_ord, int? p_pagina, int? p_pagina_longitud) =>
        FiltrosDeListas.Codigos(Albaranes(p_empgrupo_cod, p_emp_cod).Select(a => ((string?)a.Ggestado_cod, a.Ggestado_des)), p_cond, p_ord, p_pagina, p_pagina_longitud, (c, d) => new Elemento(c, d));
}
