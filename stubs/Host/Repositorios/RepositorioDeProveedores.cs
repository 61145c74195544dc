// Stand-in of the data layer: suppliers, their addresses, contacts, notes and indicators. A
// supplier user sees only its own supplier, an administrator every one.
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Api.Procesos.B2B.Contextos;
using Dalrazo.Filtros;
using R = Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeProveedores;

namespace Dalrazo.Api.Host.Repositorios;

public class RepositorioDeProveedores(ContextoSPYROVA p_bd, IHttpContextAccessor p_http) : IRepositorioDeProveedores
{
    public R.VerificacionProveedor VerificaProveedor(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod)
    {
        if (Compras.Proveedor(p_bd, p_empgrupo_cod, p_ggclipr_cod) is null
            || (p_emp_cod is not null && !p_bd.Tabla<Empresa>("empresas").Any(e => e.Empgrupo_cod == p_empgrupo_cod && e.Emp_cod == p_emp_cod)))
            return R.VerificacionProveedor.NoExiste;
        return p_http.Usuario().PuedeVerProveedor(p_ggclipr_cod) ? R.VerificacionProveedor.Ok : R.VerificacionProveedor.NoPermitido;
    }

    public R.VerificacionProveedor VerificaContacto(string p_empgrupo_cod, int p_ggclipr_cod, string p_contactip_cod, string p_nombre) =>
        DameContacto(p_empgrupo_cod, p_ggclipr_cod, p_contactip_cod, p_nombre) is null ? R.VerificacionProveedor.NoExiste : R.VerificacionProveedor.Ok;

    public IEnumerable<R.Proveedor> DameListaProveedor(string p_empgrupo_cod, string p_emp_cod, string p_perfil, int? p_xxx_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(p_bd.Tabla<Proveedor>("proveedores")
            .Where(p => p.Empgrupo_cod == p_empgrupo_cod && (p_perfil == "AD" || (p_perfil == "P" && p.Ggclipr_cod == p_xxx_cod)))
            .Select(Modelo), p_filtros, p_orden, p_pagina, p_elementos);

    public R.Proveedor DameFichaProveedor(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, string p_perfil, int? p_xxx_cod) =>
        Compras.Proveedor(p_bd, p_empgrupo_cod, p_ggclipr_cod) is { } p && (p_perfil == "AD" || p.Ggclipr_cod == p_xxx_cod) ? Modelo(p) : null;

    public IEnumerable<R.Contacto> DameListaContactos(string p_empgrupo_cod, int p_ggclipr_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(Contactos(p_empgrupo_cod, p_ggclipr_cod), p_filtros, p_orden, p_pagina, p_elementos);

    public R.Contacto DameContacto(string p_empgrupo_cod, int p_ggclipr_cod, string p_contactip_cod, string p_nombre) =>
        Contactos(p_empgrupo_cod, p_ggclipr_cod).FirstOrDefault(c => c.Contactip_cod == p_contactip_cod && c.Nombre == p_nombre);

    public IEnumerable<R.Direccion> DameListaDireccion(string p_empgrupo_cod, int p_ggclipr_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(Direcciones(p_empgrupo_cod, p_ggclipr_cod), p_filtros, p_orden, p_pagina, p_elementos);

    public R.Direccion DameFichaDireccion(string p_empgrupo_cod, int p_ggclipr_cod, string p_tipo) =>
        Direcciones(p_empgrupo_cod, p_ggclipr_cod).FirstOrDefault(d => d.Tipo == p_tipo);

    public IEnumerable<R.Observacion> DameListaObservacion(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(p_bd.Tabla<ProveedorObservacion>("proveedores_observaciones")
            .Where(o => o.Empgrupo_cod == p_empgrupo_cod && o.Emp_cod == p_emp_cod && o.Ggclipr_cod == p_ggclipr_cod)
            .Select(o => new R.Observacion(o.Ggobstip_cod, o.Descrip, o.Comentario)), p_filtros, p_orden, p_pagina, p_elementos);

    /// <summary>Counted from the supplier's purchase documents of the company: orders still
    /// pending, delivery notes no invoice line comes from, invoices with an amount still to pay.</summary>
    public object DameIndicador(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, string p_indicador)
    {
        bool DelProveedor(DocumentoCompra d) => d.Empgrupo_cod == p_empgrupo_cod && d.Emp_cod == p_emp_cod && d.Ggclipr_cod == p_ggclipr_cod;
        return p_indicador switch
        {
            "PEDIDOS-PDTES" => p_bd.Tabla<PedidoCompra>("pedidos_compra").Count(p => DelProveedor(p) && p.Ggestado_cod == "P"),
            "ALBARANES-PDTES" => p_bd.Tabla<AlbaranCompra>("albaranes_compra").Count(a => DelProveedor(a)
                && !p_bd.Tabla<LineaCompra>("facturas_compra_lineas").Any(l => l.Empgrupo_cod == a.Empgrupo_cod && l.Emp_cod == a.Emp_cod && l.Ggalbtip_cod == a.Ggalbtip_cod && l.N_albaran == a.N_albaran)),
            "FACTURAS-PDTES" => p_bd.Tabla<FacturaCompra>("facturas_compra").Count(f => DelProveedor(f)
                && Compras.Calcula(p_bd, "facturas_compra", f).Total > f.Importe_pagado),
            _ => throw new ArgumentOutOfRangeException(nameof(p_indicador)),
        };
    }

    private IEnumerable<R.Contacto> Contactos(string p_empgrupo_cod, int p_ggclipr_cod) =>
        p_bd.Tabla<ProveedorContacto>("proveedores_contactos").Where(c => c.Empgrupo_cod == p_empgrupo_cod && c.Ggclipr_cod == p_ggclipr_cod)
            .Select(c => new R.Contacto(c.Contactip_cod, c.Nombre, c.Telefono, c.Email));

    private IEnumerable<R.Direccion> Direcciones(string p_empgrupo_cod, int p_ggclipr_cod) =>
        p_bd.Tabla<ProveedorDireccion>("proveedores_direcciones").Where(d => d.Empgrupo_cod == p_empgrupo_cod && d.Ggclipr_cod == p_ggclipr_cod)
            .Select(d => new R.Direccion(d.Tipo, d.Rsocdir_cod, d.Rsocdir_nom, d.Dir, d.Cod_postal, d.Poblac_cod, d.Poblac_nom,
                d.Provi_cod, d.Provi_nom, d.Paises_cod, d.Paises_nom, d.Telefono, d.Email, d.Telefax));

    /// <summary>The supplier with its registered-office address and the descriptions of its codes.</summary>
    private R.Proveedor Modelo(Proveedor p)
    {
        var soc = Direcciones(p.Empgrupo_cod, p.Ggclipr_cod).FirstOrDefault(d => d.Tipo == "SOC");
        string? Moneda(string? cod) => Compras.DescripcionMoneda(p_bd, cod);
        return new R.Proveedor(p.Ggclipr_cod, p.Ggclipr_nom, p.Rsocial_cod, p.Rsocial_nom, p.Nombre_registro,
            p.Ggestado_cod, p.Ggestado_des, p.Web, p.F_ult_ope, p.Ggmenvio_cod, p.Ggmenvio_des,
            p.Monedas_cod, Moneda(p.Monedas_cod), p.Monedas_tarif_cod, Moneda(p.Monedas_tarif_cod), p.Monedas_tarif_cod,
            p.Idiomas_cod, p_bd.Tabla<IRepositorioDeIdiomas.Idioma>("idiomas").FirstOrDefault(i => i.Cod == p.Idiomas_cod)?.Descrip,
            p.Emp_master, p_bd.Tabla<Empresa>("empresas").FirstOrDefault(e => e.Empgrupo_cod == p.Empgrupo_cod && e.Emp_cod == p.Emp_master)?.Emp_nom,
            soc?.Rsocdir_cod, soc?.Rsocdir_nom, soc?.Dir, soc?.Cod_postal, soc?.Poblac_cod, soc?.Poblac_nom, soc?.Provi_cod, soc?.Provi_nom,
            soc?.Paises_cod, soc?.Paises_nom, p.Telefonos, p.Email, p.Telefax, p.Rsoccondi_def,
            new R.CondicionPago(p.Rsoccondi_def, p.Fpago_cod,
                p_bd.Tabla<IRepositorioDeFormasDePago.FormaDePago>("formas_pago").FirstOrDefault(f => f.Cod == p.Fpago_cod)?.Descrip,
                p.Diapag1, p.Diapag2, p.Diapag3, p.Diapag4, p.Fin_mes_sn));
    }
}
