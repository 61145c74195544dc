// Stand-in of the data layer: the sales offer and order types of each company group, each with the
// state its new documents take (named from the "estados_documento" states of the group).
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Api.Procesos.B2B.Contextos;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Host.Repositorios;

public class RepositorioDeTiposOfertaVenta(ContextoSPYROVA p_bd) : IRepositorioDeTiposOfertaVenta
{
    private IEnumerable<IRepositorioDeTiposOfertaVenta.TipoOfertaVenta> Tipos(string p_empgrupo_cod) =>
        p_bd.Tabla<TipoOfertaVenta>("tipos_oferta_venta").Where(t => t.Empgrupo_cod == p_empgrupo_cod)
            .Select(t => new IRepositorioDeTiposOfertaVenta.TipoOfertaVenta(t.Cod, t.Descrip, t.Ggestado_cod, NombreDeEstado(p_bd, "OFERTA_VENTA", p_empgrupo_cod, t.Ggestado_cod)));

    internal static string? NombreDeEstado(ContextoSPYROVA p_bd, string p_documento, string p_empgrupo_cod, string p_cod) =>
        p_bd.Tabla<EstadoDocumento>("estados_documento").FirstOrDefault(e => e.Documento == p_documento && e.Empgrupo_cod == p_empgrupo_cod && e.Cod == p_cod)?.Descrip;

    public IEnumerable<IRepositorioDeTiposOfertaVenta.TipoOfertaVenta> DameLista(string p_empgrupo_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(Tipos(p_empgrupo_cod), p_filtros, p_orden, p_pagina, p_elementos);

    public IRepositorioDeTiposOfertaVenta.TipoOfertaVenta? DameFicha(string p_empgrupo_cod, string p_cod) =>
        Tipos(p_empgrupo_cod).FirstOrDefault(t => t.Cod == p_cod);
}

public class RepositorioDeTiposPedidoVenta(ContextoSPYROVA p_bd) : IRepositorioDeTiposPedidoVenta
{
    private IEnumerable<IRepositorioDeTiposPedidoVenta.TipoPedidoVenta> Tipos(string p_empgrupo_cod) =>
        p_bd.Tabla<TipoPedidoVenta>("tipos_pedido_venta").Where(t => t.Empgrupo_cod == p_empgrupo_cod)
            .Select(t => new IRepositorioDeTiposPedidoVenta.TipoPedidoVenta(t.Cod, t.Descrip, t.Ggestado_cod, RepositorioDeTiposOfertaVenta.NombreDeEstado(p_bd, "PEDIDO_VENTA", p_empgrupo_cod, t.Ggestado_cod)));

    public IEnumerable<IRepositorioDeTiposPedidoVenta.TipoPedidoVenta> DameLista(string p_empgrupo_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(Tipos(p_empgrupo_cod), p_filtros, p_orden, p_pagina, p_elementos);

    public IRepositorioDeTiposPedidoVenta.TipoPedidoVenta? DameFicha(string p_empgrupo_cod, string p_cod) =>
        Tipos(p_empgrupo_cod).FirstOrDefault(t => t.Cod == p_cod);
}
