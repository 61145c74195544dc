/*
 * Returns one page of sales delivery notes for a company. Inside a unit of work it first checks
 * the company through IVerificaciones. It then asks the repository for a ListadoPaginado using the
 * given filters, order, page number and page size. Each row is copied into ResultadosAlbaran,
 * translating the Portpag text into its enum. The four page-navigation values from the listing are
 * passed on unchanged.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.AlbaranesVenta;

/// <summary>
/// Registered as the scoped implementation of IAlbaranesVentaDameLista.
/// </summary>
[CasoDeUso(typeof(IAlbaranesVentaDameLista), ServiceLifetime.Scoped)]
public class AlbaranesVentaDameLista : IAlbaranesVentaDameLista
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;

    private readonly IRepositorioDeAlbaranesVenta repositorio;

    /// <summary>
    /// A list does not target a single note, so access is checked at company level through this
    /// service rather than through VerificaAlbaran.
    /// </summary>
    private readonly IVerificaciones verificaciones;

    public AlbaranesVentaDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeAlbaranesVenta p_repositorio, IVerificaciones p_verificaciones)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        repositorio = p_repositorio;
        verificaciones = p_verificaciones;
    }

    /// <summary>
    /// p_pagina and p_elementos may be null and are handed to the repository as they are. This
    /// class applies no default value or range check to them.
    /// </summary>
    public IAlbaranesVentaDameLista.Resultados Ejecuta
    (
        string p_empgrupo_cod,
        string p_emp_cod,
        Condicion p_filtros,
        Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos
    )
    {
        ListadoPaginado<IRepositorioDeAlbaranesVenta.Albaran> resultados = unidadDeTrabajo.Ejecuta
        (
            () => 
            {
                // The company check runs first in the same unit of work, so the query is only
                // issued once the check has completed.
                verificaciones.VerificaEmpresa(p_empgrupo_cod, p_emp_cod);

                return repositorio.DameListaAlbaranes
                (
                    p_empgrupo_cod,
                    p_emp_cod,
                    p_filtros,
                    p_orden,
                    p_pagina,
                    p_elementos
                );
            }
        );

        // Select is lazy, but the collection spread enumerates it at once. Mapping errors
        // therefore surface here, after the unit of work has returned.
        return new IAlbaranesVentaDameLista.Resultados
        (
            [.. 
                resultados.Elementos
                    .Select(p => 
                    {
                        string ggalbtip_cod = p.Ggalbtip_cod;
                        string ggalbtip_des = p.Ggalbtip_des;
                        int n_albaran = p.N_albaran;
                        int ggclipr_cod = p.Ggclipr_cod;
                        string ggclipr_nom = p.Ggclipr_nom;
                        int? gvagente_cod = p.Gvagente_cod;
                        string gvagente_nom = p.Gvagente_nom;
                        DateTime f_albaran = p.F_albaran;
                        string ggestado_cod = p.Ggestado_cod;
                        string ggestado_des = p.Ggestado_des;
                        string rsocial_cod = p.Rsocial_cod;
                        string rsocial_nom = p.Rsocial_nom;
                        string ggmenvio_cod = p.Ggmenvio_cod;
                        string ggmenvio_des = p.Ggmenvio_des;

                        // Same exact, case-sensitive mapping as in the single-note use case. One
                        // row with an unlisted value throws NotSupportedException and fails the
                        // whole page, not just that row.
                        IAlbaranesVentaDameLista.Resultados.ResultadosAlbaran.AlbaranPortPag portpag = p.Portpag switch
                        {
                            "DEBIDOS" => IAlbaranesVentaDameLista.Resultados.ResultadosAlbaran.AlbaranPortPag.Debidos,
                            "PAGADOS" => IAlbaranesVentaDameLista.Resultados.ResultadosAlbaran.AlbaranPortPag.Pagados,
                            "CARGADOS" => IAlbaranesVentaDameLista.Resultados.ResultadosAlbaran.AlbaranPortPag.Cargados,
                            "SIN-DETERMINAR" => IAlbaranesVentaDameLista.Resultados.ResultadosAlbaran.AlbaranPortPag.SinDeterminar,
                            _ => throw new NotSupportedException()
                        };

                        string? atte = p.Atte;
                        string monedas_cod = p.Monedas_cod;
                        string monedas_des = p.Monedas_des;
                        decimal importe_lineas = p.Importe_lineas;
                        decimal importe_dto = p.Importe_dto;
                        decimal importe_impu = p.Importe_impu;
                        decimal importe_total = p.Importe_total;
                        string hist_sn = p.Hist_sn;
                        string? su_ref_albaran = p.Su_ref_albaran;
                        string? clasifcli1 = p.ClasifCli1;
                        string? clasifcli2 = p.ClasifCli2;
                        string? clasifcli3 = p.ClasifCli3;
                        string? comentario = p.Comentario;
                        decimal importe_rec = p.Importe_rec;
                        string? monedas_iso = p.Monedas_iso;

                        // The arguments are positional, and this order differs from the
                        // single-note record. Here the shipping method comes before portpag, and
                        // the currency fields follow atte. Neighbouring decimals or strings that
                        // are swapped would compile but mislabel values.
                        return new IAlbaranesVentaDameLista.Resultados.ResultadosAlbaran
                        (
                            ggalbtip_cod,
                            ggalbtip_des,
                            n_albaran,
                            ggclipr_cod,
                            ggclipr_nom,
                            gvagente_cod,
                            gvagente_nom,
                            f_albaran,
                            ggestado_cod,
                            ggestado_des,
                            rsocial_cod,
                            rsocial_nom,
                            ggmenvio_cod,
                            ggmenvio_des,
                            portpag,
                            atte,
                            monedas_cod,
                            monedas_des,
                            importe_lineas,
                            importe_dto,
                            importe_impu,
                            importe_total,
                            hist_sn,
                            su_ref_albaran,
                            clasifcli1,
                            clasifcli2,
                            clasifcli3,
                            comentario,
                            importe_rec,
                            monedas_iso
                        );
                    })
            ],
            resultados.PaginaPrimera,
            resultados.PaginaAnterior,
            resultados.PaginaSiguiente,
            resultados.PaginaUltima
        );
    }
}
