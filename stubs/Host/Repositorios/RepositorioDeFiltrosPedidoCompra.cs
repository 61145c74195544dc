// Stand-in of the data layer: the filters of the purchase orders list: the suppliers'
// classifications, and the types and states the company's orders hold.
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Api.Procesos.B2B.Contextos;
using Dalrazo.Filtros;
using static Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeFiltrosPedidoCompra;

namespace Dalrazo.Api.Host.Repositorios;

public partial class RepositorioDeFiltrosPedidoCompra(ContextoSPYROVA p_bd) : IRepositorioDeFiltrosPedidoCompra
{
    private IEnumerable<PedidoCompra> Pedidos(string p_empgrupo_cod, string p_emp_cod) =>
        p_bd.Tabla<PedidoCompra>("pedidos_compra").Where(p => p.Empgrupo_cod == p_empgrupo_cod && p.Emp_cod == p_emp_cod);

    public IEnumerable<Filtro> DameListaClatip(string p_empgrupo_cod, string p_emp_cod) =>
        FiltrosDeListas.Clasificaciones(p_bd, "PROVEEDOR", p_empgrupo_cod)
            .Select(f => new Filtro(f.Campo, f.Ggclatip_cod, f.Ggclatip_pad, f.Descripcion, f.Num_sn, f.N_digitos, f.N_decim, f.Ggclasif_cod!, f.Descrip!))
            .ToArray();

    public IEnumerable<Valor> DameValoresFiltros(string p_empgrupo_cod, string p_emp_cod, string p_campo, Condicion? p_filtros, int? p_pagina, int? p_elementos) =>
        FiltrosDeListas.Valores(p_bd, "PROVEEDOR", p_empgrupo_cod, p_campo, p_filtros, p_pagina, p_elementos, (c, d, p) => new Valor(c, d, p));

    public IEnumerable<Elemento> DameTiposPedido(string p_empgrupo_cod, string p_emp_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        FiltrosDeListas.Codigos(Pedidos(p_empgrupo_cod, p_emp_cod).Select(p => ((string?)p.Ggpedtip_cod, p.Ggpedtip_des)), p_filtros, p_orden, p_pagina, p_elementos, (c, d) => new Elemento(c, d));

    public IEnumerable<Elemento> DameEstados(string p_empgrupo_cod, string p_emp_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        FiltrosDeListas.Codigos(Pedidos(p_empgrupo_cod, p_emp_cod).Select(p => ((string?)p.Ggestado_cod, p.Ggestado_des)), p_filtros, p_orden, p_pagina, p_elementos, (c, d) => new Elemento(c, d));
}
