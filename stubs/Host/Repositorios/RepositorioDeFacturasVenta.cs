// Stand-in of the data layer: sales invoices with their lines, discounts, surcharges and due
// dates. A C user sees the invoices of its own customer code, an A user those whose agent is its
// own code, an AD user all; the amounts are worked out from the lines, the pending amount from the
// due dates not yet collected.
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Api.Procesos.B2B.Contextos;
using Dalrazo.Filtros;
using static Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeFacturasVenta;

namespace Dalrazo.Api.Host.Repositorios;

public class RepositorioDeFacturasVenta(ContextoSPYROVA p_bd, IHttpContextAccessor p_http) : IRepositorioDeFacturasVenta
{
    private const string Pendiente = "PENDIENTE";

    private UsuarioDePeticion? Usuario => p_http.Usuario();

    private List<FacturaVenta> Facturas => p_bd.Tabla<FacturaVenta>("facturas_venta");

    private FacturaVenta? Busca(string p_empgrupo_cod, string p_emp_cod, string p_factutipo_cod, int p_n_factura) =>
        Facturas.FirstOrDefault(f => f.Empgrupo_cod == p_empgrupo_cod && f.Emp_cod == p_emp_cod && f.Factutipo_cod == p_factutipo_cod && f.N_factura == p_n_factura);

    private IEnumerable<FacturaVenta> Visibles(string p_empgrupo_cod, string p_emp_cod)
    {
        var usuario = Usuario;
        return Facturas.Where(f => f.Empgrupo_cod == p_empgrupo_cod && f.Emp_cod == p_emp_cod && usuario.Ve(f.Ggclipr_cod, f.Gvagente_cod));
    }

    private IEnumerable<LineaFacturaVenta> FilasLineas(FacturaVenta p_factura) =>
        p_bd.Tabla<LineaFacturaVenta>("lineas_facturas_venta")
            .Where(l => l.Empgrupo_cod == p_factura.Empgrupo_cod && l.Emp_cod == p_factura.Emp_cod && l.Factutipo_cod == p_factura.Factutipo_cod && l.N_factura == p_factura.N_factura)
            .OrderBy(l => l.N_lin);

    private IEnumerable<VencimientoFacturaVenta> FilasVencimientos(FacturaVenta p_factura) =>
        p_bd.Tabla<VencimientoFacturaVenta>("vencimientos_facturas_venta")
            .Where(v => v.Empgrupo_cod == p_factura.Empgrupo_cod && v.Emp_cod == p_factura.Emp_cod && v.Factutipo_cod == p_factura.Factutipo_cod && v.N_factura == p_factura.N_factura)
            .OrderBy(v => v.N_sec);

    private Descuento[] Porcentajes<T>(string p_tabla, FacturaVenta p_factura) where T : DescuentoFacturaVenta
    {
        var lineas = FilasLineas(p_factura).Sum(l => Importes.DeLinea(l.C_uni1, l.Pr_precio, l.Pj_dtomed));
        return p_bd.Tabla<T>(p_tabla)
            .Where(d => d.Empgrupo_cod == p_factura.Empgrupo_cod && d.Emp_cod == p_factura.Emp_cod && d.Factutipo_cod == p_factura.Factutipo_cod && d.N_factura == p_factura.N_factura)
            .Select(d => new Descuento(d.Ggdtotip_cod, d.Ggdtotip_des, lineas, d.Pj_dto, Importes.Porcentaje(lineas, d.Pj_dto), p_factura.Monedas_cod, p_factura.Monedas_des, p_factura.Monedas_iso))
            .ToArray();
    }

    private Factura AFactura(FacturaVenta f)
    {
        var lineas = FilasLineas(f).Sum(l => Importes.DeLinea(l.C_uni1, l.Pr_precio, l.Pj_dtomed));
        var dto = Porcentajes<DescuentoFacturaVenta>("descuentos_facturas_venta", f).Sum(d => d.Importe);
        var rec = Porcentajes<RecargoFacturaVenta>("recargos_facturas_venta", f).Sum(d => d.Importe);
        var impu = Importes.Porcentaje(lineas - dto + rec, f.Pj_impu);
        var pendientes = FilasVencimientos(f).Where(v => v.Situacion == Pendiente).OrderBy(v => v.F_vcto).ToArray();
        var proximo = pendientes.FirstOrDefault();
        var d = f.Direccion_fac;
        return new Factura(f.Factutipo_cod, f.Factutipo_des, f.N_factura, f.S_factura, f.F_factura, f.Ggclipr_cod, f.Ggclipr_nom, f.Gvagente_cod, f.Gvagente_nom,
            f.Rsocial_cod, f.Rsocial_nom, f.Monedas_cod, f.Monedas_des, f.Monedas_iso, lineas, dto, rec, impu, lineas - dto + rec + impu,
            pendientes.Sum(v => v.I_monemp), f.Hist_sn, f.Fpago_cod, f.Fpago_des, f.Tefect_cod, f.Tefect_des, f.Contabilizada,
            proximo?.F_vcto, proximo?.I_monemp,
            new Direccion(d.Rsocdir_cod, d.Rsocdir_nom, d.Dir, d.Cod_postal, d.Poblac_cod, d.Poblac_nom, d.Provi_cod, d.Provi_nom, d.Paises_cod, d.Paises_nom, d.Telefono, d.Email, d.Telefax));
    }

    public VerificacionFactura VerificaFactura(string p_empgrupo_cod, string p_emp_cod, string p_factutipo_cod, int p_n_factura, Permite p_permite)
    {
        var factura = Busca(p_empgrupo_cod, p_emp_cod, p_factutipo_cod, p_n_factura);
        if (factura is null) return VerificacionFactura.NoExiste;
        return Usuario.Ve(factura.Ggclipr_cod, factura.Gvagente_cod) ? VerificacionFactura.Correcto : VerificacionFactura.NoPermitido;
    }

    public ListadoPaginado<Factura> DameListaFacturas(string p_empgrupo_cod, string p_emp_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Pagina(
            Visibles(p_empgrupo_cod, p_emp_cod).OrderByDescending(f => f.F_factura).ThenBy(f => f.Factutipo_cod).ThenByDescending(f => f.N_factura)
                .Select(f => new FacturaClasificada(AFactura(f), ClienteDe(f))).ToArray<Factura>(),
            p_filtros, p_orden, p_pagina, p_elementos);

    private Cliente? ClienteDe(FacturaVenta p_factura) =>
        p_bd.Tabla<Cliente>("clientes").FirstOrDefault(c => c.Empgrupo_cod == p_factura.Empgrupo_cod && c.Ggclipr_cod == p_factura.Ggclipr_cod);

    /// <summary>The invoice's model with its customer's classifications, which the list's filters
    /// name (clasifCli1..3) and the model does not carry.</summary>
    private record FacturaClasificada : Factura
    {
        public FacturaClasificada(Factura p_modelo, Cliente? p_cliente) : base(p_modelo) =>
            (ClasifCli1, ClasifCli2, ClasifCli3) = (p_cliente?.ClasifCli1, p_cliente?.ClasifCli2, p_cliente?.ClasifCli3);

        public string? ClasifCli1 { get; }

        public string? ClasifCli2 { get; }

        public string? ClasifCli3 { get; }
    }

    /// <summary>A due date with its customer's classifications and its pending amount (the amount
    /// while not collected), which the list's filters name and the model does not carry.</summary>
    private record VencimientoClasificado : Vencimiento
    {
        public VencimientoClasificado(Vencimiento p_modelo, Cliente? p_cliente) : base(p_modelo) =>
            (ClasifCli1, ClasifCli2, ClasifCli3, I_pdtmonemp) = (p_cliente?.ClasifCli1, p_cliente?.ClasifCli2, p_cliente?.ClasifCli3, p_modelo.Situacion == Pendiente ? p_modelo.I_monemp : 0);

        public string? ClasifCli1 { get; }

        public string? ClasifCli2 { get; }

        public string? ClasifCli3 { get; }

        public decimal I_pdtmonemp { get; }
    }

    public Factura DameFichaFactura(string p_empgrupo_cod, string p_emp_cod, string p_factutipo_cod, int p_n_factura) =>
        AFactura(Busca(p_empgrupo_cod, p_emp_cod, p_factutipo_cod, p_n_factura)!);

    public IEnumerable<Linea> DameLineasFacturas(string p_empgrupo_cod, string p_emp_cod, string p_factutipo_cod, int p_n_factura, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
    {
        var f = Busca(p_empgrupo_cod, p_emp_cod, p_factutipo_cod, p_n_factura)!;
        return Consulta.Aplica(
            FilasLineas(f).Select(l => new Linea(l.Ggalbtip_cod, l.N_albaran, l.N_lin, l.Gaart_cod, l.Gaart_des, l.Descrip, l.Gaalmnom_cod, l.Gaalmnom_des, l.C_uni1,
                l.Gaunitip_uni1, l.Gaunitip_uni1_des, l.Pr_precio, l.Pj_dtomed, Importes.DeLinea(l.C_uni1, l.Pr_precio, l.Pj_dtomed), f.Monedas_cod, f.Monedas_des, f.Monedas_iso)).ToArray(),
            p_filtros, p_orden, p_pagina, p_elementos);
    }

    public IEnumerable<Descuento> DameListaDescuentosFacturas(string p_empgrupo_cod, string p_emp_cod, string p_factutipo_cod, int p_n_factura, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(Porcentajes<DescuentoFacturaVenta>("descuentos_facturas_venta", Busca(p_empgrupo_cod, p_emp_cod, p_factutipo_cod, p_n_factura)!), p_filtros, p_orden, p_pagina, p_elementos);

    public IEnumerable<Descuento> DameListaRecargosFacturas(string p_empgrupo_cod, string p_emp_cod, string p_factutipo_cod, int p_n_factura, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(Porcentajes<RecargoFacturaVenta>("recargos_facturas_venta", Busca(p_empgrupo_cod, p_emp_cod, p_factutipo_cod, p_n_factura)!), p_filtros, p_orden, p_pagina, p_elementos);

    public ListadoPaginado<Vencimiento> DameListaVcto(string p_empgrupo_cod, string p_emp_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Pagina(
            Visibles(p_empgrupo_cod, p_emp_cod)
                .SelectMany(f => FilasVencimientos(f).Select(v => new VencimientoClasificado(new Vencimiento(v.N_sec, v.F_vcto, v.I_monemp, v.Tefect_cod, v.Tefect_des, v.Cfestado_cod, v.Cfestado_des,
                    f.Factutipo_cod, f.Factutipo_des, f.N_factura, f.F_factura, f.S_factura, f.Ggclipr_cod, f.Ggclipr_nom, f.Rsocial_cod, f.Rsocial_nom, v.Situacion, f.Monedas_cod, f.Monedas_des), ClienteDe(f))))
                .OrderBy(v => v.F_vcto).ThenBy(v => v.Factutipo_cod).ThenBy(v => v.N_factura).ThenBy(v => v.N_sec).ToArray<Vencimiento>(),
            p_filtros, p_orden, p_pagina, p_elementos);
}
