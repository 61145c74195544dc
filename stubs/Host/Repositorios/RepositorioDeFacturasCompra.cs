// Stand-in of the data layer: purchase invoices with their lines, discounts and surcharges. A
// supplier user sees only its own invoices, an administrator all. The billing address is the
// supplier's FAC address; what is still to pay is the total less what was paid.
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Api.Procesos.B2B.Contextos;
using Dalrazo.Filtros;
using R = Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeFacturasCompra;

namespace Dalrazo.Api.Host.Repositorios;

public class RepositorioDeFacturasCompra(ContextoSPYROVA p_bd, IHttpContextAccessor p_http) : IRepositorioDeFacturasCompra
{
    private const string Tabla = "facturas_compra";

    private List<FacturaCompra> Facturas => p_bd.Tabla<FacturaCompra>(Tabla);

    private FacturaCompra? Busca(string p_empgrupo_cod, string p_emp_cod, string p_factutipo_cod, int p_n_factura) =>
        Facturas.Busca(p_empgrupo_cod, p_emp_cod, p_factutipo_cod, p_n_factura);

    public R.VerificacionFactura VerificaFactura(string p_empgrupo_cod, string p_emp_cod, string p_factutipo_cod, int p_n_factura, R.Permite p_permite) =>
        Busca(p_empgrupo_cod, p_emp_cod, p_factutipo_cod, p_n_factura).Verifica(p_http) switch
        {
            Compras.Acceso.NoExiste => R.VerificacionFactura.NoExiste,
            Compras.Acceso.NoPermitido => R.VerificacionFactura.NoPermitido,
            _ => R.VerificacionFactura.Correcta,
        };

    public IEnumerable<R.Factura> DameListaFacturas(string p_empgrupo_cod, string p_emp_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(Facturas.Visibles(p_empgrupo_cod, p_emp_cod, p_http.Usuario())
            .Select(f => new FacturaClasificada(Modelo(f), Compras.Proveedor(p_bd, f.Empgrupo_cod, f.Ggclipr_cod))), p_filtros, p_orden, p_pagina, p_elementos);

    /// <summary>The invoice's model with its supplier's classifications, which the list's filters
    /// name (clasifPro1..3) and the model does not carry.</summary>
    private record FacturaClasificada : R.Factura
    {
        public FacturaClasificada(R.Factura p_modelo, Proveedor? p_proveedor) : base(p_modelo) =>
            (ClasifPro1, ClasifPro2, ClasifPro3) = (p_proveedor?.ClasifPro1, p_proveedor?.ClasifPro2, p_proveedor?.ClasifPro3);

        public string? ClasifPro1 { get; }

        public string? ClasifPro2 { get; }

        public string? ClasifPro3 { get; }
    }

    public R.Factura DameFichaFactura(string p_empgrupo_cod, string p_emp_cod, string p_factutipo_cod, int p_n_factura) =>
        Busca(p_empgrupo_cod, p_emp_cod, p_factutipo_cod, p_n_factura) is { } f ? Modelo(f) : null;

    public IEnumerable<R.Linea> DameLineasFacturas(string p_empgrupo_cod, string p_emp_cod, string p_factutipo_cod, int p_n_factura, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(Busca(p_empgrupo_cod, p_emp_cod, p_factutipo_cod, p_n_factura) is not { } f ? [] :
            p_bd.Tabla<LineaCompra>(Tabla + "_lineas").De(f).Select(l => new R.Linea(l.Ggalbtip_cod, l.N_albaran ?? 0, l.N_lin, l.Gaart_cod,
                Compras.DescripcionArticulo(p_bd, f.Empgrupo_cod, l.Gaart_cod), l.Descrip, l.Gaalmnom_cod, l.Gaalmnom_des, l.C_uni1, l.Gaunitip_uni1,
                l.Gaunitip_uni1_des, l.Pr_precio, l.Pj_dtomed ?? 0, l.Importe, f.Monedas_cod, Compras.DescripcionMoneda(p_bd, f.Monedas_cod), f.Monedas_cod)),
            p_filtros, p_orden, p_pagina, p_elementos);

    public IEnumerable<R.DesRec> DameListaDescuentosFacturas(string p_empgrupo_cod, string p_emp_cod, string p_factutipo_cod, int p_n_factura, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(DesRec(p_empgrupo_cod, p_emp_cod, p_factutipo_cod, p_n_factura, "descuentos"), p_filtros, p_orden, p_pagina, p_elementos);

    public IEnumerable<R.DesRec> DameListaRecargosFacturas(string p_empgrupo_cod, string p_emp_cod, string p_factutipo_cod, int p_n_factura, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(DesRec(p_empgrupo_cod, p_emp_cod, p_factutipo_cod, p_n_factura, "recargos"), p_filtros, p_orden, p_pagina, p_elementos);

    private IEnumerable<R.DesRec> DesRec(string p_empgrupo_cod, string p_emp_cod, string p_factutipo_cod, int p_n_factura, string p_clase) =>
        Busca(p_empgrupo_cod, p_emp_cod, p_factutipo_cod, p_n_factura) is not { } f ? [] :
            Compras.DescuentosORecargos(p_bd, Tabla, p_clase, f).Select(d => new R.DesRec(d.Fila.Ggdtotip_cod, d.Fila.Ggdtotip_des, d.Base, d.Fila.Pj_dto, d.Importe,
                f.Monedas_cod, Compras.DescripcionMoneda(p_bd, f.Monedas_cod), f.Monedas_cod)).ToArray();

    /// <summary>The invoice with its supplier's names and billing address and the amounts of its lines.</summary>
    private R.Factura Modelo(FacturaCompra f)
    {
        var proveedor = Compras.Proveedor(p_bd, f.Empgrupo_cod, f.Ggclipr_cod);
        var importes = Compras.Calcula(p_bd, Tabla, f);
        var direcciones = p_bd.Tabla<ProveedorDireccion>("proveedores_direcciones").Where(d => d.Empgrupo_cod == f.Empgrupo_cod && d.Ggclipr_cod == f.Ggclipr_cod).ToArray();
        var d = direcciones.FirstOrDefault(d => d.Tipo == "FAC") ?? direcciones.FirstOrDefault(d => d.Tipo == "SOC") ?? new ProveedorDireccion();
        return new R.Factura(f.Factutipo_cod, f.Factutipo_des, f.N_factura, f.Ggclipr_cod, proveedor?.Ggclipr_nom, f.S_factura, f.F_factura,
            proveedor?.Rsocial_cod, proveedor?.Rsocial_nom, f.Monedas_cod, Compras.DescripcionMoneda(p_bd, f.Monedas_cod), f.Monedas_cod,
            importes.Lineas, importes.Dto, importes.Rec, importes.Impu, importes.Total, importes.Total - f.Importe_pagado, f.Hist_sn,
            f.Fpago_cod, p_bd.Tabla<IRepositorioDeFormasDePago.FormaDePago>("formas_pago").FirstOrDefault(p => p.Cod == f.Fpago_cod)?.Descrip,
            f.Tefect_cod, f.Tefect_des, f.Contabilizada, f.F_prox_vcto, f.F_prox_vcto is null ? null : f.Importe_prox_vcto ?? importes.Total - f.Importe_pagado,
            new R.DireccionFactura(d.Rsocdir_cod, d.Rsocdir_nom, d.Dir, d.Cod_postal, d.Poblac_cod, d.Poblac_nom, d.Provi_cod, d.Provi_nom,
                d.Paises_cod, d.Paises_nom, d.Telefono, d.Email, d.Telefax));
    }
}
