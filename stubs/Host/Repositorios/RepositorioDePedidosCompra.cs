// Stand-in of the data layer: purchase orders with their lines, discounts, surcharges and
// addresses. A supplier user sees only its own orders, an administrator all.
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Api.Procesos.B2B.Contextos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;
using R = Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDePedidosCompra;

namespace Dalrazo.Api.Host.Repositorios;

public class RepositorioDePedidosCompra(ContextoSPYROVA p_bd, IHttpContextAccessor p_http) : IRepositorioDePedidosCompra
{
    private const string Tabla = "pedidos_compra";

    private List<PedidoCompra> Pedidos => p_bd.Tabla<PedidoCompra>(Tabla);

    private PedidoCompra? Busca(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido) =>
        Pedidos.Busca(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido);

    public R.VerificacionPedido Verificapedido(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, R.Permite p_permite) =>
        Busca(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido).Verifica(p_http) switch
        {
            Compras.Acceso.NoExiste => R.VerificacionPedido.NoExiste,
            Compras.Acceso.NoPermitido => R.VerificacionPedido.NoPermitido,
            _ => R.VerificacionPedido.Correcto,
        };

    public R.VerificacionPedido VerificaLinea(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, int p_n_lin, R.Permite p_permite)
    {
        var verificacion = Verificapedido(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, p_permite);
        return verificacion == R.VerificacionPedido.Correcto && DameFichaLinea(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, p_n_lin) is null
            ? R.VerificacionPedido.NoExiste
            : verificacion;
    }

    public IEnumerable<R.Pedido> DameListaPedidos(string p_empgrupo_cod, string p_emp_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(Pedidos.Visibles(p_empgrupo_cod, p_emp_cod, p_http.Usuario()).Select(Modelo), p_filtros, p_orden, p_pagina, p_elementos);

    public R.Pedido DameFichaPedido(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido) =>
        Busca(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido) is { } p ? Modelo(p) : null;

    public IEnumerable<R.Linea> DameListaLineas(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(Lineas(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido), p_filtros, p_orden, p_pagina, p_elementos);

    public R.Linea DameFichaLinea(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, int p_n_lin) =>
        Lineas(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido).FirstOrDefault(l => l.N_lin == p_n_lin);

    public IEnumerable<R.DesRec> DameListaDescuentos(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(DesRec(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, "descuentos"), p_filtros, p_orden, p_pagina, p_elementos);

    public IEnumerable<R.DesRec> DameListaRecargos(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(DesRec(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, "recargos"), p_filtros, p_orden, p_pagina, p_elementos);

    public IEnumerable<R.Direccion> DameListaDirecciones(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(Direcciones(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido), p_filtros, p_orden, p_pagina, p_elementos);

    public R.Direccion DameFichaDeDireccion(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, string p_tipo) =>
        Direcciones(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido).FirstOrDefault(d => d.Tipo == p_tipo)
            ?? throw new NoExisteException($"No existe la dirección {p_tipo} del pedido {p_n_pedido}");

    private IEnumerable<R.Linea> Lineas(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido) =>
        Busca(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido) is not { } p ? [] :
            p_bd.Tabla<LineaCompra>(Tabla + "_lineas").De(p).Select(l => new R.Linea(l.N_lin, l.Gaart_cod, Compras.DescripcionArticulo(p_bd, p.Empgrupo_cod, l.Gaart_cod),
                l.Descrip, l.Gaalmnom_cod, l.Gaalmnom_des, l.C_uni1, l.C_serv1, l.Gaunitip_uni1, l.Gaunitip_uni1_des, l.Pr_precio, l.Pj_dtomed, l.Importe,
                l.F_entrprev, p.Hist_sn, p.Monedas_cod, Compras.DescripcionMoneda(p_bd, p.Monedas_cod), p.Monedas_cod)).ToArray();

    private IEnumerable<R.DesRec> DesRec(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, string p_clase) =>
        Busca(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido) is not { } p ? [] :
            Compras.DescuentosORecargos(p_bd, Tabla, p_clase, p).Select(d => new R.DesRec(d.Fila.Ggdtotip_cod, d.Fila.Ggdtotip_des, d.Base, d.Fila.Pj_dto, d.Importe,
                p.Monedas_cod, Compras.DescripcionMoneda(p_bd, p.Monedas_cod), p.Monedas_cod)).ToArray();

    private IEnumerable<R.Direccion> Direcciones(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido) =>
        Busca(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido) is not { } p ? [] :
            p_bd.Tabla<DireccionCompra>(Tabla + "_direcciones").De(p).Select(d => new R.Direccion(d.Tipo, d.Rsocdir_cod, d.Rsocdir_nom, d.Dir, d.Cod_postal,
                d.Poblac_cod, d.Poblac_nom, d.Provi_cod, d.Provi_nom, d.Paises_cod, d.Paises_nom, d.Telefono, d.Email, d.Telefax)).ToArray();

    /// <summary>The order with its supplier's names and the amounts of its lines.</summary>
    private R.Pedido Modelo(PedidoCompra p)
    {
        var proveedor = Compras.Proveedor(p_bd, p.Empgrupo_cod, p.Ggclipr_cod);
        var importes = Compras.Calcula(p_bd, Tabla, p);
        return new R.Pedido(p.Ggpedtip_cod, p.Ggpedtip_des, p.N_pedido, p.Ggclipr_cod, proveedor?.Ggclipr_nom, null, null,
            p.F_ped, p.Ggestado_cod, p.Ggestado_des, proveedor?.Rsocial_cod, proveedor?.Rsocial_nom, p.Ggmenvio_cod, p.Ggmenvio_des,
            p.Portpag, p.Atte, p.Monedas_cod, Compras.DescripcionMoneda(p_bd, p.Monedas_cod), p.Monedas_cod, importes.Lineas, importes.Dto,
            importes.Rec, importes.Impu, importes.Total, p.Hist_sn, p.Su_ref_ped, p.ClasifPro1, p.ClasifPro2, p.ClasifPro3, p.Comentario);
    }
}
