// Stand-in of the data layer: the settings' plain lookup lists (observation types, document types
// of a group, discount and customer state types, classification types and their values).
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Api.Procesos.B2B.Contextos;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Host.Repositorios;

public class RepositorioDeTipoObservacionesArticulo(ContextoSPYROVA p_bd) : IRepositorioDeTipoObservacionesArticulo
{
    public IEnumerable<IRepositorioDeTipoObservacionesArticulo.TipoObservacion> DameLista(Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(p_bd.Tabla<TipoObservacion>("tipos_observacion").Where(o => o.Documento == "ARTICULO")
            .Select(o => new IRepositorioDeTipoObservacionesArticulo.TipoObservacion(o.Cod, o.Descrip)), p_filtros, p_orden, p_pagina, p_elementos);
}

public class RepositorioDeTipoObservacionesCliente(ContextoSPYROVA p_bd) : IRepositorioDeTipoObservacionesCliente
{
    public IEnumerable<IRepositorioDeTipoObservacionesCliente.TipoObservacion> DameLista(Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(p_bd.Tabla<TipoObservacion>("tipos_observacion").Where(o => o.Documento == "CLIENTE")
            .Select(o => new IRepositorioDeTipoObservacionesCliente.TipoObservacion(o.Cod, o.Descrip)), p_filtros, p_orden, p_pagina, p_elementos);
}

public class RepositorioDeTipoObservacionesOferta(ContextoSPYROVA p_bd) : IRepositorioDeTipoObservacionesOferta
{
    public IEnumerable<IRepositorioDeTipoObservacionesOferta.TipoObservacion> DameLista(Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(p_bd.Tabla<TipoObservacion>("tipos_observacion").Where(o => o.Documento == "OFERTA_VENTA")
            .Select(o => new IRepositorioDeTipoObservacionesOferta.TipoObservacion(o.Cod, o.Descrip)), p_filtros, p_orden, p_pagina, p_elementos);
}

public class RepositorioDeTipoObservacionesPedido(ContextoSPYROVA p_bd) : IRepositorioDeTipoObservacionesPedido
{
    public IEnumerable<IRepositorioDeTipoObservacionesPedido.TipoObservacion> DameLista(Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(p_bd.Tabla<TipoObservacion>("tipos_observacion").Where(o => o.Documento == "PEDIDO_VENTA")
            .Select(o => new IRepositorioDeTipoObservacionesPedido.TipoObservacion(o.Cod, o.Descrip)), p_filtros, p_orden, p_pagina, p_elementos);
}

public class RepositorioDeTiposAlbaranVenta(ContextoSPYROVA p_bd) : IRepositorioDeTiposAlbaranVenta
{
    public IEnumerable<IRepositorioDeTiposAlbaranVenta.TipoAlbaranVenta> DameLista(string p_empgrupo_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(p_bd.Tabla<TipoDocumento>("tipos_documento").Where(t => t.Empgrupo_cod == p_empgrupo_cod && t.Documento == "ALBARAN_VENTA")
            .Select(t => new IRepositorioDeTiposAlbaranVenta.TipoAlbaranVenta(t.Cod, t.Descrip)), p_filtros, p_orden, p_pagina, p_elementos);
}

public class RepositorioDeTiposFacturaVenta(ContextoSPYROVA p_bd) : IRepositorioDeTiposFacturaVenta
{
    public IEnumerable<IRepositorioDeTiposFacturaVenta.TipoFacturaVenta> DameLista(string p_empgrupo_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(p_bd.Tabla<TipoDocumento>("tipos_documento").Where(t => t.Empgrupo_cod == p_empgrupo_cod && t.Documento == "FACTURA_VENTA")
            .Select(t => new IRepositorioDeTiposFacturaVenta.TipoFacturaVenta(t.Cod, t.Descrip)), p_filtros, p_orden, p_pagina, p_elementos);
}

public class RepositorioDeTiposDescuentosVenta(ContextoSPYROVA p_bd) : IRepositorioDeTiposDescuentosVenta
{
    public IEnumerable<IRepositorioDeTiposDescuentosVenta.TipoDescuentoVenta> DameLista(Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(p_bd.Tabla<TipoDescuentoVenta>("tipos_descuento_venta")
            .Select(t => new IRepositorioDeTiposDescuentosVenta.TipoDescuentoVenta(t.Cod, t.Descrip)), p_filtros, p_orden, p_pagina, p_elementos);
}

public class RepositorioDeTiposEstadoCliente(ContextoSPYROVA p_bd) : IRepositorioDeTiposEstadoCliente
{
    public IEnumerable<IRepositorioDeTiposEstadoCliente.TipoEstadoCliente> DameLista(Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(p_bd.Tabla<TipoEstadoCliente>("tipos_estado_cliente")
            .Select(t => new IRepositorioDeTiposEstadoCliente.TipoEstadoCliente(t.Cod, t.Descrip)), p_filtros, p_orden, p_pagina, p_elementos);
}

public class RepositorioDeEstadosOfertasVenta(ContextoSPYROVA p_bd) : IRepositorioDeEstadosOfertasVenta
{
    // The offer states of every company, each code once.
    public IEnumerable<IRepositorioDeEstadosOfertasVenta.Estado> DameLista(Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(p_bd.Tabla<EstadoDocumento>("estados_documento").Where(e => e.Documento == "OFERTA_VENTA").DistinctBy(e => e.Cod)
            .Select(e => new IRepositorioDeEstadosOfertasVenta.Estado(e.Cod, e.Descrip)), p_filtros, p_orden, p_pagina, p_elementos);
}

public class RepositorioDeTiposClasificacionArticulo(ContextoSPYROVA p_bd) : IRepositorioDeTiposClasificacionArticulo
{
    public IEnumerable<IRepositorioDeTiposClasificacionArticulo.TipoClasificacion> DameLista(Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(p_bd.Tabla<TipoClasificacionArticulo>("tipos_clasificacion_articulo")
            .Select(t => new IRepositorioDeTiposClasificacionArticulo.TipoClasificacion(t.Cod, t.Descrip, t.Codlibre_sn, t.Num_sn, t.N_digitos, t.N_decim, t.Gaclatip_pad)),
            p_filtros, p_orden, p_pagina, p_elementos);
}

public class RepositorioDeTiposClasificacionCliente(ContextoSPYROVA p_bd) : IRepositorioDeTiposClasificacionCliente
{
    public IEnumerable<IRepositorioDeTiposClasificacionCliente.TipoClasificacion> DameLista(Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(p_bd.Tabla<TipoClasificacionCliente>("tipos_clasificacion_cliente")
            .Select(t => new IRepositorioDeTiposClasificacionCliente.TipoClasificacion(t.Cod, t.Descrip, t.Codlibre_sn, t.Num_sn, t.N_digitos, t.N_decim, t.Ggclatip_pad)),
            p_filtros, p_orden, p_pagina, p_elementos);
}

public class RepositorioDeValoresClasificacionArticulo(ContextoSPYROVA p_bd) : IRepositorioDeValoresClasificacionArticulo
{
    public IEnumerable<IRepositorioDeValoresClasificacionArticulo.ValorClasificacion> DameLista(string? p_gaclatip_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(p_bd.Tabla<ValorClasificacionArticulo>("valores_clasificacion_articulo").Where(v => p_gaclatip_cod is null || v.Gaclatip_cod == p_gaclatip_cod)
            .Select(v => new IRepositorioDeValoresClasificacionArticulo.ValorClasificacion(v.Cod, v.Descrip)), p_filtros, p_orden, p_pagina, p_elementos);
}

public class RepositorioDeValoresClasificacionCliente(ContextoSPYROVA p_bd) : IRepositorioDeValoresClasificacionCliente
{
    public IEnumerable<IRepositorioDeValoresClasificacionCliente.ValorClasificacion> DameLista(string? p_ggclatip_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(p_bd.Tabla<ValorClasificacionCliente>("valores_clasificacion_cliente").Where(v => p_ggclatip_cod is null || v.Ggclatip_cod == p_ggclatip_cod)
            .Select(v => new IRepositorioDeValoresClasificacionCliente.ValorClasificacion(v.Cod, v.Descrip)), p_filtros, p_orden, p_pagina, p_elementos);
}
