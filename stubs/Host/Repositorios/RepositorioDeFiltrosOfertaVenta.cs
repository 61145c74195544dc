// Stand-in of the data layer: the filters of the sales offers list: the customers'
// classifications, the group's offer types (tipos_oferta_venta) and the company's offer states
// (estados_documento of OFERTA_VENTA).
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Api.Procesos.B2B.Contextos;
using Dalrazo.Filtros;
using static Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeFiltrosOfertaVenta;

namespace Dalrazo.Api.Host.Repositorios;

public partial class RepositorioDeFiltrosOfertaVenta(ContextoSPYROVA p_bd) : IRepositorioDeFiltrosOfertaVenta
{
    public IEnumerable<Filtro> DameLista(string p_empgrupo_cod, string p_emp_cod) =>
        FiltrosDeListas.Clasificaciones(p_bd, "CLIENTE", p_empgrupo_cod)
            .Select(f => new Filtro(f.Campo, f.Ggclatip_cod, f.Ggclatip_pad, f.Descripcion, f.Num_sn, f.N_digitos, f.N_decim, f.Ggclasif_cod!, f.Descrip!))
            .ToArray();

    public IEnumerable<Valor> DameValores(string p_empgrupo_cod, string p_emp_cod, string p_campo, Condicion? p_filtros, int? p_pagina, int? p_elementos) =>
        FiltrosDeListas.Valores(p_bd, "CLIENTE", p_empgrupo_cod, p_campo, p_filtros, p_pagina, p_elementos, (c, d, p) => new Valor(c, d, p));

    public IEnumerable<Elemento> DameTipos(string p_empgrupo_cod, string p_emp_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        FiltrosDeListas.Codigos(p_bd.Tabla<TipoOfertaVenta>("tipos_oferta_venta").Where(t => t.Empgrupo_cod == p_empgrupo_cod).Select(t => ((string?)t.Cod, (string?)t.Descrip)),
            p_filtros, p_orden, p_pagina, p_elementos, (c, d) => new Elemento(c, d));

    public IEnumerable<Elemento> DameEstados(string p_empgrupo_cod, string p_emp_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        FiltrosDeListas.Codigos(p_bd.Tabla<EstadoDocumento>("estados_documento").Where(e => e.Documento == "OFERTA_VENTA" && e.Empgrupo_cod == p_empgrupo_cod && e.Emp_cod == p_emp_cod)
                .Select(e => ((string?)e.Cod, (string?)e.Descrip)),
            p_filtros, p_orden, p_pagina, p_elementos, (c, d) => new Elemento(c, d));
}
