// Stand-in of the data layer: sales delivery notes with their lines, discounts, surcharges and
// addresses. A C user sees the notes of its own customer code, an A user those whose agent is its
// own code, an AD user all; the amounts are worked out from the lines.
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Api.Procesos.B2B.Contextos;
using Dalrazo.Filtros;
using static Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeAlbaranesVenta;

namespace Dalrazo.Api.Host.Repositorios;

public class RepositorioDeAlbaranesVenta(ContextoSPYROVA p_bd, IHttpContextAccessor p_http) : IRepositorioDeAlbaranesVenta
{
    private UsuarioDePeticion? Usuario => p_http.Usuario();

    private List<AlbaranVenta> Albaranes => p_bd.Tabla<AlbaranVenta>("albaranes_venta");

    private AlbaranVenta? Busca(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran) =>
        Albaranes.FirstOrDefault(a => a.Empgrupo_cod == p_empgrupo_cod && a.Emp_cod == p_emp_cod && a.Ggalbtip_cod == p_ggalbtip_cod && a.N_albaran == p_n_albaran);

    private static bool DeAlbaran(AlbaranVenta p_albaran, string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran) =>
        p_albaran.Empgrupo_cod == p_empgrupo_cod && p_albaran.Emp_cod == p_emp_cod && p_albaran.Ggalbtip_cod == p_ggalbtip_cod && p_albaran.N_albaran == p_n_albaran;

    private IEnumerable<LineaAlbaranVenta> FilasLineas(AlbaranVenta p_albaran) =>
        p_bd.Tabla<LineaAlbaranVenta>("lineas_albaranes_venta")
            .Where(l => l.Empgrupo_cod == p_albaran.Empgrupo_cod && l.Emp_cod == p_albaran.Emp_cod && l.Ggalbtip_cod == p_albaran.Ggalbtip_cod && l.N_albaran == p_albaran.N_albaran)
            .OrderBy(l => l.N_lin);

    private IEnumerable<T> FilasPorcentajes<T>(string p_tabla, AlbaranVenta p_albaran) where T : DescuentoAlbaranVenta =>
        p_bd.Tabla<T>(p_tabla)
            .Where(d => d.Empgrupo_cod == p_albaran.Empgrupo_cod && d.Emp_cod == p_albaran.Emp_cod && d.Ggalbtip_cod == p_albaran.Ggalbtip_cod && d.N_albaran == p_albaran.N_albaran);

    private Linea ALinea(AlbaranVenta p_albaran, LineaAlbaranVenta l) =>
        new(l.N_lin, l.Gaart_cod, l.Gaart_des, l.Descrip, l.Gaalmnom_cod, l.Gaalmnom_des, l.C_uni1, l.Gaunitip_uni1, l.Gaunitip_uni1_des,
            l.Pr_precio, l.Pj_dtomed, Importes.DeLinea(l.C_uni1, l.Pr_precio, l.Pj_dtomed), l.Hist_sn, p_albaran.Monedas_cod, p_albaran.Monedas_des, p_albaran.Monedas_iso);

    private Descuento[] Porcentajes<T>(string p_tabla, AlbaranVenta p_albaran) where T : DescuentoAlbaranVenta
    {
        var lineas = FilasLineas(p_albaran).Sum(l => Importes.DeLinea(l.C_uni1, l.Pr_precio, l.Pj_dtomed));
        return FilasPorcentajes<T>(p_tabla, p_albaran)
            .Select(d => new Descuento(d.Ggdtotip_cod, d.Ggdtotip_des, lineas, d.Pj_dto, Importes.Porcentaje(lineas, d.Pj_dto), p_albaran.Monedas_cod, p_albaran.Monedas_des, p_albaran.Monedas_iso))
            .ToArray();
    }

    private Albaran AAlbaran(AlbaranVenta a)
    {
        var lineas = FilasLineas(a).Sum(l => Importes.DeLinea(l.C_uni1, l.Pr_precio, l.Pj_dtomed));
        var dto = Porcentajes<DescuentoAlbaranVenta>("descuentos_albaranes_venta", a).Sum(d => d.Importe);
        var rec = Porcentajes<RecargoAlbaranVenta>("recargos_albaranes_venta", a).Sum(d => d.Importe);
        var impu = Importes.Porcentaje(lineas - dto + rec, a.Pj_impu);
        return new Albaran(a.Ggalbtip_cod, a.Ggalbtip_des, a.N_albaran, a.Ggclipr_cod, a.Ggclipr_nom, a.Gvagente_cod, a.Gvagente_nom, a.F_albaran,
            a.Ggestado_cod, a.Ggestado_des, a.Rsocial_cod, a.Rsocial_nom, a.Monedas_cod, a.Monedas_des, a.Monedas_iso, a.Ggmenvio_cod, a.Ggmenvio_des,
            a.Portpag, a.Atte, lineas, dto, rec, impu, lineas - dto + rec + impu, a.Hist_sn, a.Su_ref_albaran, a.ClasifCli1, a.ClasifCli2, a.ClasifCli3, a.Comentario);
    }

    private static Direccion ADireccion(DireccionAlbaranVenta d) =>
        new(d.Tipo, d.Rsocdir_cod, d.Rsocdir_nom, d.Dir, d.Cod_postal, d.Poblac_cod, d.Poblac_nom, d.Provi_cod, d.Provi_nom, d.Paises_cod, d.Paises_nom, d.Telefono, d.Email, d.Telefax);

    public VerificacionAlbaran VerificaAlbaran(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, Permite p_permite)
    {
        var albaran = Busca(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran);
        if (albaran is null) return VerificacionAlbaran.NoExiste;
        return Usuario.Ve(albaran.Ggclipr_cod, albaran.Gvagente_cod) ? VerificacionAlbaran.Correcto : VerificacionAlbaran.NoPermitido;
    }

    public VerificacionAlbaran VerificaLinea(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, int p_n_lin, Permite p_permite)
    {
        var verificacion = VerificaAlbaran(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, p_permite);
        if (verificacion != VerificacionAlbaran.Correcto) return verificacion;
        return FilasLineas(Busca(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran)!).Any(l => l.N_lin == p_n_lin)
            ? VerificacionAlbaran.Correcto
            : VerificacionAlbaran.NoExiste;
    }

    public ListadoPaginado<Albaran> DameListaAlbaranes(string p_empgrupo_cod, string p_emp_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
    {
        var usuario = Usuario;
        return Consulta.Pagina(
            Albaranes.Where(a => a.Empgrupo_cod == p_empgrupo_cod && a.Emp_cod == p_emp_cod && usuario.Ve(a.Ggclipr_cod, a.Gvagente_cod))
                .OrderByDescending(a => a.F_albaran).ThenBy(a => a.Ggalbtip_cod).ThenByDescending(a => a.N_albaran)
                .Select(AAlbaran).ToArray(),
            p_filtros, p_orden, p_pagina, p_elementos);
    }

    public Albaran DameFichaAlbaranes(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran) =>
        AAlbaran(Busca(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran)!);

    public IEnumerable<Linea> DameListaLineas(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
    {
        var albaran = Busca(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran)!;
        return Consulta.Aplica(FilasLineas(albaran).Select(l => ALinea(albaran, l)).ToArray(), p_filtros, p_orden, p_pagina, p_elementos);
    }

    public Linea DameFichaLinea(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, int p_n_lin)
    {
        var albaran = Busca(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran)!;
        return ALinea(albaran, FilasLineas(albaran).First(l => l.N_lin == p_n_lin));
    }

    public IEnumerable<Descuento> DameListaDescuentos(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(Porcentajes<DescuentoAlbaranVenta>("descuentos_albaranes_venta", Busca(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran)!), p_filtros, p_orden, p_pagina, p_elementos);

    public IEnumerable<Descuento> DameListaRecargos(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(Porcentajes<RecargoAlbaranVenta>("recargos_albaranes_venta", Busca(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran)!), p_filtros, p_orden, p_pagina, p_elementos);

    public IEnumerable<Direccion> DameListaDireccion(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(
            p_bd.Tabla<DireccionAlbaranVenta>("direcciones_albaranes_venta")
                .Where(d => d.Empgrupo_cod == p_empgrupo_cod && d.Emp_cod == p_emp_cod && d.Ggalbtip_cod == p_ggalbtip_cod && d.N_albaran == p_n_albaran)
                .Select(ADireccion).ToArray(),
            p_filtros, p_orden, p_pagina, p_elementos);

    public Direccion? DameFichaDireccion(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, string p_tipo) =>
        p_bd.Tabla<DireccionAlbaranVenta>("direcciones_albaranes_venta")
            .Where(d => d.Empgrupo_cod == p_empgrupo_cod && d.Emp_cod == p_emp_cod && d.Ggalbtip_cod == p_ggalbtip_cod && d.N_albaran == p_n_albaran && d.Tipo == p_tipo)
            .Select(ADireccion).FirstOrDefault();
}
