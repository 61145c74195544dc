/*
 * Creates a new sales offer with its chapters and lines and returns revision 1 as stored. Inside
 * one unit-of-work callback it checks the company, the offer type and the customer, then audits
 * every line. If any line fails, nothing is created: the failure is thrown as a single message, or
 * as a per-chapter, per-line report when auditing is requested. Otherwise the repository creates
 * the offer, the new offer number is used to read it back, and the result is mapped to the
 * contract record outside the callback.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta;
using Dalrazo.Api.Modulo.B2B.Excepciones;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using RecursosOfertasVenta = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.OfertasVenta;
using Linea = Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta.OfertasVentaCreaSolicitudIncorrectaOferta.OfertasVentaCreaSolicitudIncorrectaOfertaCapitulo.OfertasVentaCreaSolicitudIncorrectaOfertaCapituloLinea;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.OfertasVenta;

/// <summary>
/// Implementa el contrato <see cref="IOfertasVentaCrea"/>: una oferta nueva (revisión 1) con sus capítulos y líneas.
/// Con auditoría, una oferta con alguna línea no válida no se graba y se devuelve qué falla en cada línea.
/// </summary>
[CasoDeUso(typeof(IOfertasVentaCrea), ServiceLifetime.Scoped)]
public class OfertasVentaCrea : IOfertasVentaCrea
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeOfertasVenta repositorio;
    private readonly IRepositorioDeArticulos repositorioArticulos;
    private readonly IVerificaciones verificaciones;

    public OfertasVentaCrea(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeOfertasVenta p_repositorio, IRepositorioDeArticulos p_repositorioArticulos,
        IVerificaciones p_verificaciones)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        repositorio = p_repositorio;
        repositorioArticulos = p_repositorioArticulos;
        verificaciones = p_verificaciones;
    }

    public IOfertasVentaCrea.Oferta Ejecuta(string p_empgrupo_cod, string p_emp_cod, bool p_auditar, string p_ggofetip_cod, int p_ggclipr_cod,
        DateTime? p_f_ofe, string p_ggestado_cod, string p_su_ref_ofe, string p_comentario, IOfertasVentaCrea.OfertaCapitulo[] p_capitulos)
    {
        // A null chapter array is treated as empty, so an offer with no chapters is created with
        // nothing to audit.
        var v_capitulos = p_capitulos ?? [];
        var p = unidadDeTrabajo.Ejecuta(() =>
        {
            verificaciones.VerificaEmpresa(p_empgrupo_cod, p_emp_cod);
            // The document type is looked up under the fixed class "OFE". An unknown offer type is
            // treated as a bad parameter, not as a missing resource.
            if (!repositorio.DameDatosTipoDocum(p_empgrupo_cod, p_emp_cod, "OFE", p_ggofetip_cod).Ok)
                throw new ParametrosIncorrectosException(string.Format(RecursosOfertasVenta.OfertasVentaCrea.TipoNoExiste, p_ggofetip_cod));
            switch (repositorio.VerificaCliente(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod))
            {
                case IRepositorioDeOfertasVenta.VerificacionOferta.NoExiste:
                    throw new NoExisteException(string.Format(RecursosOfertasVenta.OfertasVentaCrea.ClienteNoExiste, p_ggclipr_cod));
                case IRepositorioDeOfertasVenta.VerificacionOferta.Ok:
                    break;
                case IRepositorioDeOfertasVenta.VerificacionOferta.No:
                    throw new NoPermitidoException(string.Format(RecursosOfertasVenta.OfertasVentaCrea.ClienteNoPermitido, p_ggclipr_cod));
                default:
                    throw new NotSupportedException();
            }
            // Every line of every chapter is audited, keeping chapter index i and line index j
            // from the request so errors point at the caller's positions. Chapters with no failing
            // line are dropped. For example, chapters [A: ok, bad] and [B: ok] give one entry, i =
            // 0, holding one line with j = 1. ToArray evaluates all lines even when the first one
            // already fails.
            var v_errores = v_capitulos.Select((c, i) => (c, i, lineas: (c.Lineas ?? []).Select((l, j) => (l, j, error: Audita(p_empgrupo_cod, p_emp_cod, l)))
                .Where(x => x.error is not null).ToArray())).Where(x => x.lineas.Length > 0).ToArray();
            if (v_errores.Length > 0)
            {
                // Without auditing, only the first failing line of the first failing chapter is
                // reported, as a ParametrosIncorrectosException carrying its message.
                if (!p_auditar)
                    throw new ParametrosIncorrectosException(v_errores[0].lineas[0].error);
                // With auditing, the exception carries each failing chapter's index and
                // description. For each failing line it also carries the line's index, the
                // submitted values and the error text.
                throw new OfertasAuditoriaNoValidaException(RecursosOfertasVenta.OfertasVentaCrea.AuditoriaNoValida,
                    new OfertasVentaCreaSolicitudIncorrectaOferta(RecursosOfertasVenta.OfertasVentaCrea.AuditoriaNoValida, v_errores
                        .Select(x => new OfertasVentaCreaSolicitudIncorrectaOferta.OfertasVentaCreaSolicitudIncorrectaOfertaCapitulo(x.i, x.c.Descrip, x.lineas
                            .Select(y => new Linea(y.j, y.l.Gaart_cod, y.l.Descrip, y.l.Gaalmnom_cod, y.l.C_uni1, y.l.Pr_precio, y.l.Pj_dtomed, y.l.Motivo,
                                y.l.F_entrprev, y.error)).ToArray())).ToArray()));
            }
            // A missing offer date defaults to DateTime.Today. CreaOferta returns the new offer
            // number.
            var v_n_ofe = repositorio.CreaOferta(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_ggclipr_cod, p_f_ofe ?? DateTime.Today, p_ggestado_cod,
                p_su_ref_ofe, p_comentario, v_capitulos);
            // A new offer is always read back as revision 1.
            return repositorio.DameFichaOferta(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, v_n_ofe, 1);
        });
        // Portpag "DEBIDOS", "PAGADOS", "CARGADOS" and "SIN-DETERMINAR" map to the enum values.
        // Any other value, null included, throws NotSupportedException after the offer has already
        // been created.
        return new IOfertasVentaCrea.Oferta(p.Ggofetip_cod, p.Ggofetip_des, p.N_ofe, p.N_revision, p.Ggclipr_cod, p.Ggclipr_nom, p.Gvagente_cod,
            p.Gvagente_nom, p.F_ofe, p.Ggestado_cod, p.Ggestado_des, p.Rsocial_cod, p.Rsocial_nom, p.Monedas_cod, p.Monedas_des, p.Importe_lineas,
            p.Importe_dto, p.Importe_total, p.Hist_sn, p.Su_ref_ofe, p.ClasifCli1, p.ClasifCli2, p.ClasifCli3, p.Comentario, p.Importe_rec,
            p.Importe_impu, p.Monedas_iso,
            p.Portpag switch
            {
                "DEBIDOS" => IOfertasVentaCrea.Oferta.OfertaPortPag.Debidos,
                "PAGADOS" => IOfertasVentaCrea.Oferta.OfertaPortPag.Pagados,
                "CARGADOS" => IOfertasVentaCrea.Oferta.OfertaPortPag.Cargados,
                "SIN-DETERMINAR" => IOfertasVentaCrea.Oferta.OfertaPortPag.Sin_determinar,
                _ => throw new NotSupportedException()
            });
    }

    /// <summary>What is wrong with the line; null when nothing is.</summary>
    private string Audita(string p_empgrupo_cod, string p_emp_cod, IOfertasVentaCrea.OfertaCapitulo.OfertaCapituloLinea p_linea)
    {
        // A quantity of zero or less fails at once, and the article is not looked up.
        if (p_linea.C_uni1 <= 0)
            return RecursosOfertasVenta.OfertasVentaCrea.CantidadNoValida;
        // Any article result other than Ok, including a not-permitted one, is reported with the
        // ArticuloNoExiste message.
        return repositorioArticulos.VerificaArticulo(p_empgrupo_cod, p_emp_cod, p_linea.Gaart_cod) == IRepositorioDeArticulos.VerificacionArticulo.Ok
            ? null
            : string.Format(RecursosOfertasVenta.OfertasVentaCrea.ArticuloNoExiste, p_linea.Gaart_cod);
    }
}
