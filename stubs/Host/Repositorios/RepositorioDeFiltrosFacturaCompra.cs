// Stand-in of the data layer: the filters of the purchase invoices list: the suppliers'
// classifications and the types the company's invoices hold.
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Api.Procesos.B2B.Contextos;
using Dalrazo.Filtros;
using static Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeFiltrosFacturaCompra;

namespace Dalrazo.Api.Host.Repositorios;

public partial class RepositorioDeFiltrosFacturaCompra(ContextoSPYROVA p_bd) : IRepositorioDeFiltrosFacturaCompra
{
    public IEnumerable<Filtro> DameLista(string p_empgrupo_cod, string p_emp_cod) =>
        FiltrosDeListas.Clasificaciones(p_bd, "PROVEEDOR", p_empgrupo_cod)
            .Select(f => new Filtro(f.Campo, f.Ggclatip_cod, f.Ggclatip_pad, f.Descripcion, f.Num_sn, f.N_digitos, f.N_decim, f.Ggclasif_cod!, f.Descrip!))
            .ToArray();

    public IEnumerable<Valor> DameValores(string p_empgrupo_cod, string p_emp_cod, string p_campo, Condicion? p_filtros, int? p_pagina, int? p_elementos) =>
        FiltrosDeListas.Valores(p_bd, "PROVEEDOR", p_empgrupo_cod, p_campo, p_filtros, p_pagina, p_elementos, (c, d, p) => new Valor(c, d, p));

    public IEnumerable<Elemento> DameTipos(string p_empgrupo_cod, string p_emp_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        FiltrosDeListas.Codigos(p_bd.Tabla<FacturaCompra>("facturas_compra").Where(f => f.Empgrupo_cod == p_empgrupo_cod && f.Emp_cod == p_emp_cod).Select(f => ((string?)f.Factutipo_cod, f.Factutipo_des)),
            p_filtros, p_orden, p_pagina, p_elementos, (c, d) => new Elemento(c, d));
}
