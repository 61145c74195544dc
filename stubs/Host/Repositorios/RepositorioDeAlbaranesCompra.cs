// Stand-in of the data layer: purchase delivery notes with their lines, discounts, surcharges
// and addresses. A supplier user sees only its own notes, an administrator all.
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Api.Procesos.B2B.Contextos;
using Dalrazo.Filtros;
using R = Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeAlbaranesCompra;

namespace Dalrazo.Api.Host.Repositorios;

public class RepositorioDeAlbaranesCompra(ContextoSPYROVA p_bd, IHttpContextAccessor p_http) : IRepositorioDeAlbaranesCompra
{
    private const string Tabla = "albaranes_compra";

    private List<AlbaranCompra> Albaranes => p_bd.Tabla<AlbaranCompra>(Tabla);

    private AlbaranCompra? Busca(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran) =>
        Albaranes.Busca(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran);

    public R.VerificacionAlbaran VerificaAlbaran(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, R.Permite p_permite) =>
        Busca(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran).Verifica(p_http) switch
        {
            Compras.Acceso.NoExiste => R.VerificacionAlbaran.NoExiste,
            Compras.Acceso.NoPermitido => R.VerificacionAlbaran.NoPermitido,
            _ => R.VerificacionAlbaran.Correcto,
        };

    public R.VerificacionAlbaran VerificaLinea(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, int p_n_lin, R.Permite p_permite)
    {
        var verificacion = VerificaAlbaran(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, p_permite);
        return verificacion == R.VerificacionAlbaran.Correcto && DameFichaLinea(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, p_n_lin) is null
            ? R.VerificacionAlbaran.NoExiste
            : verificacion;
    }

    public IEnumerable<R.Albaran> DameListaAlbaranes(string p_empgrupo_cod, string p_emp_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(Albaranes.Visibles(p_empgrupo_cod, p_emp_cod, p_http.Usuario()).Select(Modelo), p_filtros, p_orden, p_pagina, p_elementos);

    public R.Albaran DameFichaAlbaranes(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran) =>
        Busca(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran) is { } a ? Modelo(a) : null;

    public IEnumerable<R.Linea> DameListaLineas(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(Lineas(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran), p_filtros, p_orden, p_pagina, p_elementos);

    public R.Linea DameFichaLinea(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, int p_n_lin) =>
        Lineas(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran).FirstOrDefault(l => l.N_lin == p_n_lin);

    public IEnumerable<R.DesRec> DameListaDescuentos(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(DesRec(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, "descuentos"), p_filtros, p_orden, p_pagina, p_elementos);

    public IEnumerable<R.DesRec> DameListaRecargos(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(DesRec(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, "recargos"), p_filtros, p_orden, p_pagina, p_elementos);

    public IEnumerable<R.Direccion> DameListaDireccion(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(Direcciones(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran), p_filtros, p_orden, p_pagina, p_elementos);

    public R.Direccion DameFichaDireccion(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, string p_tipo) =>
        Direcciones(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran).FirstOrDefault(d => d.Tipo == p_tipo);

    private IEnumerable<R.Linea> Lineas(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran) =>
        Busca(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran) is not { } a ? [] :
            p_bd.Tabla<LineaCompra>(Tabla + "_lineas").De(a).Select(l => new R.Linea(l.N_lin, l.Gaart_cod, Compras.DescripcionArticulo(p_bd, a.Empgrupo_cod, l.Gaart_cod),
                l.Descrip, l.Gaalmnom_cod, l.Gaalmnom_des, l.C_uni1, l.Gaunitip_uni1, l.Gaunitip_uni1_des, l.Pr_precio, l.Pj_dtomed, l.Importe, a.Hist_sn,
                a.Monedas_cod, Compras.DescripcionMoneda(p_bd, a.Monedas_cod), a.Monedas_cod)).ToArray();

    private IEnumerable<R.DesRec> DesRec(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, string p_clase) =>
        Busca(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran) is not { } a ? [] :
            Compras.DescuentosORecargos(p_bd, Tabla, p_clase, a).Select(d => new R.DesRec(d.Fila.Ggdtotip_cod, d.Fila.Ggdtotip_des, d.Base, d.Fila.Pj_dto, d.Importe,
                a.Monedas_cod, Compras.DescripcionMoneda(p_bd, a.Monedas_cod), a.Monedas_cod)).ToArray();

    private IEnumerable<R.Direccion> Direcciones(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran) =>
        Busca(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran) is not { } a ? [] :
            p_bd.Tabla<DireccionCompra>(Tabla + "_direcciones").De(a).Select(d => new R.Direccion(d.Tipo, d.Rsocdir_cod, d.Rsocdir_nom, d.Dir, d.Cod_postal,
                d.Poblac_cod, d.Poblac_nom, d.Provi_cod, d.Provi_nom, d.Paises_cod, d.Paises_nom, d.Telefono, d.Email, d.Telefax)).ToArray();

    /// <summary>The note with its supplier's names and the amounts of its lines.</summary>
    private R.Albaran Modelo(AlbaranCompra a)
    {
        var proveedor = Compras.Proveedor(p_bd, a.Empgrupo_cod, a.Ggclipr_cod);
        var importes = Compras.Calcula(p_bd, Tabla, a);
        return new R.Albaran(a.Ggalbtip_cod, a.Ggalbtip_des, a.N_albaran, a.Ggclipr_cod, proveedor?.Ggclipr_nom, null, null,
            a.F_albaran, a.Ggestado_cod, a.Ggestado_des, proveedor?.Rsocial_cod, proveedor?.Rsocial_nom, a.Ggmenvio_cod, a.Ggmenvio_des,
            a.Portpag, a.Atte, a.Monedas_cod, Compras.DescripcionMoneda(p_bd, a.Monedas_cod), a.Monedas_cod, importes.Lineas, importes.Dto,
            importes.Rec, importes.Impu, importes.Total, a.Hist_sn, a.Su_ref_albaran, a.ClasifPro1, a.ClasifPro2, a.ClasifPro3, a.Comentario);
    }
}
