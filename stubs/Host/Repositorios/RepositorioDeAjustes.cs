// Stand-in of the data layer: the settings' lookups. Document types of each group
// ("tipos_documento", "tipos_oferta_venta", "tipos_pedido_venta"), document states
// ("estados_documento") and observation types ("tipos_observacion"). The offer and order types of
// a company are those of its group that its DOCUMENTOS settings list.
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Api.Procesos.B2B.Contextos;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Host.Repositorios;

public class RepositorioDeAjustes(ContextoSPYROVA p_bd) : IRepositorioDeAjustes
{
    private static IEnumerable<IRepositorioDeAjustes.Tipo> Lista(IEnumerable<IRepositorioDeAjustes.Tipo> p_filas, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(p_filas, p_filtros, p_orden, p_pagina, p_elementos);

    private IEnumerable<IRepositorioDeAjustes.Tipo> TiposDocumento(string p_empgrupo_cod, string p_documento) =>
        p_bd.Tabla<TipoDocumento>("tipos_documento").Where(t => t.Empgrupo_cod == p_empgrupo_cod && t.Documento == p_documento)
            .Select(t => new IRepositorioDeAjustes.Tipo(t.Cod, t.Descrip));

    private IEnumerable<IRepositorioDeAjustes.Tipo> Estados(string p_documento, string? p_empgrupo_cod, string? p_emp_cod) =>
        p_bd.Tabla<EstadoDocumento>("estados_documento").Where(e => e.Documento == p_documento && e.Empgrupo_cod == p_empgrupo_cod && e.Emp_cod == p_emp_cod)
            .Select(e => new IRepositorioDeAjustes.Tipo(e.Cod, e.Descrip));

    private IEnumerable<IRepositorioDeAjustes.Tipo> Observaciones(string p_documento) =>
        p_bd.Tabla<TipoObservacion>("tipos_observacion").Where(o => o.Documento == p_documento)
            .Select(o => new IRepositorioDeAjustes.Tipo(o.Cod, o.Descrip));

    private IServicioDeAjustes.AjustesDocumentos Documentos(string p_empgrupo_cod, string p_emp_cod) =>
        new RepositorioDeSeccionesAjustes(p_bd).DameValores<IServicioDeAjustes.AjustesDocumentos>(p_empgrupo_cod, p_emp_cod, "DOCUMENTOS");

    public IEnumerable<IRepositorioDeAjustes.Ajuste> DameLista() =>
        p_bd.Tabla<Ajuste>("ajustes").Select(a => new IRepositorioDeAjustes.Ajuste(a.Categoria, a.Seccion)).ToArray();

    public IEnumerable<IRepositorioDeAjustes.Tipo> DameListaTiposAlbaranCompra(string p_empgrupo_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        Lista(TiposDocumento(p_empgrupo_cod, "ALBARAN_COMPRA"), p_filtros, p_orden, p_pagina, p_elementos);

    public IEnumerable<IRepositorioDeAjustes.Tipo> DameListaTiposFacturaCompra(string p_empgrupo_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        Lista(TiposDocumento(p_empgrupo_cod, "FACTURA_COMPRA"), p_filtros, p_orden, p_pagina, p_elementos);

    public IEnumerable<IRepositorioDeAjustes.Tipo> DameListaTiposPedidoCompra(string p_empgrupo_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        Lista(TiposDocumento(p_empgrupo_cod, "PEDIDO_COMPRA"), p_filtros, p_orden, p_pagina, p_elementos);

    public IEnumerable<IRepositorioDeAjustes.Tipo> DameListaTiposEstadoCompra(Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        Lista(Estados("COMPRA", null, null), p_filtros, p_orden, p_pagina, p_elementos);

    public IEnumerable<IRepositorioDeAjustes.Tipo> DameListaTiposEstadosOfertaVenta(string p_empgrupo_cod, string p_emp_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        Lista(Estados("OFERTA_VENTA", p_empgrupo_cod, p_emp_cod), p_filtros, p_orden, p_pagina, p_elementos);

    public IEnumerable<IRepositorioDeAjustes.Tipo> DameListaTiposEstadosPedidoVenta(string p_empgrupo_cod, string p_emp_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        Lista(Estados("PEDIDO_VENTA", p_empgrupo_cod, p_emp_cod), p_filtros, p_orden, p_pagina, p_elementos);

    public IEnumerable<IRepositorioDeAjustes.Tipo> DameListaTiposObservacionAlbaranCompra(Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        Lista(Observaciones("ALBARAN_COMPRA"), p_filtros, p_orden, p_pagina, p_elementos);

    public IEnumerable<IRepositorioDeAjustes.Tipo> DameListaTiposObservacionAlbaranVenta(Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        Lista(Observaciones("ALBARAN_VENTA"), p_filtros, p_orden, p_pagina, p_elementos);

    public IEnumerable<IRepositorioDeAjustes.Tipo> DameListaTiposObservacionPedidoCompra(Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        Lista(Observaciones("PEDIDO_COMPRA"), p_filtros, p_orden, p_pagina, p_elementos);

    public IEnumerable<IRepositorioDeAjustes.Tipo> DameListaTiposObservacionProveedor(Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        Lista(Observaciones("PROVEEDOR"), p_filtros, p_orden, p_pagina, p_elementos);

    public IEnumerable<IRepositorioDeAjustes.Tipo> DameListaTiposOfertasVenta(string p_empgrupo_cod, string p_emp_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos)
    {
        var listados = Documentos(p_empgrupo_cod, p_emp_cod).Documentos.TipoOferta;
        return Lista(p_bd.Tabla<TipoOfertaVenta>("tipos_oferta_venta").Where(t => t.Empgrupo_cod == p_empgrupo_cod && listados.Contains(t.Cod))
            .Select(t => new IRepositorioDeAjustes.Tipo(t.Cod, t.Descrip)), p_filtros, p_orden, p_pagina, p_elementos);
    }

    public IEnumerable<IRepositorioDeAjustes.Tipo> DameListaTiposPedidoVenta(string p_empgrupo_cod, string p_emp_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos)
    {
        var listados = Documentos(p_empgrupo_cod, p_emp_cod).Documentos.TipoPedido;
        return Lista(p_bd.Tabla<TipoPedidoVenta>("tipos_pedido_venta").Where(t => t.Empgrupo_cod == p_empgrupo_cod && listados.Contains(t.Cod))
            .Select(t => new IRepositorioDeAjustes.Tipo(t.Cod, t.Descrip)), p_filtros, p_orden, p_pagina, p_elementos);
    }
}
