// Stand-in of the data layer: the filters of the sales invoices' due dates list: the customers' classifications, the invoice types and the collection states the company's due dates hold.
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Api.Procesos.B2B.Contextos;
using Dalrazo.Filtros;
using static Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeFiltrosVencimientosFacturaVenta;

namespace Dalrazo.Api.Host.Repositorios;

public partial class RepositorioDeFiltrosVencimientosFacturaVenta(ContextoSPYROVA p_bd) : IRepositorioDeFiltrosVencimientosFacturaVenta
{
    public IEnumerable<Filtro> DameLista(string p_empgrupo_cod, string p_emp_cod) =>
        FiltrosDeListas.Clasificaciones(p_bd, "CLIENTE", p_empgrupo_cod)
            .Select(f => new Filtro(f.Campo, f.Ggclatip_cod, f.Ggclatip_pad, f.Descripcion, f.Num_sn, f.N_digitos, f.N_decim, f.Ggclasif_cod!, f.Descrip!))
            .ToArray();

    public IEnumerable<Elemento> DameTipos(string p_empgrupo_cod, string p_emp_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        FiltrosDeListas.Codigos(p_bd.Tabla<FacturaVenta>("facturas_venta").Where(f => f.Empgrupo_cod == p_empgrupo_cod && f.Emp_cod == p_emp_cod).Select(f => ((string?)f.Factutipo_cod, (string?)f.Factutipo_des)),
            p_filtros, p_orden, p_pagina, p_elementos, (c, d) => new Elemento(c, d));

    public IEnumerable<Elemento> DameEstados(string p_empgrupo_cod, string p_emp_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        FiltrosDeListas.Codigos(p_bd.Tabla<VencimientoFacturaVenta>("vencimientos_facturas_venta").Where(v => v.Empgrupo_cod == p_empgrupo_cod && v.Emp_cod == p_emp_cod).Select(v => ((string?)v.Cfestado_cod, (string?)v.Cfestado_des)),
            p_filtros, p_orden, p_pagina, p_elementos, (c, d) => new Elemento(c, d));
}
