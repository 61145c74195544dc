/*
 * Returns a page of offer rows for the given p_empgrupo_cod and p_emp_cod. Inside one unit-of-work
 * call, it first runs the verification and then asks the repository for the filtered, ordered
 * page. Each returned row is then mapped into the interface's result record. The four paging
 * markers from the repository result are passed through unchanged.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.OfertasVenta;

[CasoDeUso(typeof(IOfertasVentaDameLista), ServiceLifetime.Scoped)]
public class OfertasVentaDameLista : IOfertasVentaDameLista
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeOfertasVenta repositorio;
    private readonly IVerificaciones verificaciones;

    #region constructores

    /// <summary>
    /// Collaborators come from the container and are stored as given, with no null checks.
    /// </summary>
    public OfertasVentaDameLista
    (IUnidadDeTrabajo p_unidadDeTrabajo,IRepositorioDeOfertasVenta p_repositorio,IVerificaciones p_verificaciones)
    {
        this.unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = p_repositorio;
        this.verificaciones = p_verificaciones;
    }

    #endregion

    #region metodos

    /// <summary>
    /// p_pagina and p_elementos are nullable and are forwarded as they are, so how a null page or
    /// size is handled is left to the repository.
    /// </summary>
    public IOfertasVentaDameLista.Resultados Ejecuta(string p_empgrupo_cod, string p_emp_cod, Condicion p_filtros
        , Ordenacion p_orden, int? p_pagina, int? p_elementos)
    {

        var resultados = unidadDeTrabajo.Ejecuta(() =>
       {
           // Runs before the query: if it throws, DameListaOfertas is never reached and nothing is
           // mapped.
           verificaciones.VerificaEmpresa(p_empgrupo_cod, p_emp_cod);

           return repositorio.DameListaOfertas(p_empgrupo_cod, p_emp_cod, p_filtros, p_orden, p_pagina, p_elementos);
       });

        // Each row's Portpag must exactly match one of four strings, case-sensitively; for
        // example, "PAGADOS" becomes PAGADOS. Any other value, including null, throws
        // NotSupportedException while ToArray runs, so the whole list fails rather than skipping
        // that row.
        return new IOfertasVentaDameLista.Resultados
        (resultados.Elementos.Select(p => new IOfertasVentaDameLista.Resultados.ResultadosRevision
        (
            p.Ggofetip_cod,
            p.Ggofetip_des,
            p.N_ofe,
            p.N_revision,
            p.Ggclipr_cod,
            p.Ggclipr_nom,
            p.Gvagente_cod,
            p.Gvagente_nom,
            p.F_ofe,
            p.Ggestado_cod,
            p.Ggestado_des,
            p.Rsocial_cod,
            p.Rsocial_nom,
            p.Monedas_cod,
            p.Monedas_des,
            p.Importe_lineas,
            p.Importe_dto,
            p.Importe_total,
            p.Hist_sn,
            p.Su_ref_ofe,
            p.ClasifCli1,
            p.ClasifCli2,
            p.ClasifCli3,
            p.Comentario,
            p.Importe_rec,
            p.Importe_impu,
            p.Monedas_iso,
                p.Portpag switch
                {
                    "DEBIDOS" => IOfertasVentaDameLista.Resultados.ResultadosRevision.OfertaPortPag.DEBIDOS,
                    "PAGADOS" => IOfertasVentaDameLista.Resultados.ResultadosRevision.OfertaPortPag.PAGADOS,
                    "CARGADOS" => IOfertasVentaDameLista.Resultados.ResultadosRevision.OfertaPortPag.CARGADOS,
                    "SIN-DETERMINAR" => IOfertasVentaDameLista.Resultados.ResultadosRevision.OfertaPortPag.SIN_DETERMINAR,
                    _ => throw new NotSupportedException()
                }
        )).ToArray(), resultados.PaginaPrimera, resultados.PaginaAnterior, resultados.PaginaSiguiente, resultados.PaginaUltima);
    }

    #endregion
}
