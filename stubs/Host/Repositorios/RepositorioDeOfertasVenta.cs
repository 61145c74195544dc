// Stand-in of the data layer: sales offers, their revisions, chapters, lines, addresses, discounts
// and surcharges, over the in-memory database. A customer sees only its own offers, an agent those
// of its customers, an administrator all; only the last revision of an offer changes, and only
// while it is open (PEN); totals come from the lines.
using System.Globalization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Api.Procesos.B2B.Contextos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;
using Dalrazo.Jsons.Modelos;
using static Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeOfertasVenta;

namespace Dalrazo.Api.Host.Repositorios;

public partial class RepositorioDeOfertasVenta(ContextoSPYROVA p_bd, IHttpContextAccessor p_peticion,
    IRepositorioDeMotivosDeRechazo p_motivos, IRepositorioDeSeccionesAjustes p_ajustes, IRepositorioDePedidosVenta p_pedidos) : IRepositorioDeOfertasVenta
{
    private const string Abierta = "PEN", Confirmada = "ACE", Rechazada = "REC";

    private List<OfertaVenta> Revisiones => p_bd.Tabla<OfertaVenta>("ofertas_venta");
    private List<CapituloOfertaVenta> Capitulos => p_bd.Tabla<CapituloOfertaVenta>("ofertas_venta_capitulos");
    private List<LineaOfertaVenta> Lineas => p_bd.Tabla<LineaOfertaVenta>("ofertas_venta_lineas");
    private List<DireccionOfertaVenta> Direcciones => p_bd.Tabla<DireccionOfertaVenta>("ofertas_venta_direcciones");
    private List<DescuentoOfertaVenta> Descuentos => p_bd.Tabla<DescuentoOfertaVenta>("ofertas_venta_descuentos");
    private List<TipoOfertaVenta> Tipos => p_bd.Tabla<TipoOfertaVenta>("tipos_oferta_venta");
    private IEnumerable<EstadoDocumento> Estados => p_bd.Tabla<EstadoDocumento>("estados_documento").Where(e => e.Documento == "OFERTA_VENTA");
    private List<PrecioArticulo> Precios => p_bd.Tabla<PrecioArticulo>("precios_articulo");
    private List<ExistenciaArticulo> Existencias => p_bd.Tabla<ExistenciaArticulo>("existencias_articulo");

    private UsuarioDePeticion Usuario => p_peticion.Usuario();

    // ---- Keys, profile and checks ----

    private static bool Es(OfertaVenta f, string g, string e, string t, int n) =>
        f.Empgrupo_cod == g && f.Emp_cod == e && f.Ggofetip_cod == t && f.N_ofe == n;

    private static bool Es(dynamic f, string g, string e, string t, int n, int r) =>
        f.Empgrupo_cod == g && f.Emp_cod == e && f.Ggofetip_cod == t && f.N_ofe == n && f.N_revision == r;

    private OfertaVenta[] RevisionesDe(string g, string e, string t, int n) =>
        Revisiones.Where(f => Es(f, g, e, t, n)).OrderBy(f => f.N_revision).ToArray();

    private OfertaVenta Fila(string g, string e, string t, int n, int r) =>
        Revisiones.FirstOrDefault(f => Es(f, g, e, t, n) && f.N_revision == r);

    /// <summary>The profile rule: AD all, A its customers' offers, C its own.</summary>
    private bool Ve(OfertaVenta f) => Usuario.Ve(f.Ggclipr_cod, f.Gvagente_cod);

    private static bool Lee(Permite p) => p is Permite.Ninguno or Permite.Lectura or Permite.Consulta or Permite.Copia;

    public VerificacionOferta VerificaOferta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, Permite p_permite)
    {
        var revisiones = RevisionesDe(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe);
        if (revisiones.Length == 0)
            return VerificacionOferta.NoExiste;
        if (!Ve(revisiones[^1]))
            return VerificacionOferta.No;
        if (Lee(p_permite))
            return VerificacionOferta.Ok;
        // Deleting the offer: none of its revisions was confirmed; a new revision: the last one was not.
        var puede = p_permite == Permite.Modificar || p_permite == Permite.Borrar
            ? revisiones.All(f => f.Ggestado_cod != Confirmada)
            : revisiones[^1].Ggestado_cod != Confirmada;
        return puede ? VerificacionOferta.Ok : VerificacionOferta.No;
    }

    public VerificacionOferta VerificaRevision(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, Permite p_permite)
    {
        var fila = Fila(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision);
        if (fila is null)
            return VerificacionOferta.NoExiste;
        if (!Ve(fila))
            return VerificacionOferta.No;
        return Lee(p_permite) || fila.Ggestado_cod == Abierta ? VerificacionOferta.Ok : VerificacionOferta.No;
    }

    public VerificacionOferta VerificaUltimaRevision(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, Permite p_permite = Permite.Lectura)
    {
        var verificacion = VerificaRevision(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_permite);
        if (verificacion != VerificacionOferta.Ok || Lee(p_permite))
            return verificacion;
        return RevisionesDe(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe)[^1].N_revision == p_n_revision ? VerificacionOferta.Ok : VerificacionOferta.No;
    }

    public VerificacionOferta VerificaCliente(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod)
    {
        var cliente = Cliente(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod);
        if (cliente is null)
            return VerificacionOferta.NoExiste;
        return Ve(cliente) ? VerificacionOferta.Ok : VerificacionOferta.No;
    }

    public ResultadoValidacion DameDatosTipoDocum(string p_empgrupo_cod, string p_emp_cod, string p_clase, string p_ggofetip_cod)
    {
        // A type of the group that the company's settings list, when they list any.
        var listados = Ajustes(p_empgrupo_cod, p_emp_cod)?.Documentos?.TipoOferta ?? [];
        var tipo = Tipos.FirstOrDefault(t => t.Empgrupo_cod == p_empgrupo_cod && t.Cod == p_ggofetip_cod && (listados.Length == 0 || listados.Contains(t.Cod)));
        return tipo is null ? new(false, $"No existe el tipo de oferta {p_ggofetip_cod}.") : new(true, tipo.Descrip);
    }

    public ResultadoValidacion DameDatosTipoEstado(string p_empgrupo_cod, string p_emp_cod, string p_ggestado_cod)
    {
        var estado = Estados.FirstOrDefault(t => t.Empgrupo_cod == p_empgrupo_cod && t.Emp_cod == p_emp_cod && t.Cod == p_ggestado_cod);
        return estado is null ? new(false, $"No existe el estado de oferta {p_ggestado_cod}.") : new(true, estado.Descrip);
    }

    private IServicioDeAjustes.AjustesDocumentos Ajustes(string g, string e) =>
        p_ajustes.DameValores<IServicioDeAjustes.AjustesDocumentos>(g, e, "DOCUMENTOS");

    // ---- Revisions ----

    private static decimal ImporteLinea(LineaOfertaVenta l) => Importes.DeLinea(l.C_uni1, l.Pr_precio, l.Pj_dtomed);

    private LineaOfertaVenta[] LineasDe(OfertaVenta f) =>
        Lineas.Where(l => Es(l, f.Empgrupo_cod, f.Emp_cod, f.Ggofetip_cod, f.N_ofe, f.N_revision)).ToArray();

    private DescuentoOfertaVenta[] DescuentosDe(OfertaVenta f, string p_clase) =>
        Descuentos.Where(d => Es(d, f.Empgrupo_cod, f.Emp_cod, f.Ggofetip_cod, f.N_ofe, f.N_revision) && d.Clase == p_clase).ToArray();

    private string Moneda(string p_cod) =>
        p_bd.Tabla<IRepositorioDeMonedas.Moneda>("monedas").FirstOrDefault(m => m.Cod == p_cod)?.Descrip;

    private Revision Revision(OfertaVenta f)
    {
        var lineas = LineasDe(f).Sum(ImporteLinea);
        var dto = DescuentosDe(f, "DTO").Sum(d => Importes.Porcentaje(lineas, d.Pj_dto));
        var rec = DescuentosDe(f, "REC").Sum(d => Importes.Porcentaje(lineas, d.Pj_dto));
        var impu = Importes.Porcentaje(lineas - dto + rec, f.Pj_impu);
        var ultima = RevisionesDe(f.Empgrupo_cod, f.Emp_cod, f.Ggofetip_cod, f.N_ofe)[^1].N_revision;
        return new Revision(f.Ggofetip_cod, DameDatosTipoDocum(f.Empgrupo_cod, f.Emp_cod, "OFE", f.Ggofetip_cod).Descrip, f.N_ofe, f.N_revision,
            f.Ggclipr_cod, f.Ggclipr_nom, f.Gvagente_cod, f.Gvagente_nom, f.F_ofe, f.Ggestado_cod,
            DameDatosTipoEstado(f.Empgrupo_cod, f.Emp_cod, f.Ggestado_cod).Descrip, f.Rsocial_cod,
            p_bd.Tabla<Rsocial>("rsociales").FirstOrDefault(r => r.Rsocial_cod == f.Rsocial_cod)?.Rsocial_nom
                ?? p_bd.Tabla<Cliente>("clientes").FirstOrDefault(c => c.Rsocial_cod == f.Rsocial_cod)?.Rsocial_nom, f.Monedas_cod, Moneda(f.Monedas_cod),
            lineas, dto, lineas - dto + rec + impu, f.N_revision == ultima ? "N" : "S", f.Su_ref_ofe, f.ClasifCli1, f.ClasifCli2, f.ClasifCli3,
            f.Comentario, rec, impu, f.Monedas_cod, f.Portpag);
    }

    public ListadoPaginado<Revision> DameListaOfertas(string p_empgrupo_cod, string p_emp_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Pagina(Revisiones.Where(f => f.Empgrupo_cod == p_empgrupo_cod && f.Emp_cod == p_emp_cod && Ve(f))
            .GroupBy(f => (f.Ggofetip_cod, f.N_ofe)).Select(g => Revision(g.MaxBy(f => f.N_revision)!))
            .OrderBy(r => r.Ggofetip_cod).ThenByDescending(r => r.N_ofe).ToArray(), p_filtros, p_orden, p_pagina, p_elementos);

    public Revision DameFichaOferta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision)
    {
        var fila = Fila(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision);
        return fila is null ? null : Revision(fila);
    }

    public int CreaOferta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_ggclipr_cod, DateTime p_f_ofe, string p_ggestado_cod,
        string p_su_ref_ofe, string p_comentario, IOfertasVentaCrea.OfertaCapitulo[] p_capitulos)
    {
        var estado = p_ggestado_cod ?? Tipos.FirstOrDefault(t => t.Empgrupo_cod == p_empgrupo_cod && t.Cod == p_ggofetip_cod)?.Ggestado_cod ?? Abierta;
        if (!DameDatosTipoEstado(p_empgrupo_cod, p_emp_cod, estado).Ok)
            throw new ParametrosIncorrectosException(DameDatosTipoEstado(p_empgrupo_cod, p_emp_cod, estado).Descrip);
        var fila = NuevaOferta(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_ggclipr_cod, p_f_ofe);
        fila.Ggestado_cod = estado;
        fila.Su_ref_ofe = p_su_ref_ofe;
        fila.Comentario = p_comentario;
        Revisiones.Add(fila);
        foreach (var capitulo in p_capitulos)
        {
            var numero = CreaCapitulo(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, fila.N_ofe, 1, capitulo.Descrip);
            foreach (var l in capitulo.Lineas ?? [])
                CreaLinea(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, fila.N_ofe, 1, numero, l.Gaart_cod, l.Descrip, l.Gaalmnom_cod, l.C_uni1,
                    l.Pr_precio, l.Pj_dtomed, l.F_entrprev, l.Motivo);
        }
        return fila.N_ofe;
    }

    /// <summary>Revision 1 of a new offer of the type for the customer, with the next number.</summary>
    private OfertaVenta NuevaOferta(string g, string e, string t, int p_ggclipr_cod, DateTime p_f_ofe)
    {
        var cliente = Cliente(g, e, p_ggclipr_cod) ?? throw new NoExisteException($"No existe el cliente {p_ggclipr_cod}.");
        return new OfertaVenta
        {
            Empgrupo_cod = g, Emp_cod = e, Ggofetip_cod = t, N_revision = 1, F_ofe = p_f_ofe.Date, Ggestado_cod = Abierta,
            N_ofe = Revisiones.Where(f => f.Empgrupo_cod == g && f.Emp_cod == e && f.Ggofetip_cod == t).Select(f => f.N_ofe).DefaultIfEmpty().Max() + 1,
            Ggclipr_cod = cliente.Ggclipr_cod, Ggclipr_nom = cliente.Ggclipr_nom, Gvagente_cod = cliente.Gvagente_cod, Gvagente_nom = cliente.Gvagente_nom,
            Rsocial_cod = cliente.Rsocial_cod, Monedas_cod = cliente.Monedas_cod, Portpag = cliente.Portpag, Pj_impu = cliente.Pj_impu,
            ClasifCli1 = cliente.ClasifCli1, ClasifCli2 = cliente.ClasifCli2, ClasifCli3 = cliente.ClasifCli3,
        };
    }

    /// <summary>The customer's data an offer carries (from the customers table, and what only its
    /// last offer holds); null when the company has no such customer.</summary>
    private OfertaVenta Cliente(string g, string e, int p_ggclipr_cod)
    {
        var cliente = p_bd.Tabla<Cliente>("clientes").FirstOrDefault(c => c.Empgrupo_cod == g && c.Empresas.Contains(e) && c.Ggclipr_cod == p_ggclipr_cod);
        if (cliente is null)
            return null;
        var ultima = Revisiones.Where(f => f.Empgrupo_cod == g && f.Emp_cod == e && f.Ggclipr_cod == p_ggclipr_cod).OrderBy(f => f.F_ofe).LastOrDefault();
        return new OfertaVenta
        {
            Ggclipr_cod = cliente.Ggclipr_cod, Ggclipr_nom = cliente.Ggclipr_nom, Gvagente_cod = cliente.Gvagente_cod, Gvagente_nom = cliente.Gvagente_nom,
            Rsocial_cod = cliente.Rsocial_cod ?? ultima?.Rsocial_cod, Monedas_cod = cliente.Monedas_cod ?? ultima?.Monedas_cod ?? "EUR",
            Portpag = ultima?.Portpag ?? "PAGADOS", Pj_impu = ultima?.Pj_impu ?? 21,
            ClasifCli1 = cliente.ClasifCli1 ?? ultima?.ClasifCli1, ClasifCli2 = cliente.ClasifCli2 ?? ultima?.ClasifCli2, ClasifCli3 = cliente.ClasifCli3 ?? ultima?.ClasifCli3,
        };
    }

    public void ActualizaOferta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, JsonPatchOperacion[] p_peticion)
    {
        var fila = Fila(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision);
        foreach (var operacion in p_peticion ?? [])
            if (operacion.Path.Trim('/').Equals("ggestado_cod", StringComparison.OrdinalIgnoreCase)
                && !DameDatosTipoEstado(p_empgrupo_cod, p_emp_cod, Convert.ToString(operacion.Value)).Ok)
                throw new ParametrosIncorrectosException(DameDatosTipoEstado(p_empgrupo_cod, p_emp_cod, Convert.ToString(operacion.Value)).Descrip);
        Parchea(fila, p_peticion, "su_ref_ofe", "comentario", "f_ofe", "ggestado_cod", "portpag");
    }

    public void BorraOferta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe)
    {
        foreach (var fila in RevisionesDe(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe))
            BorraRevision(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, fila.N_revision);
    }

    public Revision CreaRevision(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, DateTime p_f_revision, Permite p_permite)
    {
        var anterior = RevisionesDe(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe)[^1];
        var nueva = Copia(anterior, p_n_ofe, anterior.N_revision + 1, true);
        nueva.F_ofe = p_f_revision.Date;
        return Revision(nueva);
    }

    public Revision CopiaOferta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, int p_ggclipr_cod, DateTime p_f_ofe,
        IRevisionesOfertaVentaCopia.RecalculaPreciosYDescuentos p_recalcula)
    {
        var origen = Fila(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision);
        var destino = NuevaOferta(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_ggclipr_cod, p_f_ofe);
        if (!Ve(destino))
            throw new NoPermitidoException($"No está permitido hacer ofertas al cliente {p_ggclipr_cod}.");
        var nueva = Copia(origen, destino.N_ofe, 1, origen.Ggclipr_cod == destino.Ggclipr_cod);
        foreach (var propiedad in typeof(OfertaVenta).GetProperties().Where(p => p.Name.StartsWith("Ggclipr") || p.Name.StartsWith("Gvagente")
                     || p.Name is nameof(OfertaVenta.F_ofe) or nameof(OfertaVenta.Rsocial_cod) or nameof(OfertaVenta.Monedas_cod) or nameof(OfertaVenta.Portpag)))
            propiedad.SetValue(nueva, propiedad.GetValue(destino));
        if (p_recalcula == IRevisionesOfertaVentaCopia.RecalculaPreciosYDescuentos.Recalcula)
            foreach (var linea in LineasDe(nueva))
            {
                var precio = Precio(p_empgrupo_cod, p_emp_cod, linea.Gaart_cod, nueva.Ggclipr_cod);
                linea.Pr_precio = precio?.Pr_precio ?? linea.Pr_precio;
                linea.Pj_dtomed = precio?.Descuento > 0 ? precio.Descuento : null;
            }
        return Revision(nueva);
    }

    /// <summary>A new open revision n_ofe/n_revision with the chapters, lines, discounts (and addresses) of the origin.</summary>
    private OfertaVenta Copia(OfertaVenta p_origen, int p_n_ofe, int p_n_revision, bool p_direcciones)
    {
        T Clona<T>(T p_fila) where T : new()
        {
            var copia = new T();
            foreach (var propiedad in typeof(T).GetProperties())
                propiedad.SetValue(copia, propiedad.GetValue(p_fila));
            typeof(T).GetProperty("N_ofe")!.SetValue(copia, p_n_ofe);
            typeof(T).GetProperty("N_revision")!.SetValue(copia, p_n_revision);
            return copia;
        }
        var (g, e, t, n, r) = (p_origen.Empgrupo_cod, p_origen.Emp_cod, p_origen.Ggofetip_cod, p_origen.N_ofe, p_origen.N_revision);
        var nueva = Clona(p_origen);
        nueva.Ggestado_cod = Abierta;
        nueva.Motivo_cod = nueva.Comentario_rechazo = nueva.Ggpedtip_cod = null;
        nueva.N_pedido = null;
        Revisiones.Add(nueva);
        Capitulos.AddRange(Capitulos.Where(c => Es(c, g, e, t, n, r)).Select(Clona).ToArray());
        Lineas.AddRange(Lineas.Where(c => Es(c, g, e, t, n, r)).Select(Clona).ToArray());
        Descuentos.AddRange(Descuentos.Where(c => Es(c, g, e, t, n, r)).Select(Clona).ToArray());
        if (p_direcciones)
            Direcciones.AddRange(Direcciones.Where(c => Es(c, g, e, t, n, r)).Select(Clona).ToArray());
        return nueva;
    }

    public void BorraRevision(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision)
    {
        Revisiones.RemoveAll(f => Es(f, p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe) && f.N_revision == p_n_revision);
        Capitulos.RemoveAll(f => Es(f, p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision));
        Lineas.RemoveAll(f => Es(f, p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision));
        Direcciones.RemoveAll(f => Es(f, p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision));
        Descuentos.RemoveAll(f => Es(f, p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision));
    }

    public void RechazaOferta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, string p_motivo_cod, string p_comentario)
    {
        // When the settings classify the rejection reasons (Clatip), the reason must be one of the
        // company's; the revision takes the state the settings name (REC by default).
        var ajustes = Ajustes(p_empgrupo_cod, p_emp_cod);
        if (!string.IsNullOrEmpty(ajustes?.MotivosRechazo?.Clatip)
            && !p_motivos.DameLista(p_empgrupo_cod, p_emp_cod, null, null, null, null).Any(m => m.Cod == p_motivo_cod))
            throw new ParametrosIncorrectosException($"El motivo de rechazo '{p_motivo_cod}' no es uno de los de la empresa.");
        var fila = Fila(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision);
        fila.Ggestado_cod = string.IsNullOrEmpty(ajustes?.MotivosRechazo?.EstadoRech) ? Rechazada : ajustes.MotivosRechazo.EstadoRech;
        fila.Motivo_cod = p_motivo_cod;
        fila.Comentario_rechazo = p_comentario;
    }

    /// <summary>The sales order of the revision: its lines, discounts and surcharges, and its addresses (delivery to the
    /// customer's address p_Rsocdir_cod when given); the revision is then confirmed (ACE).</summary>
    public PedidoDeOferta ConfirmaOferta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, string p_Rsocdir_cod,
        string p_comentario, string p_su_ref_ped)
    {
        var fila = Fila(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision);
        var tipo = Tipos.FirstOrDefault(t => t.Empgrupo_cod == p_empgrupo_cod && t.Cod == p_ggofetip_cod)?.Ggpedtip_cod
            ?? throw new NoDisponibleException($"El tipo de oferta {p_ggofetip_cod} no tiene tipo de pedido.");
        var n_pedido = p_pedidos.CreaPedido(p_empgrupo_cod, p_emp_cod, tipo, fila.Ggclipr_cod, DateTime.Today, null, null, fila.Portpag, null,
            p_su_ref_ped ?? fila.Su_ref_ofe, p_comentario ?? fila.Comentario);
        foreach (var l in LineasDe(fila).OrderBy(l => l.Capitulo).ThenBy(l => l.N_lin))
            p_pedidos.CreaLinea(p_empgrupo_cod, p_emp_cod, tipo, n_pedido, l.Gaart_cod, l.Descrip, l.Gaalmnom_cod, l.C_uni1, l.Pr_precio, l.Pj_dtomed, l.F_entrprev, l.Motivo);
        // The offer's discounts and surcharges go with it, into the order's own tables.
        foreach (var d in DescuentosDe(fila, "DTO"))
            p_bd.Tabla<DescuentoPedidoVenta>("descuentos_pedidos_venta").Add(new() { Empgrupo_cod = p_empgrupo_cod, Emp_cod = p_emp_cod, Ggpedtip_cod = tipo, N_pedido = n_pedido, Ggdtotip_cod = d.Ggdtotip_cod, Ggdtotip_des = d.Ggdtotip_des ?? "", Pj_dto = d.Pj_dto });
        foreach (var d in DescuentosDe(fila, "REC"))
            p_bd.Tabla<RecargoPedidoVenta>("recargos_pedidos_venta").Add(new() { Empgrupo_cod = p_empgrupo_cod, Emp_cod = p_emp_cod, Ggpedtip_cod = tipo, N_pedido = n_pedido, Ggdtotip_cod = d.Ggdtotip_cod, Ggdtotip_des = d.Ggdtotip_des ?? "", Pj_dto = d.Pj_dto });
        var direcciones = Direcciones.Where(d => Es(d, p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision)).ToList();
        var envio = p_Rsocdir_cod is null ? null : p_bd.Tabla<DireccionCliente>("direcciones_cliente")
            .FirstOrDefault(d => d.Empgrupo_cod == p_empgrupo_cod && d.Ggclipr_cod == fila.Ggclipr_cod && d.Rsocdir_cod == p_Rsocdir_cod);
        if (p_Rsocdir_cod is not null && envio is null)
            throw new ParametrosIncorrectosException($"El cliente {fila.Ggclipr_cod} no tiene la dirección {p_Rsocdir_cod}.");
        foreach (var tipoDireccion in new[] { "FAC", "ENV" })
        {
            // The offer's address of the type, else its other one, else the customer's name alone.
            var d = direcciones.FirstOrDefault(x => x.Tipo == tipoDireccion) ?? direcciones.FirstOrDefault()
                ?? new DireccionOfertaVenta { Rsocdir_nom = fila.Ggclipr_nom };
            p_pedidos.CreaDireccion(p_empgrupo_cod, p_emp_cod, tipo, n_pedido, tipoDireccion == "ENV" && envio is not null
                ? new IRepositorioDePedidosVenta.Direccion("ENV", envio.Rsocdir_cod, envio.Rsocdir_nom, envio.Dir, envio.Cod_postal, envio.Poblac_cod, envio.Poblac_nom,
                    envio.Provi_cod, envio.Provi_nom, envio.Paises_cod, envio.Paises_nom, envio.Telefono, envio.Email, envio.Telefax)
                : new IRepositorioDePedidosVenta.Direccion(tipoDireccion, d.Rsocdir_cod, d.Rsocdir_nom, d.Dir, d.Cod_postal, d.Poblac_cod, d.Poblac_nom,
                    d.Provi_cod, d.Provi_nom, d.Paises_cod, d.Paises_nom, d.Telefono, d.Email, d.Telefax));
        }
        fila.Ggestado_cod = Confirmada;
        fila.Ggpedtip_cod = tipo;
        fila.N_pedido = n_pedido;
        return new PedidoDeOferta(tipo, n_pedido);
    }

    // ---- Validation of an offer being written ----

    public IRepositorioDeDocumentos.LineaValida DameDatosLinea(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, DateTime p_f_ofe, string p_gaart_cod, decimal p_c_uni1)
    {
        var articulo = p_bd.Tabla<Articulo>("articulos").FirstOrDefault(a => a.Empgrupo_cod == p_empgrupo_cod && a.Gaart_cod == p_gaart_cod && !a.Historico);
        var precio = Precio(p_empgrupo_cod, p_emp_cod, p_gaart_cod, p_ggclipr_cod);
        if (articulo is null || precio is null)
            return new IRepositorioDeDocumentos.LineaValida(null, null, null, null, null, null);
        var almacen = p_bd.Tabla<Almacen>("almacenes").FirstOrDefault(a => a.Empgrupo_cod == p_empgrupo_cod);
        var existencia = Existencias.FirstOrDefault(x => x.Empgrupo_cod == p_empgrupo_cod && x.Emp_cod == p_emp_cod && x.Gaart_cod == p_gaart_cod);
        return new IRepositorioDeDocumentos.LineaValida(articulo.Gaart_cod, articulo.Gaart_des, almacen?.Cod, almacen?.Descrip, precio.Pr_precio,
            existencia is not null && existencia.CantidadDisponible >= p_c_uni1 ? p_f_ofe.Date : existencia?.F_disponible, null, p_c_uni1, precio.Descuento);
    }

    public decimal? DamePrecioLinea(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, DateTime p_f_ofe, string p_gaart_cod, decimal p_c_uni1) =>
        Precio(p_empgrupo_cod, p_emp_cod, p_gaart_cod, p_ggclipr_cod)?.Pr_precio;

    public LineaDeValidacion DameLineaDeValidacion(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, DateTime p_f_ofe, int? p_capitulo, int? p_n_lin)
    {
        // The line of the customer's last open revision with that chapter and number.
        var linea = Revisiones.Where(f => f.Empgrupo_cod == p_empgrupo_cod && f.Emp_cod == p_emp_cod && f.Ggclipr_cod == p_ggclipr_cod && f.Ggestado_cod == Abierta)
            .OrderByDescending(f => f.F_ofe).SelectMany(LineasDe).FirstOrDefault(l => l.Capitulo == p_capitulo && l.N_lin == p_n_lin);
        if (linea is null)
            return new LineaDeValidacion(null, null, null, null, null);
        var valida = DameDatosLinea(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_f_ofe, linea.Gaart_cod, linea.C_uni1);
        return new LineaDeValidacion(valida.Descrip, valida.F_entrprev, valida.Gaalmnom_cod, valida.Gaalmnom_des, valida.Pr_precio);
    }

    // ---- Chapters ----

    private IEnumerable<CapituloDeOferta> CapitulosDe(string g, string e, string t, int n, int r)
    {
        var lineas = Lineas.Where(l => Es(l, g, e, t, n, r)).ToArray();
        return Capitulos.Where(c => Es(c, g, e, t, n, r)).OrderBy(c => c.Capitulo)
            .Select(c => new CapituloDeOferta(c.Capitulo, c.Descrip, lineas.Where(l => l.Capitulo == c.Capitulo).Sum(ImporteLinea)));
    }

    public IEnumerable<CapituloDeOferta> DameListaCapitulos(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision,
        Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(CapitulosDe(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision), p_filtros, p_orden, p_pagina, p_elementos);

    public CapituloDeOferta DameFichaCapitulo(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, int p_capitulo) =>
        CapitulosDe(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision).FirstOrDefault(c => c.Capitulo == p_capitulo)
        ?? throw new NoExisteException($"No existe el capítulo {p_capitulo} de la revisión {p_n_revision} de la oferta {p_n_ofe}.");

    private CapituloOfertaVenta FilaCapitulo(string g, string e, string t, int n, int r, int c) =>
        Capitulos.FirstOrDefault(f => Es(f, g, e, t, n, r) && f.Capitulo == c)
        ?? throw new NoExisteException($"No existe el capítulo {c} de la revisión {r} de la oferta {n}.");

    public int CreaCapitulo(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, string p_descrip)
    {
        var numero = Capitulos.Where(c => Es(c, p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision)).Select(c => c.Capitulo).DefaultIfEmpty().Max() + 1;
        Capitulos.Add(new CapituloOfertaVenta
        {
            Empgrupo_cod = p_empgrupo_cod, Emp_cod = p_emp_cod, Ggofetip_cod = p_ggofetip_cod, N_ofe = p_n_ofe, N_revision = p_n_revision,
            Capitulo = numero, Descrip = p_descrip,
        });
        return numero;
    }

    public void ActualizaCapitulo(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, int p_capitulo, JsonPatchOperacion[] p_peticion) =>
        Parchea(FilaCapitulo(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_capitulo), p_peticion, "descrip");

    public void BorraCapitulo(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, int p_capitulo)
    {
        Capitulos.Remove(FilaCapitulo(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_capitulo));
        Lineas.RemoveAll(l => Es(l, p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision) && l.Capitulo == p_capitulo);
    }

    // ---- Lines ----

    /// <summary>The customer's own price of the article, else the company's.</summary>
    private PrecioArticulo Precio(string g, string e, string p_gaart_cod, int p_ggclipr_cod) =>
        Precios.Where(p => p.Empgrupo_cod == g && p.Emp_cod == e && p.Gaart_cod == p_gaart_cod && (p.Ggclipr_cod == p_ggclipr_cod || p.Ggclipr_cod is null))
            .OrderBy(p => p.Ggclipr_cod is null).FirstOrDefault();

    private LineaDeOferta Linea(OfertaVenta f, LineaOfertaVenta l)
    {
        var existencia = Existencias.FirstOrDefault(x => x.Empgrupo_cod == l.Empgrupo_cod && x.Emp_cod == l.Emp_cod && x.Gaart_cod == l.Gaart_cod);
        var articulo = p_bd.Tabla<Articulo>("articulos").FirstOrDefault(a => a.Empgrupo_cod == l.Empgrupo_cod && a.Gaart_cod == l.Gaart_cod);
        // Available (D) when the stock covers the quantity, later (L) when more arrives on a known date, else not (N).
        var (disponibilidad, fecha) = existencia is not null && existencia.CantidadDisponible >= l.C_uni1 ? ("D", (DateTime?)f.F_ofe)
            : existencia?.F_disponible is not null ? ("L", existencia.F_disponible) : ("N", null);
        return new LineaDeOferta(l.Capitulo, l.N_lin, l.Gaart_cod, articulo?.Gaart_des, l.Descrip, l.Gaalmnom_cod, l.Gaalmnom_cod is null ? null : "Almacén " + l.Gaalmnom_cod,
            l.C_uni1, null, "UD", "Unidades", l.Pr_precio, l.Pj_dtomed, ImporteLinea(l), l.Motivo, l.F_entrprev,
            Revision(f).Hist_sn, disponibilidad, fecha, f.Monedas_cod, Moneda(f.Monedas_cod), f.Monedas_cod);
    }

    public IEnumerable<LineaDeOferta> DameListaLineas(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, int p_capitulo,
        Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
    {
        var fila = Fila(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision);
        return Consulta.Aplica(LineasDe(fila).Where(l => l.Capitulo == p_capitulo).OrderBy(l => l.N_lin).Select(l => Linea(fila, l)).ToArray(),
            p_filtros, p_orden, p_pagina, p_elementos);
    }

    public LineaDeOferta DameFichaLinea(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, int p_capitulo, int p_n_lin)
    {
        var fila = Fila(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision);
        var linea = LineasDe(fila).FirstOrDefault(l => l.Capitulo == p_capitulo && l.N_lin == p_n_lin);
        return linea is null ? null : Linea(fila, linea);
    }

    public int CreaLinea(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, int p_capitulo, string p_gaart_cod,
        string p_descrip, string p_gaalmnom_cod, decimal p_c_uni1, decimal? p_pr_precio, decimal? p_pj_dtomed, DateTime? p_f_entrprev, string p_motivo)
    {
        var numero = Lineas.Where(l => Es(l, p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision) && l.Capitulo == p_capitulo)
            .Select(l => l.N_lin).DefaultIfEmpty().Max() + 1;
        var precio = Precio(p_empgrupo_cod, p_emp_cod, p_gaart_cod, Fila(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision).Ggclipr_cod);
        Lineas.Add(new LineaOfertaVenta
        {
            Empgrupo_cod = p_empgrupo_cod, Emp_cod = p_emp_cod, Ggofetip_cod = p_ggofetip_cod, N_ofe = p_n_ofe, N_revision = p_n_revision,
            Capitulo = p_capitulo, N_lin = numero, Gaart_cod = p_gaart_cod, C_uni1 = p_c_uni1, F_entrprev = p_f_entrprev,
            Pj_dtomed = p_pj_dtomed ?? (p_pr_precio is null && precio?.Descuento > 0 ? precio.Descuento : null),
            Motivo = p_motivo, Gaalmnom_cod = p_gaalmnom_cod,
            Descrip = p_descrip ?? p_bd.Tabla<Articulo>("articulos").FirstOrDefault(a => a.Empgrupo_cod == p_empgrupo_cod && a.Gaart_cod == p_gaart_cod)?.Gaart_des,
            Pr_precio = p_pr_precio ?? precio?.Pr_precio ?? 0,
        });
        return numero;
    }

    public void ActualizaLinea(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, int p_capitulo, int p_n_lin, JsonPatchOperacion[] p_peticion)
    {
        var linea = Lineas.First(l => Es(l, p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision) && l.Capitulo == p_capitulo && l.N_lin == p_n_lin);
        Parchea(linea, p_peticion, "descrip", "gaalmnom_cod", "c_uni1", "pr_precio", "pj_dtomed", "motivo", "f_entrprev");
        if (linea.C_uni1 <= 0)
            throw new ParametrosIncorrectosException("La cantidad debe ser mayor que cero.");
    }

    public void BorraLinea(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, int p_capitulo, int p_n_lin) =>
        Lineas.RemoveAll(l => Es(l, p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision) && l.Capitulo == p_capitulo && l.N_lin == p_n_lin);

    // ---- Addresses ----

    private static DireccionDeOferta Direccion(DireccionOfertaVenta d) =>
        new(d.Tipo, d.Rsocdir_cod, d.Rsocdir_nom, d.Dir, d.Cod_postal, d.Poblac_cod, d.Poblac_nom, d.Provi_cod, d.Provi_nom, d.Paises_cod, d.Paises_nom,
            d.Telefono, d.Email, d.Telefax);

    public IEnumerable<DireccionDeOferta> DameListaDirecciones(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision,
        Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(Direcciones.Where(d => Es(d, p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision)).OrderBy(d => d.Tipo).Select(Direccion).ToArray(),
            p_filtros, p_orden, p_pagina, p_elementos);

    public DireccionDeOferta DameFichaDireccion(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, string p_tipo) =>
        Direcciones.Where(d => Es(d, p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision) && d.Tipo == p_tipo).Select(Direccion).FirstOrDefault();

    public void CreaDireccion(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, string p_tipo, string p_rsocdir_nom,
        string p_dir, string p_cod_postal, string p_poblac_cod, string p_poblac_nom, string p_provi_cod, string p_paises_cod, string p_telefono,
        string p_email, string p_telefax) =>
        Direcciones.Add(new DireccionOfertaVenta
        {
            Empgrupo_cod = p_empgrupo_cod, Emp_cod = p_emp_cod, Ggofetip_cod = p_ggofetip_cod, N_ofe = p_n_ofe, N_revision = p_n_revision, Tipo = p_tipo,
            Rsocdir_cod = "OFE", Rsocdir_nom = p_rsocdir_nom, Dir = p_dir, Cod_postal = p_cod_postal, Poblac_cod = p_poblac_cod, Poblac_nom = p_poblac_nom,
            Provi_cod = p_provi_cod, Paises_cod = p_paises_cod, Telefono = p_telefono, Email = p_email, Telefax = p_telefax,
        });

    public void ActualizaDireccion(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, string p_tipo, JsonPatchOperacion[] p_peticion) =>
        Parchea(Direcciones.First(d => Es(d, p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision) && d.Tipo == p_tipo), p_peticion,
            "rsocdir_nom", "dir", "cod_postal", "poblac_cod", "poblac_nom", "provi_cod", "provi_nom", "paises_cod", "paises_nom", "telefono", "email", "telefax");

    // ---- Discounts and surcharges ----

    private IEnumerable<DescuentoDeOferta> DescuentosDe(string g, string e, string t, int n, int r, string p_clase)
    {
        var fila = Fila(g, e, t, n, r);
        var lineas = LineasDe(fila).Sum(ImporteLinea);
        return DescuentosDe(fila, p_clase).Select(d => new DescuentoDeOferta(d.Ggdtotip_cod, d.Ggdtotip_des, lineas, d.Pj_dto, Importes.Porcentaje(lineas, d.Pj_dto),
            fila.Monedas_cod, Moneda(fila.Monedas_cod), fila.Monedas_cod)).ToArray();
    }

    public IEnumerable<DescuentoDeOferta> DameListaDescuentos(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision,
        Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(DescuentosDe(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, "DTO"), p_filtros, p_orden, p_pagina, p_elementos);

    public IEnumerable<DescuentoDeOferta> DameListaRecargos(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision,
        Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(DescuentosDe(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, "REC"), p_filtros, p_orden, p_pagina, p_elementos);

    // ---- JSON Patch on a row ----

    /// <summary>Applies replace/add/remove operations on the named fields of the row; any other field
    /// or operation is a bad request.</summary>
    private static void Parchea(object p_fila, JsonPatchOperacion[] p_peticion, params string[] p_campos)
    {
        foreach (var operacion in p_peticion ?? [])
        {
            var campo = operacion.Path.Trim('/');
            if (!p_campos.Contains(campo, StringComparer.OrdinalIgnoreCase) || operacion.Op is not (TipoDeOperacion.replace or TipoDeOperacion.add or TipoDeOperacion.remove))
                throw new ParametrosIncorrectosException($"No se puede aplicar '{operacion.Op} {operacion.Path}'.");
            var propiedad = p_fila.GetType().GetProperties().First(p => p.Name.Equals(campo, StringComparison.OrdinalIgnoreCase));
            var tipo = Nullable.GetUnderlyingType(propiedad.PropertyType) ?? propiedad.PropertyType;
            try
            {
                var valor = operacion.Op == TipoDeOperacion.remove || operacion.Value is null ? null
                    : tipo == typeof(DateTime) && operacion.Value is string texto ? DateTime.Parse(texto, CultureInfo.InvariantCulture)
                    : Convert.ChangeType(operacion.Value, tipo, CultureInfo.InvariantCulture);
                if (valor is null && propiedad.PropertyType.IsValueType && Nullable.GetUnderlyingType(propiedad.PropertyType) is null)
                    throw new FormatException();
                propiedad.SetValue(p_fila, valor);
            }
            catch (Exception ex) when (ex is FormatException or InvalidCastException or OverflowException)
            {
                throw new ParametrosIncorrectosException($"Valor no válido para '{operacion.Path}'.");
            }
        }
    }
}
