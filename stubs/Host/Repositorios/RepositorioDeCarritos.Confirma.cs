// Stand-in of the data layer: the confirmation of a shopping cart, which writes a sales order
// (header, lines, shipping and invoicing addresses) into the sales orders tables and empties the
// cart; the order is then read back through the sales orders repository.
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Modelos;

namespace Dalrazo.Api.Host.Repositorios;

public partial class RepositorioDeCarritos
{
    public IRepositorioDeCarritos.PedidoConfirmado ConfirmaCarrito(string p_empgrupo_cod, string p_emp_cod, IdUsuario p_id, string p_comentario, string p_rsocdir_cod, string p_su_ref_ped)
    {
        var items = DelCarrito(p_empgrupo_cod, p_emp_cod, p_id).ToArray();
        if (items.Length == 0)
            throw new ParametrosIncorrectosException("El carrito está vacío");
        var cliente = Cliente(p_id) is { } codigo
            ? p_bd.Tabla<Cliente>("clientes").FirstOrDefault(c => c.Empgrupo_cod == p_empgrupo_cod && c.Ggclipr_cod == codigo && c.Empresas.Contains(p_emp_cod))
            : null;
        if (cliente is null)
            throw new NoPermitidoException($"El usuario no es cliente de la empresa {p_emp_cod}");

        // The order type of the cart's offer type (DOCUMENTOS settings), in the state of that type.
        var tipoOferta = p_ajustes.DameValores<IServicioDeAjustes.AjustesDocumentos>(p_empgrupo_cod, p_emp_cod, "DOCUMENTOS").Carrito.TipoOferta;
        var ggpedtip_cod = p_bd.Tabla<TipoOfertaVenta>("tipos_oferta_venta").FirstOrDefault(t => t.Empgrupo_cod == p_empgrupo_cod && t.Cod == tipoOferta)?.Ggpedtip_cod
            ?? throw new NoDisponibleException($"El tipo de oferta {tipoOferta} del carrito no tiene tipo de pedido");
        var tipo = p_bd.Tabla<TipoPedidoVenta>("tipos_pedido_venta").FirstOrDefault(t => t.Empgrupo_cod == p_empgrupo_cod && t.Cod == ggpedtip_cod)
            ?? throw new NoDisponibleException($"No existe el tipo de pedido {ggpedtip_cod}");

        // The shipping address: the customer's address of that code, else its delivery address.
        var direcciones = p_bd.Tabla<DireccionCliente>("direcciones_cliente").Where(d => d.Empgrupo_cod == p_empgrupo_cod && d.Ggclipr_cod == cliente.Ggclipr_cod).ToArray();
        var envio = string.IsNullOrEmpty(p_rsocdir_cod)
            ? direcciones.FirstOrDefault(d => d.Tipo == "ENV") ?? direcciones.FirstOrDefault(d => d.Tipo == "SOC")
            : direcciones.FirstOrDefault(d => d.Rsocdir_cod == p_rsocdir_cod)
                ?? throw new ParametrosIncorrectosException($"El cliente {cliente.Ggclipr_cod} no tiene la dirección {p_rsocdir_cod}");
        var factura = direcciones.FirstOrDefault(d => d.Tipo == "FAC") ?? direcciones.FirstOrDefault(d => d.Tipo == "SOC");

        var pedidos = p_bd.Tabla<PedidoVenta>("pedidos_venta");
        var pedido = new PedidoVenta
        {
            Empgrupo_cod = p_empgrupo_cod, Emp_cod = p_emp_cod, Ggpedtip_cod = ggpedtip_cod,
            N_pedido = pedidos.Where(p => p.Empgrupo_cod == p_empgrupo_cod && p.Emp_cod == p_emp_cod && p.Ggpedtip_cod == ggpedtip_cod)
                .Select(p => p.N_pedido).DefaultIfEmpty().Max() + 1,
            Ggclipr_cod = cliente.Ggclipr_cod, F_ped = DateTime.Today, Ggestado_cod = tipo.Ggestado_cod, Ggmenvio_cod = cliente.Ggmenvio_cod,
            Su_ref_ped = p_su_ref_ped, Comentario = p_comentario, Monedas_cod = items[0].Monedas_cod,
            Rsocial_cod = p_bd.Tabla<Rsocial>("rsociales").FirstOrDefault(r => r.Empgrupo_cod == p_empgrupo_cod)?.Rsocial_cod,
        };
        pedidos.Add(pedido);

        var almacen = p_bd.Tabla<Almacen>("almacenes").FirstOrDefault(a => a.Empgrupo_cod == p_empgrupo_cod)?.Cod;
        var n_lin = 0;
        p_bd.Tabla<LineaPedidoVenta>("lineas_pedidos_venta").AddRange(items.Select(i => new LineaPedidoVenta
        {
            Empgrupo_cod = p_empgrupo_cod, Emp_cod = p_emp_cod, Ggpedtip_cod = ggpedtip_cod, N_pedido = pedido.N_pedido, N_lin = ++n_lin,
            Gaart_cod = i.Gaart_cod, Descrip = i.Descrip, Gaalmnom_cod = almacen, C_uni1 = i.C_uni1, C_serv1 = 0,
            Pr_precio = i.Pr_precio, Pj_dtomed = i.Pj_dtomed, F_entrprev = i.F_entrprev,
        }));

        p_bd.Tabla<DireccionPedidoVenta>("direcciones_pedidos_venta").AddRange(
            new[] { ("ENV", envio), ("FAC", factura) }.Where(d => d.Item2 is not null).Select(d => new DireccionPedidoVenta
            {
                Empgrupo_cod = p_empgrupo_cod, Emp_cod = p_emp_cod, Ggpedtip_cod = ggpedtip_cod, N_pedido = pedido.N_pedido, Tipo = d.Item1,
                Rsocdir_cod = d.Item2!.Rsocdir_cod, Rsocdir_nom = d.Item2.Rsocdir_nom, Dir = d.Item2.Dir, Cod_postal = d.Item2.Cod_postal,
                Poblac_cod = d.Item2.Poblac_cod, Poblac_nom = d.Item2.Poblac_nom, Provi_cod = d.Item2.Provi_cod, Provi_nom = d.Item2.Provi_nom,
                Paises_cod = d.Item2.Paises_cod, Paises_nom = d.Item2.Paises_nom, Telefono = d.Item2.Telefono, Email = d.Item2.Email, Telefax = d.Item2.Telefax,
            }));

        VaciaCarrito(p_empgrupo_cod, p_emp_cod, p_id);
        return new IRepositorioDeCarritos.PedidoConfirmado(pedido.Ggpedtip_cod, pedido.N_pedido);
    }
}
