// Stand-in of the data layer: customers, their contacts, addresses, remarks, indicators and
// consumption, as the signed-in user may see them (AD all of the group, A its agent's customers,
// C itself, P and S none).
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Api.Modulo.B2B.CasosDeUso;
using Dalrazo.Api.Procesos.B2B.Contextos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;
using Dalrazo.Jsons.Modelos;
using VerificacionCliente = Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeClientes.VerificacionCliente;

namespace Dalrazo.Api.Host.Repositorios;

public partial class RepositorioDeClientes(ContextoSPYROVA p_bd, IHttpContextAccessor p_peticion) : IRepositorioDeClientes
{
    private List<Cliente> Clientes => p_bd.Tabla<Cliente>("clientes");

    private List<ContactoCliente> Contactos => p_bd.Tabla<ContactoCliente>("contactos_cliente");

    private List<DireccionCliente> Direcciones => p_bd.Tabla<DireccionCliente>("direcciones_cliente");

    private List<ObservacionCliente> Observaciones => p_bd.Tabla<ObservacionCliente>("observaciones_cliente");

    private List<AlbaranVenta> Albaranes => p_bd.Tabla<AlbaranVenta>("albaranes_venta");

    private List<LineaAlbaranVenta> LineasAlbaran => p_bd.Tabla<LineaAlbaranVenta>("lineas_albaranes_venta");

    private List<Articulo> Articulos => p_bd.Tabla<Articulo>("articulos");

    /// <summary>The signed-in user of the current request.</summary>
    private UsuarioDePeticion Usuario => p_peticion.Usuario()!;

    /// <summary>Whether a user of the profile and code may see the customer.</summary>
    private static bool Ve(Cliente p_cliente, string? p_perfil, int? p_xxx_cod) =>
        SesionDeUsuario.Ve(p_perfil, p_xxx_cod, p_cliente.Ggclipr_cod, p_cliente.Gvagente_cod);

    private Cliente? Fila(string p_empgrupo_cod, int p_ggclipr_cod) =>
        Clientes.FirstOrDefault(c => c.Empgrupo_cod == p_empgrupo_cod && c.Ggclipr_cod == p_ggclipr_cod);

    public VerificacionCliente VerificaClienteCompleto(string p_empgrupo_cod, int p_ggclipr_cod) =>
        Fila(p_empgrupo_cod, p_ggclipr_cod) is not { } cliente ? VerificacionCliente.NoExiste
        : Ve(cliente, Usuario.Perfil, Usuario.Xxx_cod) ? VerificacionCliente.Ok
        : VerificacionCliente.NoPermitido;

    public VerificacionCliente VerificaCliente(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod) =>
        Fila(p_empgrupo_cod, p_ggclipr_cod) is { } cliente && cliente.Empresas.Contains(p_emp_cod)
            ? VerificaClienteCompleto(p_empgrupo_cod, p_ggclipr_cod)
            : VerificacionCliente.NoExiste;

    public VerificacionCliente VerificaContacto(string p_empgrupo_cod, int p_ggclipr_cod, string p_contactip_cod, string p_nombre) =>
        FilaContacto(p_empgrupo_cod, p_ggclipr_cod, p_contactip_cod, p_nombre) is null ? VerificacionCliente.NoExiste : VerificacionCliente.Ok;

    public ListadoPaginado<IRepositorioDeClientes.Cliente> DameLista(string p_empgrupo_cod, string p_emp_cod, string? p_usrnom_cod, string p_perfil, int? p_xxx_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Pagina<IRepositorioDeClientes.Cliente>(Clientes.Where(c => c.Empgrupo_cod == p_empgrupo_cod && c.Empresas.Contains(p_emp_cod) && Ve(c, p_perfil, p_xxx_cod))
            .Select(c => new ClienteClasificado(Modelo(c), c)).ToArray(), p_filtros, p_orden, p_pagina, p_elementos);

    /// <summary>The customer's model with the classifications of its row, which the list's filters
    /// name (clasifCli1..3) and the model does not carry.</summary>
    private record ClienteClasificado : IRepositorioDeClientes.Cliente
    {
        public ClienteClasificado(IRepositorioDeClientes.Cliente p_modelo, Cliente p_fila) : base(p_modelo) =>
            (ClasifCli1, ClasifCli2, ClasifCli3) = (p_fila.ClasifCli1, p_fila.ClasifCli2, p_fila.ClasifCli3);

        public string? ClasifCli1 { get; }

        public string? ClasifCli2 { get; }

        public string? ClasifCli3 { get; }
    }

    public IRepositorioDeClientes.Cliente DameCliente(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, string? p_usrnom_cod, string p_perfil, int? p_xxx_cod) =>
        Fila(p_empgrupo_cod, p_ggclipr_cod) is { } cliente && Ve(cliente, p_perfil, p_xxx_cod) ? Modelo(cliente) : null!;

    public int Crea(string p_empgrupo_cod, string p_emp_cod, string p_ggclipr_nom, string p_rsocial_cod, string p_rsocial_nom, string p_web, string p_monedas_cod, string p_idiomas_cod)
    {
        if (!p_bd.Tabla<IRepositorioDeMonedas.Moneda>("monedas").Any(m => m.Cod == p_monedas_cod))
            throw new ParametrosIncorrectosException($"No existe la moneda {p_monedas_cod}");
        if (!p_bd.Tabla<IRepositorioDeIdiomas.Idioma>("idiomas").Any(i => i.Cod == p_idiomas_cod))
            throw new ParametrosIncorrectosException($"No existe el idioma {p_idiomas_cod}");
        var usuario = Usuario;
        var codigo = Clientes.Where(c => c.Empgrupo_cod == p_empgrupo_cod).Select(c => c.Ggclipr_cod).DefaultIfEmpty(0).Max() + 1;
        Clientes.Add(new Cliente
        {
            Empgrupo_cod = p_empgrupo_cod,
            Ggclipr_cod = codigo,
            Empresas = [p_emp_cod],
            Ggclipr_nom = p_ggclipr_nom,
            Rsocial_cod = p_rsocial_cod,
            Rsocial_nom = p_rsocial_nom,
            Nombre_registro = p_rsocial_nom?.ToUpperInvariant(),
            Ggestado_cod = "ACT",
            Ggestado_des = "Activo",
            Web = p_web,
            Gvagente_cod = usuario.Gvagente_cod,
            Gvagente_nom = Clientes.FirstOrDefault(c => c.Gvagente_cod == usuario.Gvagente_cod)?.Gvagente_nom,
            Monedas_cod = p_monedas_cod,
            Monedas_tarif_cod = p_monedas_cod,
            Idiomas_cod = p_idiomas_cod,
            Emp_master = p_emp_cod,
            Rsoccondi_def = "S",
            Condicion_des = "Contado",
            Fpago_cod = "CON",
            Fin_mes_sn = "N",
        });
        return codigo;
    }

    /// <summary>Patches the customer; a patch that changes its key is a bad request (the unit of work drops its writes).</summary>
    public void Actualiza(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, JsonPatchOperacion[] p_peticion)
    {
        var cliente = Fila(p_empgrupo_cod, p_ggclipr_cod)!;
        Parchea(cliente, p_peticion);
        if ((cliente.Empgrupo_cod, cliente.Ggclipr_cod) != (p_empgrupo_cod, p_ggclipr_cod))
            throw new ParametrosIncorrectosException($"No se puede cambiar el código del cliente {p_ggclipr_cod}");
    }

    // Contacts.
    private ContactoCliente? FilaContacto(string p_empgrupo_cod, int p_ggclipr_cod, string p_contactip_cod, string p_nombre) =>
        Contactos.FirstOrDefault(c => c.Empgrupo_cod == p_empgrupo_cod && c.Ggclipr_cod == p_ggclipr_cod && c.Contactip_cod == p_contactip_cod && c.Nombre == p_nombre);

    private static IRepositorioDeClientes.Contacto Modelo(ContactoCliente c) => new(c.Contactip_cod, c.Nombre, c.Telefono, c.Email);

    public IEnumerable<IRepositorioDeClientes.Contacto> DameListaContactos(string p_empgrupo_cod, int p_ggclipr_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(Contactos.Where(c => c.Empgrupo_cod == p_empgrupo_cod && c.Ggclipr_cod == p_ggclipr_cod).Select(Modelo).ToArray(), p_filtros, p_orden, p_pagina, p_elementos);

    public IRepositorioDeClientes.Contacto DameContacto(string p_empgrupo_cod, int p_ggclipr_cod, string p_contactip_cod, string p_nombre) =>
        FilaContacto(p_empgrupo_cod, p_ggclipr_cod, p_contactip_cod, p_nombre) is { } c ? Modelo(c) : null!;

    public void CreaContacto(string p_empgrupo_cod, int p_ggclipr_cod, string p_contactip_cod, string p_nombre, string p_telefono, string p_email)
    {
        if (FilaContacto(p_empgrupo_cod, p_ggclipr_cod, p_contactip_cod, p_nombre) is not null)
            throw new ParametrosIncorrectosException($"Ya existe el contacto {p_contactip_cod} {p_nombre}");
        Contactos.Add(new ContactoCliente { Empgrupo_cod = p_empgrupo_cod, Ggclipr_cod = p_ggclipr_cod, Contactip_cod = p_contactip_cod, Nombre = p_nombre, Telefono = p_telefono, Email = p_email });
    }

    public string ActualizaContacto(string p_empgrupo_cod, int p_ggclipr_cod, string p_contactip_cod, string p_nombre, JsonPatchOperacion[] p_valores)
    {
        var contacto = FilaContacto(p_empgrupo_cod, p_ggclipr_cod, p_contactip_cod, p_nombre)
            ?? throw new NoExisteException($"No existe el contacto {p_contactip_cod} {p_nombre}");
        Parchea(contacto, p_valores);
        contacto.Empgrupo_cod = p_empgrupo_cod;
        contacto.Ggclipr_cod = p_ggclipr_cod;
        contacto.Contactip_cod = p_contactip_cod;
        return contacto.Nombre;
    }

    public void BorraContacto(string p_empgrupo_cod, int p_ggclipr_cod, string p_contactip_cod, string p_nombre) =>
        Contactos.RemoveAll(c => c.Empgrupo_cod == p_empgrupo_cod && c.Ggclipr_cod == p_ggclipr_cod && c.Contactip_cod == p_contactip_cod && c.Nombre == p_nombre);

    // Addresses.
    private DireccionCliente? FilaDireccion(string p_empgrupo_cod, int p_ggclipr_cod, string p_tipo) =>
        Direcciones.FirstOrDefault(d => d.Empgrupo_cod == p_empgrupo_cod && d.Ggclipr_cod == p_ggclipr_cod && d.Tipo == p_tipo);

    private static IRepositorioDeClientes.Direccion Modelo(DireccionCliente d) =>
        new(d.Tipo, d.Rsocdir_cod, d.Rsocdir_nom, d.Dir, d.Cod_postal, d.Poblac_cod, d.Poblac_nom, d.Provi_cod, d.Provi_nom, d.Paises_cod, d.Paises_nom, d.Telefono, d.Email, d.Telefax);

    public IEnumerable<IRepositorioDeClientes.Direccion> DameListaDireccion(string p_empgrupo_cod, int p_ggclipr_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(Direcciones.Where(d => d.Empgrupo_cod == p_empgrupo_cod && d.Ggclipr_cod == p_ggclipr_cod).Select(Modelo).ToArray(), p_filtros, p_orden, p_pagina, p_elementos);

    public IRepositorioDeClientes.Direccion DameDireccion(string p_empgrupo_cod, int p_ggclipr_cod, string p_tipo) =>
        FilaDireccion(p_empgrupo_cod, p_ggclipr_cod, p_tipo) is { } d ? Modelo(d) : null!;

    public void CreaDireccion(string p_empgrupo_cod, int p_ggclipr_cod, string p_tipo, string p_rsocdir_nom, string p_dir, string p_cod_postal, string p_poblac_cod, string p_poblac_nom, string p_provi_cod, string p_paises_cod, string p_telefono, string p_email, string p_telefax)
    {
        if (FilaDireccion(p_empgrupo_cod, p_ggclipr_cod, p_tipo) is not null)
            throw new ParametrosIncorrectosException($"Ya existe la dirección {p_tipo} del cliente {p_ggclipr_cod}");
        var codigo = Direcciones.Where(d => d.Empgrupo_cod == p_empgrupo_cod && d.Ggclipr_cod == p_ggclipr_cod)
            .Select(d => int.TryParse(d.Rsocdir_cod, out var n) ? n : 0).DefaultIfEmpty(0).Max() + 1;
        Direcciones.Add(new DireccionCliente
        {
            Empgrupo_cod = p_empgrupo_cod, Ggclipr_cod = p_ggclipr_cod, Tipo = p_tipo, Rsocdir_cod = codigo.ToString(), Rsocdir_nom = p_rsocdir_nom,
            Dir = p_dir, Cod_postal = p_cod_postal, Poblac_cod = p_poblac_cod, Poblac_nom = p_poblac_nom, Provi_cod = p_provi_cod, Paises_cod = p_paises_cod,
            Provi_nom = p_bd.Tabla<Provincia>("provincias").FirstOrDefault(p => p.Paises_cod == p_paises_cod && p.Provi_cod == p_provi_cod)?.Provi_nom,
            Paises_nom = p_bd.Tabla<Pais>("paises").FirstOrDefault(p => p.Paises_cod == p_paises_cod)?.Paises_nom,
            Telefono = p_telefono, Email = p_email, Telefax = p_telefax,
        });
    }

    public void ActualizaDireccion(string p_empgrupo_cod, int p_ggclipr_cod, string p_tipo, JsonPatchOperacion[] p_valores)
    {
        var direccion = FilaDireccion(p_empgrupo_cod, p_ggclipr_cod, p_tipo)
            ?? throw new NoExisteException($"No existe la dirección {p_tipo} del cliente {p_ggclipr_cod}");
        Parchea(direccion, p_valores);
        (direccion.Empgrupo_cod, direccion.Ggclipr_cod, direccion.Tipo) = (p_empgrupo_cod, p_ggclipr_cod, p_tipo);
    }

    public void BorraDireccion(string p_empgrupo_cod, int p_ggclipr_cod, string p_tipo)
    {
        if (Direcciones.RemoveAll(d => d.Empgrupo_cod == p_empgrupo_cod && d.Ggclipr_cod == p_ggclipr_cod && d.Tipo == p_tipo) == 0)
            throw new NoExisteException($"No existe la dirección {p_tipo} del cliente {p_ggclipr_cod}");
    }

    // Remarks.
    private ObservacionCliente? FilaObservacion(string p_empgrupo_cod, string? p_emp_cod, int p_ggclipr_cod, string p_ggobstip_cod) =>
        Observaciones.FirstOrDefault(o => o.Empgrupo_cod == p_empgrupo_cod && (p_emp_cod is null || o.Emp_cod == p_emp_cod) && o.Ggclipr_cod == p_ggclipr_cod && o.Ggobstip_cod == p_ggobstip_cod);

    public IEnumerable<IRepositorioDeClientes.Observacion> DameListaObservaciones(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(Observaciones.Where(o => o.Empgrupo_cod == p_empgrupo_cod && o.Emp_cod == p_emp_cod && o.Ggclipr_cod == p_ggclipr_cod)
            .Select(o => new IRepositorioDeClientes.Observacion(o.Ggobstip_cod, o.Descrip, o.Comentario)).ToArray(), p_filtros, p_orden, p_pagina, p_elementos);

    public IRepositorioDeClientes.Observacion DameObservacion(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, string p_ggobstip_cod) =>
        FilaObservacion(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_ggobstip_cod) is { } o ? new(o.Ggobstip_cod, o.Descrip, o.Comentario) : null!;

    public void ActualizaObservacion(string p_empgrupo_cod, int p_ggclipr_cod, string p_ggobstip_cod, JsonPatchOperacion[] p_valores)
    {
        var observaciones = Observaciones.Where(o => o.Empgrupo_cod == p_empgrupo_cod && o.Ggclipr_cod == p_ggclipr_cod && o.Ggobstip_cod == p_ggobstip_cod).ToArray();
        if (observaciones.Length == 0)
            throw new NoExisteException($"No existe la observación {p_ggobstip_cod} del cliente {p_ggclipr_cod}");
        foreach (var observacion in observaciones)
        {
            Parchea(observacion, p_valores);
            (observacion.Empgrupo_cod, observacion.Ggclipr_cod, observacion.Ggobstip_cod) = (p_empgrupo_cod, p_ggclipr_cod, p_ggobstip_cod);
        }
    }

    // Indicators: the customer's pending documents of each kind, as their own routes show them:
    // offers whose last revision is open, orders and delivery notes pending, invoices with due dates
    // still to collect.
    public object DameIndicador(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, string p_indicador)
    {
        bool DelCliente(string p_grupo, string p_empresa, int p_cliente) => p_grupo == p_empgrupo_cod && p_empresa == p_emp_cod && p_cliente == p_ggclipr_cod;
        return p_indicador switch
        {
            "OFERTAS-PDTES" => p_bd.Tabla<OfertaVenta>("ofertas_venta").Where(o => DelCliente(o.Empgrupo_cod, o.Emp_cod, o.Ggclipr_cod))
                .GroupBy(o => (o.Ggofetip_cod, o.N_ofe)).Count(g => g.MaxBy(o => o.N_revision)!.Ggestado_cod == "PEN"),
            "PEDIDOS-PDTES" => p_bd.Tabla<PedidoVenta>("pedidos_venta").Count(p => DelCliente(p.Empgrupo_cod, p.Emp_cod, p.Ggclipr_cod) && p.Ggestado_cod == "PEN"),
            "ALBARANES-PDTES" => Albaranes.Count(a => DelCliente(a.Empgrupo_cod, a.Emp_cod, a.Ggclipr_cod) && a.Ggestado_cod == "PEN"),
            "FACTURAS-PDTES" => p_bd.Tabla<FacturaVenta>("facturas_venta").Count(f => DelCliente(f.Empgrupo_cod, f.Emp_cod, f.Ggclipr_cod)
                && p_bd.Tabla<VencimientoFacturaVenta>("vencimientos_facturas_venta").Any(v => v.Empgrupo_cod == f.Empgrupo_cod && v.Emp_cod == f.Emp_cod
                    && v.Factutipo_cod == f.Factutipo_cod && v.N_factura == f.N_factura && v.Situacion == "PENDIENTE")),
            _ => throw new ParametrosIncorrectosException($"No existe el indicador {p_indicador}"),
        };
    }

    // Consumption: the articles delivered to the customer (delivery note lines).
    private record Venta(string Tipo, int Numero, DateTime Fecha, string Gaart_cod, decimal Cantidad, decimal Precio, decimal Importe, string Monedas_cod);

    /// <summary>The lines of the company's delivery notes, of the customer when one is given.</summary>
    private IEnumerable<Venta> VentasDe(string p_empgrupo_cod, string p_emp_cod, int? p_ggclipr_cod) =>
        Albaranes.Where(a => a.Empgrupo_cod == p_empgrupo_cod && a.Emp_cod == p_emp_cod && (p_ggclipr_cod is null || a.Ggclipr_cod == p_ggclipr_cod))
            .Join(LineasAlbaran, a => (a.Empgrupo_cod, a.Emp_cod, a.Ggalbtip_cod, a.N_albaran), l => (l.Empgrupo_cod, l.Emp_cod, l.Ggalbtip_cod, l.N_albaran),
                (a, l) => new Venta(a.Ggalbtip_cod, a.N_albaran, a.F_albaran, l.Gaart_cod, l.C_uni1, l.Pr_precio, Importes.DeLinea(l.C_uni1, l.Pr_precio, l.Pj_dtomed), a.Monedas_cod));

    private IEnumerable<IRepositorioDeClientes.Consumo> Consumos(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, DateTime p_des, DateTime p_has, string p_formatoImagen)
    {
        var monedas = p_bd.Tabla<IRepositorioDeMonedas.Moneda>("monedas");
        return VentasDe(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod)
            .Where(v => v.Fecha >= p_des && v.Fecha <= p_has)
            .GroupBy(v => v.Gaart_cod)
            .Select(g =>
            {
                var ultima = g.OrderBy(v => v.Fecha).ThenBy(v => v.Numero).Last();
                // The article's card (stock, colour, size, classifications) as the articles stand-in gives it.
                var ficha = RepositorioDeArticulos.Fichas(p_bd, Articulos.Where(a => a.Empgrupo_cod == p_empgrupo_cod && a.Gaart_cod == g.Key), p_emp_cod, p_ggclipr_cod, p_formatoImagen).FirstOrDefault();
                return new IRepositorioDeClientes.Consumo(
                    g.Key, ficha?.Gaart_des, ficha?.Gaartdes_des,
                    ultima.Precio, ultima.Cantidad, g.Sum(v => v.Cantidad), ultima.Tipo, ultima.Numero, ultima.Fecha,
                    ficha?.CantidadDisponible, ficha?.Disponibilidad, ficha?.F_disponible, ficha?.Imagen,
                    ficha?.Color, ficha?.ColorRgb, ficha?.Talla, ficha?.ClasifProd1, ficha?.ClasifProd2, ficha?.ClasifProd3, ficha?.ClasifProd4, ficha?.ClasifProd5,
                    ultima.Monedas_cod, monedas.FirstOrDefault(m => m.Cod == ultima.Monedas_cod)?.Descrip, ultima.Monedas_cod,
                    g.Select(v => (v.Fecha.Year, v.Fecha.Month)).Distinct().Count());
            })
            .OrderBy(c => c.Gaart_cod)
            .ToArray();
    }

    public ListadoPaginado<IRepositorioDeClientes.Consumo> DameListaConsumo(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, DateTime p_f_consumo_des, DateTime p_f_consumo_has, string p_formatoImagen, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Pagina(Consumos(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_f_consumo_des, p_f_consumo_has, p_formatoImagen), p_filtros, p_orden, p_pagina, p_elementos);

    public IRepositorioDeClientes.Consumo DameConsumo(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, DateTime p_f_consumo_des, DateTime p_f_consumo_has, string p_gaart_cod, string p_formatoImagen) =>
        Consumos(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_f_consumo_des, p_f_consumo_has, p_formatoImagen).FirstOrDefault(c => c.Gaart_cod == p_gaart_cod)!;

    public IEnumerable<IRepositorioDeClientes.VentaMensual> DameListaVentasMensuales(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, string? p_gaart_cod) =>
        VentasDe(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod)
            .Where(v => p_gaart_cod is null || v.Gaart_cod == p_gaart_cod)
            .GroupBy(v => new DateTime(v.Fecha.Year, v.Fecha.Month, 1))
            .OrderBy(g => g.Key)
            .Select(g => new IRepositorioDeClientes.VentaMensual(g.Key, g.Sum(v => v.Cantidad), g.Sum(v => v.Importe)))
            .ToArray();

    public IEnumerable<string[]> DameListaArticulosPorAlbaran(string p_empgrupo_cod, string p_emp_cod) =>
        VentasDe(p_empgrupo_cod, p_emp_cod, null)
            .GroupBy(v => (v.Tipo, v.Numero))
            .Select(g => g.Select(v => v.Gaart_cod).Distinct().ToArray())
            .ToArray();

    /// <summary>Applies a JSON patch to a row with the module's own JSON Patch helper; a path
    /// that names no column of the row is a bad request.</summary>
    private static void Parchea<T>(T p_fila, JsonPatchOperacion[] p_operaciones)
    {
        try
        {
            (p_operaciones ?? []).Aplica(p_fila);
        }
        catch (Exception e) when (e is InvalidOperationException or FormatException or InvalidCastException or ArgumentException)
        {
            throw new ParametrosIncorrectosException(e.Message);
        }
    }

    private IRepositorioDeClientes.Cliente Modelo(Cliente c)
    {
        var monedas = p_bd.Tabla<IRepositorioDeMonedas.Moneda>("monedas");
        var soc = FilaDireccion(c.Empgrupo_cod, c.Ggclipr_cod, "SOC");
        return new IRepositorioDeClientes.Cliente(
            c.Ggclipr_cod, c.Ggclipr_nom, c.Rsocial_cod, c.Rsocial_nom, c.Nombre_registro, c.Ggestado_cod, c.Ggestado_des, c.Web, c.F_ult_ope,
            c.Ggmenvio_cod, c.Ggmenvio_des, c.Gvagente_cod, c.Gvagente_nom,
            c.Ggclipr_fac, c.Ggclipr_fac is { } fac ? Fila(c.Empgrupo_cod, fac)?.Ggclipr_nom : null,
            c.Monedas_cod, monedas.FirstOrDefault(m => m.Cod == c.Monedas_cod)?.Descrip,
            c.Monedas_tarif_cod, monedas.FirstOrDefault(m => m.Cod == c.Monedas_tarif_cod)?.Descrip, c.Monedas_tarif_cod,
            c.Idiomas_cod, p_bd.Tabla<IRepositorioDeIdiomas.Idioma>("idiomas").FirstOrDefault(i => i.Cod == c.Idiomas_cod)?.Descrip,
            c.Central_cod, c.Central_des, c.Emp_master, c.Emp_master_des,
            soc?.Rsocdir_cod, soc?.Rsocdir_nom, soc?.Dir, soc?.Cod_postal, soc?.Poblac_cod, soc?.Poblac_nom, soc?.Provi_cod, soc?.Provi_nom, soc?.Paises_cod, soc?.Paises_nom,
            c.Telefonos, c.Email, c.Telefax, c.Rsoccondi_def,
            new IRepositorioDeClientes.CondicionDePago(c.Condicion_des, c.Fpago_cod, p_bd.Tabla<IRepositorioDeFormasDePago.FormaDePago>("formas_pago").FirstOrDefault(f => f.Cod == c.Fpago_cod)?.Descrip,
                c.Diapag1, c.Diapag2, c.Diapag3, c.Diapag4, c.Fin_mes_sn));
    }
}
