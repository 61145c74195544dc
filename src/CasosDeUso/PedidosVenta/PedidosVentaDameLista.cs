/*
 * Returns one page of a company's sales orders, filtered and sorted by the caller's Condicion and
 * Ordenacion. Inside the unit of work, the company is first passed to the verification service and
 * then the repository builds the page. Afterwards each repository row is projected into a
 * ResultadosPedido record, and the records are wrapped together with the four paging values that
 * the repository returned. Each row's Portpag text is mapped to its enum with the same strings as
 * the single-order detail.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;
using System;
using System.Linq;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.PedidosVenta;

[CasoDeUso(typeof(IPedidosVentaDameLista), ServiceLifetime.Scoped)]
public class PedidosVentaDameLista: IPedidosVentaDameLista
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;

    private readonly IRepositorioDePedidosVenta repositorio;

    /// <summary>
    /// Used only for the company check that runs before the list query.
    /// </summary>
    private readonly IVerificaciones verificaciones;

    public PedidosVentaDameLista(IUnidadDeTrabajo p_unidadDeTrabajo,
                        IRepositorioDePedidosVenta p_repositorio,
                        IVerificaciones p_verificaciones)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        repositorio = p_repositorio;
        verificaciones = p_verificaciones;
    }

    /// <summary>
    /// Filters, ordering, page number and page size are all optional and are passed to the
    /// repository unchanged, so any default for a null value comes from the repository.
    /// </summary>
    public IPedidosVentaDameLista.Resultados Ejecuta(string p_empgrupo_cod, string p_emp_cod,
                             Condicion? p_filtros, Ordenacion? p_orden,
                             int? p_pagina, int? p_elementos)
    {
        var listado = unidadDeTrabajo.Ejecuta(() =>
        {
            // This check runs before the query in the same unit-of-work call, so the repository is
            // reached only after this call has returned.
            verificaciones.VerificaEmpresa(p_empgrupo_cod, p_emp_cod);
            // The repository result supplies both the Elementos rows and the PaginaPrimera,
            // PaginaAnterior, PaginaSiguiente and PaginaUltima values, which are passed into
            // Resultados untouched.
            return repositorio.DameListaPedidos(p_empgrupo_cod, p_emp_cod, p_filtros, p_orden, p_pagina, p_elementos);
        });

        // The projection runs after the unit of work has returned: Select is lazy and ToArray
        // forces it. A single row with an unknown or null Portpag therefore throws
        // NotSupportedException at that point and the whole page is lost, not just that row.
        // Arguments are positional, and here the currency code and name follow Atte, unlike in the
        // detail use case.
        return new IPedidosVentaDameLista
                    .Resultados(listado.Elementos.Select(p => new IPedidosVentaDameLista.Resultados.ResultadosPedido(
                                                             p.Ggpedtip_cod,
                                                             p.Ggpedtip_des,
                                                             p.N_pedido,
                                                             p.Ggclipr_cod,
                                                             p.Ggclipr_nom,
                                                             p.Gvagente_cod,
                                                             p.Gvagente_nom,
                                                             p.F_ped,
                                                             p.Ggestado_cod,
                                                             p.Ggestado_des,
                                                             p.Rsocial_cod,
                                                             p.Rsocial_nom,
                                                             p.Ggmenvio_cod,
                                                             p.Ggmenvio_des,
                                                             p.Portpag switch
                                                             {
                                                                 "DEBIDOS" => IPedidosVentaDameLista.Resultados.ResultadosPedido.PedidoPortPag.Debido,
                                                                 "PAGADOS" => IPedidosVentaDameLista.Resultados.ResultadosPedido.PedidoPortPag.Pagado,
                                                                 "CARGADOS" => IPedidosVentaDameLista.Resultados.ResultadosPedido.PedidoPortPag.Cargado,
                                                                 "SIN-DETERMINAR" => IPedidosVentaDameLista.Resultados.ResultadosPedido.PedidoPortPag.SinDeterminar,
                                                                 _ => throw new NotSupportedException()
                                                             },
                                                               p.Atte,
                                                               p.Monedas_cod,
                                                               p.Monedas_des,
                                                               p.Importe_lineas,
                                                               p.Importe_dto,
                                                               p.Importe_impu,
                                                               p.Importe_total,
                                                               p.Hist_sn,
                                                               p.Su_ref_ped,
                                                               p.ClasifCli1,
                                                               p.ClasifCli2,
                                                               p.ClasifCli3,
                                                               p.Comentario,
                                                               p.Importe_rec,
                                                               p.Monedas_iso
                                         ))
                                        .ToArray(),
                                    listado.PaginaPrimera,
                                    listado.PaginaAnterior,
                                    listado.PaginaSiguiente,
                                    listado.PaginaUltima);

    }
}
