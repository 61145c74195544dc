// Stand-in of the data layer: sales orders (header, lines, addresses, discounts, surcharges) and
// the lookups their validation reads. The user of the request decides what is seen: a customer
// (C) its own orders, an agent (A) its customers' orders, an administrator (AD) all.
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Api.Procesos.B2B.Contextos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;
using Dalrazo.Jsons.Modelos;
using static Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDePedidosVenta;

namespace Dalrazo.Api.Host.Repositorios;

public partial class RepositorioDePedidosVenta(ContextoSPYROVA p_bd, IHttpContextAccessor p_http) : IRepositorioDePedidosVenta
{
    /// <summary>Tax on the lines less the discounts.</summary>
    private const decimal PorcentajeImpuesto = 21m;

    private List<PedidoVenta> Pedidos => p_bd.Tabla<PedidoVenta>("pedidos_venta");
    private List<LineaPedidoVenta> Lineas => p_bd.Tabla<LineaPedidoVenta>("lineas_pedidos_venta");
    private List<DireccionPedidoVenta> Direcciones => p_bd.Tabla<DireccionPedidoVenta>("direcciones_pedidos_venta");
    private List<DescuentoPedidoVenta> Descuentos => p_bd.Tabla<DescuentoPedidoVenta>("descuentos_pedidos_venta");
    private List<RecargoPedidoVenta> Recargos => p_bd.Tabla<RecargoPedidoVenta>("recargos_pedidos_venta");
    private List<TipoPedidoVenta> Tipos => p_bd.Tabla<TipoPedidoVenta>("tipos_pedido_venta");
    private IEnumerable<EstadoDocumento> Estados => p_bd.Tabla<EstadoDocumento>("estados_documento").Where(e => e.Documento == "PEDIDO_VENTA");
    private List<ModoEnvio> ModosEnvio => p_bd.Tabla<ModoEnvio>("modos_envio");
    private List<Cliente> Clientes => p_bd.Tabla<Cliente>("clientes");
    private List<Articulo> Articulos => p_bd.Tabla<Articulo>("articulos");
    private List<PrecioArticulo> Precios => p_bd.Tabla<PrecioArticulo>("precios_articulo");
    private List<Almacen> Almacenes => p_bd.Tabla<Almacen>("almacenes");
    private List<ExistenciaArticulo> Existencias => p_bd.Tabla<ExistenciaArticulo>("existencias_articulo");
    private List<IRepositorioDeMonedas.Moneda> Monedas => p_bd.Tabla<IRepositorioDeMonedas.Moneda>("monedas");
    private List<Rsocial> Rsociales => p_bd.Tabla<Rsocial>("rsociales");

    private UsuarioDePeticion? Usuario => p_http.Usuario();

    // Checks

    public VerificacionPedido Verificapedido(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, Permite p_permite = Permite.Todos)
    {
        var pedido = Busca(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido);
        if (pedido is null)
        {
            return VerificacionPedido.NoExiste;
        }
        if (!Ve(pedido))
        {
            return VerificacionPedido.NoPermitido;
        }
        return p_permite is Permite.Lectura or Permite.Copiar || Modificable(pedido)
            ? VerificacionPedido.Ok
            : VerificacionPedido.NoPermitido;
    }

    public VerificacionPedido VerificaLinea(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, int p_n_lin, Permite p_permite)
    {
        var verificacion = Verificapedido(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, p_permite);
        if (verificacion == VerificacionPedido.Ok && BuscaLinea(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, p_n_lin) is null)
        {
            return VerificacionPedido.NoExiste;
        }
        return verificacion;
    }

    // Orders

    public ListadoPaginado<Pedido> DameListaPedidos(string p_empgrupo_cod, string p_emp_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Pagina(Pedidos.Where(p => p.Empgrupo_cod == p_empgrupo_cod && p.Emp_cod == p_emp_cod && Ve(p))
                .OrderByDescending(p => p.F_ped).ThenByDescending(p => p.N_pedido).Select(AModelo).ToArray(),
            p_filtros, p_orden, p_pagina, p_elementos);

    public Pedido DameFichaPedido(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido) =>
        AModelo(Busca(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido) ?? throw new NoExisteException());

    public PedidosCargaInicial CargaInicial(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod)
    {
        // The defaults of a new order: the first order type and the first state of the company,
        // the customer's name and the addresses of its last order.
        var tipo = Tipos.FirstOrDefault(t => t.Empgrupo_cod == p_empgrupo_cod) ?? throw new NoExisteException();
        var estado = Estado(p_empgrupo_cod, p_emp_cod, tipo.Ggestado_cod) ?? throw new NoExisteException();
        var cliente = BuscaCliente(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod) ?? throw new NoExisteException();
        var ultimo = Pedidos.Where(p => p.Empgrupo_cod == p_empgrupo_cod && p.Emp_cod == p_emp_cod && p.Ggclipr_cod == p_ggclipr_cod)
            .OrderByDescending(p => p.F_ped).ThenByDescending(p => p.N_pedido).FirstOrDefault();
        string? Direccion(string p_tipo) => ultimo is null ? null
            : DireccionesDe(ultimo).FirstOrDefault(d => d.Tipo == p_tipo)?.Rsocdir_cod;
        var moneda = Moneda(ultimo?.Monedas_cod ?? "EUR");
        return new PedidosCargaInicial(tipo.Cod, tipo.Descrip, cliente.Ggclipr_nom ?? "", DateTime.Today,
            Direccion("ENV"), Direccion("FAC"), estado.Cod, estado.Descrip, moneda.Cod, moneda.Descrip, moneda.Cod);
    }

    public int CreaPedido(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_ggclipr_cod, DateTime p_f_pedido, string? p_ggestado_cod,
        string? p_ggmenvio_cod, string p_portpag, string? p_atte, string? p_su_ref_ped, string? p_comentario)
    {
        // A new order takes the state of its type unless one is given.
        var estado = p_ggestado_cod ?? Tipo(p_empgrupo_cod, p_ggpedtip_cod)?.Ggestado_cod ?? "PEN";
        var pedido = new PedidoVenta
        {
            Empgrupo_cod = p_empgrupo_cod, Emp_cod = p_emp_cod, Ggpedtip_cod = p_ggpedtip_cod,
            N_pedido = NuevoNumero(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod),
            Ggclipr_cod = p_ggclipr_cod, F_ped = p_f_pedido.Date, Ggestado_cod = estado, Ggmenvio_cod = p_ggmenvio_cod,
            Portpag = p_portpag, Atte = p_atte, Su_ref_ped = p_su_ref_ped, Comentario = p_comentario,
            Monedas_cod = "EUR", Rsocial_cod = Rsociales.FirstOrDefault()?.Rsocial_cod,
        };
        Pedidos.Add(pedido);
        return pedido.N_pedido;
    }

    public void ActualizaPedido(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, JsonPatchOperacion[] p_peticion)
    {
        var pedido = Busca(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido) ?? throw new NoExisteException();
        // Only the fields a client edits; keys, customer and amounts stay.
        Aplica(p_peticion, ["f_ped", "ggestado_cod", "ggmenvio_cod", "portpag", "atte", "su_ref_ped", "comentario"], pedido);
        if (Estado(p_empgrupo_cod, p_emp_cod, pedido.Ggestado_cod) is null)
        {
            throw new ParametrosIncorrectosException($"El estado {pedido.Ggestado_cod} no existe");
        }
    }

    public void BorraPedido(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido)
    {
        var pedido = Busca(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido) ?? throw new NoExisteException();
        Lineas.RemoveAll(f => DelPedido(f.Empgrupo_cod, f.Emp_cod, f.Ggpedtip_cod, f.N_pedido, pedido));
        Direcciones.RemoveAll(f => DelPedido(f.Empgrupo_cod, f.Emp_cod, f.Ggpedtip_cod, f.N_pedido, pedido));
        Descuentos.RemoveAll(f => DelPedido(f.Empgrupo_cod, f.Emp_cod, f.Ggpedtip_cod, f.N_pedido, pedido));
        Recargos.RemoveAll(f => DelPedido(f.Empgrupo_cod, f.Emp_cod, f.Ggpedtip_cod, f.N_pedido, pedido));
        Pedidos.Remove(pedido);
    }

    public Pedido CopiaPedido(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, int p_ggclipr_cod, DateTime p_f_ped,
        IPedidosVentaCopia.RecalculaPreciosYDescuentos p_recalcula)
    {
        var origen = Busca(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido) ?? throw new NoExisteException();
        if (BuscaCliente(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod) is not { } cliente || !VeCliente(cliente))
        {
            throw new NoPermitidoException($"El cliente {p_ggclipr_cod} no está permitido");
        }
        var n_pedido = CreaPedido(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_ggclipr_cod, p_f_ped, null, origen.Ggmenvio_cod, origen.Portpag,
            origen.Atte, origen.Su_ref_ped, origen.Comentario);
        foreach (var linea in LineasDe(origen).ToArray())
        {
            var recalcula = p_recalcula == IPedidosVentaCopia.RecalculaPreciosYDescuentos.Recalcula;
            CreaLinea(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, n_pedido, linea.Gaart_cod, linea.Descrip, linea.Gaalmnom_cod, linea.C_uni1,
                recalcula ? null : linea.Pr_precio, recalcula ? null : linea.Pj_dtomed, linea.F_entrprev, linea.Motivo);
        }
        foreach (var descuento in Descuentos.Where(d => DelPedido(d.Empgrupo_cod, d.Emp_cod, d.Ggpedtip_cod, d.N_pedido, origen)).ToArray())
        {
            Descuentos.Add(new DescuentoPedidoVenta { Empgrupo_cod = p_empgrupo_cod, Emp_cod = p_emp_cod, Ggpedtip_cod = p_ggpedtip_cod, N_pedido = n_pedido, Ggdtotip_cod = descuento.Ggdtotip_cod, Ggdtotip_des = descuento.Ggdtotip_des, Pj_dto = descuento.Pj_dto });
        }
        return DameFichaPedido(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, n_pedido);
    }

    // Lines

    public IEnumerable<Linea> DameListaLineas(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(LineasDe(Busca(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido)!).OrderBy(l => l.N_lin).Select(AModelo).ToArray(),
            p_filtros, p_orden, p_pagina, p_elementos);

    public Linea DameFichaLinea(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, int p_n_lin) =>
        AModelo(BuscaLinea(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, p_n_lin) ?? throw new NoExisteException());

    public int CreaLinea(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, string p_gaart_cod, string? p_descrip,
        string? p_gaalmnom_cod, decimal p_c_uni1, decimal? p_pr_precio, decimal? p_pj_dtomed, DateTime? p_f_entrprev, string? p_motivo)
    {
        var pedido = Busca(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido) ?? throw new NoExisteException();
        var articulo = BuscaArticulo(p_empgrupo_cod, p_gaart_cod) ?? throw new NoExisteException($"El artículo {p_gaart_cod} no existe");
        var precio = Precio(p_empgrupo_cod, p_emp_cod, pedido.Ggclipr_cod, pedido.F_ped, p_gaart_cod);
        var linea = new LineaPedidoVenta
        {
            Empgrupo_cod = p_empgrupo_cod, Emp_cod = p_emp_cod, Ggpedtip_cod = p_ggpedtip_cod, N_pedido = p_n_pedido,
            N_lin = LineasDe(pedido).Select(l => l.N_lin).DefaultIfEmpty().Max() + 1,
            Gaart_cod = articulo.Gaart_cod, Descrip = p_descrip ?? articulo.Gaart_des,
            Gaalmnom_cod = p_gaalmnom_cod ?? AlmacenDe(p_empgrupo_cod)?.Cod, C_uni1 = p_c_uni1, C_serv1 = 0,
            Pr_precio = p_pr_precio ?? precio?.Pr_precio ?? 0, Pj_dtomed = p_pr_precio is null && p_pj_dtomed is null ? precio?.Descuento : p_pj_dtomed,
            Motivo = p_motivo, F_entrprev = p_f_entrprev ?? Entrega(pedido.F_ped),
        };
        Lineas.Add(linea);
        return linea.N_lin;
    }

    public void ActualizaLinea(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, int p_n_lin, JsonPatchOperacion[] p_peticion)
    {
        var linea = BuscaLinea(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, p_n_lin) ?? throw new NoExisteException();
        var articulo = linea.Gaart_cod;
        Aplica(p_peticion, ["gaart_cod", "descrip", "gaalmnom_cod", "c_uni1", "pr_precio", "pj_dtomed", "motivo", "f_entrprev"], linea);
        if (linea.C_uni1 <= 0)
        {
            throw new ParametrosIncorrectosException("La cantidad debe ser mayor que cero");
        }
        if (linea.Gaart_cod != articulo && !JsonPatch.Extrae<decimal?>(p_peticion, "/pr_precio").existe)
        {
            // A new article brings its own description and price for the customer.
            var pedido = Busca(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido)!;
            var precio = Precio(p_empgrupo_cod, p_emp_cod, pedido.Ggclipr_cod, pedido.F_ped, linea.Gaart_cod);
            linea.Descrip = JsonPatch.Extrae<string>(p_peticion, "/descrip").actual ?? BuscaArticulo(p_empgrupo_cod, linea.Gaart_cod)?.Gaart_des;
            linea.Pr_precio = precio?.Pr_precio ?? 0;
            linea.Pj_dtomed = precio?.Descuento;
        }
    }

    public void BorraLinea(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, int p_n_lin) =>
        Lineas.RemoveAll(l => l.Empgrupo_cod == p_empgrupo_cod && l.Emp_cod == p_emp_cod && l.Ggpedtip_cod == p_ggpedtip_cod && l.N_pedido == p_n_pedido && l.N_lin == p_n_lin);

    // Addresses, discounts and surcharges

    public IEnumerable<Direccion> DameListaDirecciones(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(DireccionesDe(Busca(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido)!).Select(AModelo).ToArray(), p_filtros, p_orden, p_pagina, p_elementos);

    public Direccion? DameFichaDeDireccion(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, string p_tipo) =>
        Busca(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido) is { } pedido
            && DireccionesDe(pedido).FirstOrDefault(d => string.Equals(d.Tipo, p_tipo, StringComparison.OrdinalIgnoreCase)) is { } direccion
            ? AModelo(direccion)
            : null;

    public void CreaDireccion(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, Direccion p_direccion) =>
        Direcciones.Add(new DireccionPedidoVenta
        {
            Empgrupo_cod = p_empgrupo_cod, Emp_cod = p_emp_cod, Ggpedtip_cod = p_ggpedtip_cod, N_pedido = p_n_pedido, Tipo = p_direccion.Tipo.ToUpperInvariant(),
            Rsocdir_cod = p_direccion.Rsocdir_cod, Rsocdir_nom = p_direccion.Rsocdir_nom, Dir = p_direccion.Dir, Cod_postal = p_direccion.Cod_postal,
            Poblac_cod = p_direccion.Poblac_cod, Poblac_nom = p_direccion.Poblac_nom, Provi_cod = p_direccion.Provi_cod, Provi_nom = p_direccion.Provi_nom,
            Paises_cod = p_direccion.Paises_cod, Paises_nom = p_direccion.Paises_nom, Telefono = p_direccion.Telefono, Email = p_direccion.Email, Telefax = p_direccion.Telefax,
        });

    public void ActualizaDireccion(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, string p_tipo, JsonPatchOperacion[] p_peticion)
    {
        var pedido = Busca(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido) ?? throw new NoExisteException();
        var direccion = DireccionesDe(pedido).FirstOrDefault(d => string.Equals(d.Tipo, p_tipo, StringComparison.OrdinalIgnoreCase))
            ?? throw new NoExisteException($"El pedido {p_n_pedido} no tiene dirección {p_tipo}");
        Aplica(p_peticion, ["rsocdir_cod", "rsocdir_nom", "dir", "cod_postal", "poblac_cod", "poblac_nom", "provi_cod", "provi_nom", "paises_cod", "paises_nom", "telefono", "email", "telefax"], direccion);
    }

    public IEnumerable<Descuento> DameListaDescuentos(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
    {
        var pedido = Busca(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido)!;
        return Consulta.Aplica(Descuentos.Where(d => DelPedido(d.Empgrupo_cod, d.Emp_cod, d.Ggpedtip_cod, d.N_pedido, pedido))
            .Select(d => Porcentaje(pedido, d.Ggdtotip_cod, d.Ggdtotip_des, d.Pj_dto, Importes(pedido).Lineas)).ToArray(), p_filtros, p_orden, p_pagina, p_elementos);
    }

    public IEnumerable<Descuento> DameListaRecargos(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
    {
        var pedido = Busca(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido)!;
        return Consulta.Aplica(Recargos.Where(d => DelPedido(d.Empgrupo_cod, d.Emp_cod, d.Ggpedtip_cod, d.N_pedido, pedido))
            .Select(d => Porcentaje(pedido, d.Ggdtotip_cod, d.Ggdtotip_des, d.Pj_dto, Importes(pedido).Base)).ToArray(), p_filtros, p_orden, p_pagina, p_elementos);
    }

    // Helpers

    private PedidoVenta? Busca(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido) =>
        Pedidos.FirstOrDefault(p => p.Empgrupo_cod == p_empgrupo_cod && p.Emp_cod == p_emp_cod && p.Ggpedtip_cod == p_ggpedtip_cod && p.N_pedido == p_n_pedido);

    private LineaPedidoVenta? BuscaLinea(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, int p_n_lin) =>
        Lineas.FirstOrDefault(l => l.Empgrupo_cod == p_empgrupo_cod && l.Emp_cod == p_emp_cod && l.Ggpedtip_cod == p_ggpedtip_cod && l.N_pedido == p_n_pedido && l.N_lin == p_n_lin);

    private Cliente? BuscaCliente(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod) =>
        Clientes.FirstOrDefault(c => c.Empgrupo_cod == p_empgrupo_cod && c.Empresas.Contains(p_emp_cod) && c.Ggclipr_cod == p_ggclipr_cod);

    private Articulo? BuscaArticulo(string p_empgrupo_cod, string? p_gaart_cod) =>
        Articulos.FirstOrDefault(a => a.Empgrupo_cod == p_empgrupo_cod && string.Equals(a.Gaart_cod, p_gaart_cod, StringComparison.OrdinalIgnoreCase));

    private static bool DelPedido(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, PedidoVenta p_pedido) =>
        p_empgrupo_cod == p_pedido.Empgrupo_cod && p_emp_cod == p_pedido.Emp_cod && p_ggpedtip_cod == p_pedido.Ggpedtip_cod && p_n_pedido == p_pedido.N_pedido;

    private IEnumerable<LineaPedidoVenta> LineasDe(PedidoVenta p_pedido) =>
        Lineas.Where(l => DelPedido(l.Empgrupo_cod, l.Emp_cod, l.Ggpedtip_cod, l.N_pedido, p_pedido));

    private IEnumerable<DireccionPedidoVenta> DireccionesDe(PedidoVenta p_pedido) =>
        Direcciones.Where(d => DelPedido(d.Empgrupo_cod, d.Emp_cod, d.Ggpedtip_cod, d.N_pedido, p_pedido));

    /// <summary>Whether the user of the request sees the order: by its customer.</summary>
    private bool Ve(PedidoVenta p_pedido) =>
        BuscaCliente(p_pedido.Empgrupo_cod, p_pedido.Emp_cod, p_pedido.Ggclipr_cod) is { } cliente
            ? VeCliente(cliente)
            : Usuario?.Perfil == "AD";

    private bool VeCliente(Cliente p_cliente) => Usuario.Ve(p_cliente.Ggclipr_cod, p_cliente.Gvagente_cod);

    /// <summary>An order may be changed while it is in the state its type gives to new orders.</summary>
    private bool Modificable(PedidoVenta p_pedido) =>
        p_pedido.Ggestado_cod == (Tipo(p_pedido.Empgrupo_cod, p_pedido.Ggpedtip_cod)?.Ggestado_cod ?? "PEN");

    private TipoPedidoVenta? Tipo(string p_empgrupo_cod, string p_ggpedtip_cod) =>
        Tipos.FirstOrDefault(t => t.Empgrupo_cod == p_empgrupo_cod && t.Cod == p_ggpedtip_cod);

    private EstadoDocumento? Estado(string p_empgrupo_cod, string p_emp_cod, string? p_ggestado_cod) =>
        Estados.FirstOrDefault(e => e.Empgrupo_cod == p_empgrupo_cod && e.Emp_cod == p_emp_cod && e.Cod == p_ggestado_cod);

    /// <summary>The group's first warehouse serves new lines.</summary>
    private Almacen? AlmacenDe(string p_empgrupo_cod) => Almacenes.FirstOrDefault(a => a.Empgrupo_cod == p_empgrupo_cod);

    private int NuevoNumero(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod) =>
        Pedidos.Where(p => p.Empgrupo_cod == p_empgrupo_cod && p.Emp_cod == p_emp_cod && p.Ggpedtip_cod == p_ggpedtip_cod)
            .Select(p => p.N_pedido).DefaultIfEmpty().Max() + 1;

    /// <summary>The price of the article for the customer: its own price before the company's general one.</summary>
    private PrecioArticulo? Precio(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, DateTime p_fecha, string? p_gaart_cod) =>
        Precios.Where(p => p.Empgrupo_cod == p_empgrupo_cod && p.Emp_cod == p_emp_cod && string.Equals(p.Gaart_cod, p_gaart_cod, StringComparison.OrdinalIgnoreCase)
                && (p.Ggclipr_cod is null || p.Ggclipr_cod == p_ggclipr_cod))
            .OrderByDescending(p => p.Ggclipr_cod is not null)
            .FirstOrDefault();

    /// <summary>Delivery a week after the order date.</summary>
    private static DateTime Entrega(DateTime p_fecha) => p_fecha.Date.AddDays(7);

    private static decimal Importe(LineaPedidoVenta p_linea) => Host.Importes.DeLinea(p_linea.C_uni1, p_linea.Pr_precio, p_linea.Pj_dtomed);

    private (decimal Lineas, decimal Dto, decimal Base, decimal Rec, decimal Impu, decimal Total) Importes(PedidoVenta p_pedido)
    {
        var lineas = LineasDe(p_pedido).Sum(Importe);
        var dto = Descuentos.Where(d => DelPedido(d.Empgrupo_cod, d.Emp_cod, d.Ggpedtip_cod, d.N_pedido, p_pedido)).Sum(d => Host.Importes.Porcentaje(lineas, d.Pj_dto));
        var baseImponible = lineas - dto;
        var rec = Recargos.Where(d => DelPedido(d.Empgrupo_cod, d.Emp_cod, d.Ggpedtip_cod, d.N_pedido, p_pedido)).Sum(d => Host.Importes.Porcentaje(baseImponible, d.Pj_dto));
        var impu = Host.Importes.Porcentaje(baseImponible, PorcentajeImpuesto);
        return (lineas, dto, baseImponible, rec, impu, baseImponible + impu + rec);
    }

    private Descuento Porcentaje(PedidoVenta p_pedido, string p_cod, string p_des, decimal p_pj, decimal p_base)
    {
        var moneda = Moneda(p_pedido.Monedas_cod);
        return new Descuento(p_cod, p_des, p_base, p_pj, Host.Importes.Porcentaje(p_base, p_pj), moneda.Cod, moneda.Descrip, moneda.Cod);
    }

    private IRepositorioDeMonedas.Moneda Moneda(string p_monedas_cod) =>
        Monedas.FirstOrDefault(m => m.Cod == p_monedas_cod) ?? new IRepositorioDeMonedas.Moneda(p_monedas_cod, p_monedas_cod);

    private Pedido AModelo(PedidoVenta p)
    {
        var cliente = BuscaCliente(p.Empgrupo_cod, p.Emp_cod, p.Ggclipr_cod);
        var importes = Importes(p);
        var moneda = Moneda(p.Monedas_cod);
        return new Pedido(p.Ggpedtip_cod,
            Tipo(p.Empgrupo_cod, p.Ggpedtip_cod)?.Descrip ?? "",
            p.N_pedido, p.Ggclipr_cod, cliente?.Ggclipr_nom ?? "", cliente?.Gvagente_cod,
            p_bd.Tabla<Agente>("agentes").FirstOrDefault(a => a.Empgrupo_cod == p.Empgrupo_cod && a.Gvagente_cod == cliente?.Gvagente_cod)?.Gvagente_nom ?? "",
            p.F_ped, p.Ggestado_cod,
            Estado(p.Empgrupo_cod, p.Emp_cod, p.Ggestado_cod)?.Descrip ?? "",
            p.Rsocial_cod ?? "", Rsociales.FirstOrDefault(r => r.Rsocial_cod == p.Rsocial_cod)?.Rsocial_nom ?? "",
            moneda.Cod, moneda.Descrip, p.Ggmenvio_cod ?? "",
            ModosEnvio.FirstOrDefault(m => m.Empgrupo_cod == p.Empgrupo_cod && m.Emp_cod == p.Emp_cod && m.Ggmenvio_cod == p.Ggmenvio_cod)?.Ggmenvio_des ?? "",
            p.Portpag, p.Atte, importes.Lineas, importes.Dto, importes.Impu, importes.Total, p.Hist_sn, p.Su_ref_ped,
            cliente?.ClasifCli1, cliente?.ClasifCli2, cliente?.ClasifCli3, p.Comentario, importes.Rec, moneda.Cod);
    }

    private Linea AModelo(LineaPedidoVenta l)
    {
        var articulo = BuscaArticulo(l.Empgrupo_cod, l.Gaart_cod);
        var pedido = Busca(l.Empgrupo_cod, l.Emp_cod, l.Ggpedtip_cod, l.N_pedido);
        var moneda = Moneda(pedido?.Monedas_cod ?? "EUR");
        var existencia = Existencias.FirstOrDefault(e => e.Empgrupo_cod == l.Empgrupo_cod && e.Emp_cod == l.Emp_cod && e.Gaart_cod == l.Gaart_cod);
        // Available when the stock covers the line, on the date more arrives, else not available.
        var disponibilidad = existencia is null ? "N"
            : existencia.CantidadDisponible >= l.C_uni1 ? "D"
            : existencia.F_disponible is not null ? "L" : "N";
        return new Linea(l.N_lin, l.Gaart_cod, articulo?.Gaart_des ?? "", l.Descrip, l.Gaalmnom_cod,
            Almacenes.FirstOrDefault(a => a.Empgrupo_cod == l.Empgrupo_cod && a.Cod == l.Gaalmnom_cod)?.Descrip,
            l.C_uni1, l.C_serv1, "UD", "Unidades", l.Pr_precio, l.Pj_dtomed, l.Motivo, Importe(l), l.F_entrprev,
            (l.C_serv1 ?? 0) >= l.C_uni1 ? "S" : "N", disponibilidad,
            disponibilidad == "D" ? l.F_entrprev : existencia?.F_disponible, moneda.Cod, moneda.Descrip, moneda.Cod);
    }

    private static Direccion AModelo(DireccionPedidoVenta d) =>
        new(d.Tipo, d.Rsocdir_cod, d.Rsocdir_nom, d.Dir, d.Cod_postal, d.Poblac_cod, d.Poblac_nom, d.Provi_cod, d.Provi_nom, d.Paises_cod, d.Paises_nom, d.Telefono, d.Email, d.Telefax);

    /// <summary>Applies the add/replace operations on the allowed top-level fields of a row.</summary>
    private static void Aplica(JsonPatchOperacion[] p_peticion, string[] p_campos, object p_fila)
    {
        foreach (var operacion in p_peticion ?? [])
        {
            var campo = operacion.Path.TrimStart('/');
            if (operacion.Op is not (TipoDeOperacion.add or TipoDeOperacion.replace))
            {
                throw new ParametrosIncorrectosException($"Operación {operacion.Op} no admitida en {operacion.Path}");
            }
            if (!p_campos.Contains(campo, StringComparer.OrdinalIgnoreCase))
            {
                throw new ParametrosIncorrectosException($"El campo {operacion.Path} no se puede modificar");
            }
            var propiedad = p_fila.GetType().GetProperty(campo, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase)!;
            var tipo = Nullable.GetUnderlyingType(propiedad.PropertyType) ?? propiedad.PropertyType;
            try
            {
                propiedad.SetValue(p_fila, operacion.Value is null || tipo.IsInstanceOfType(operacion.Value)
                    ? operacion.Value
                    : Convert.ChangeType(operacion.Value, tipo, System.Globalization.CultureInfo.InvariantCulture));
            }
            catch (Exception e) when (e is InvalidCastException or FormatException)
            {
                throw new ParametrosIncorrectosException($"Valor no válido para {operacion.Path}");
            }
        }
    }
}
