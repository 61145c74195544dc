/*
 * Lists TipoEstadoPedidoVenta entries for one company, following the same steps as the offer
 * status list. Inside the unit of work it verifies the group and company codes, then reads the
 * rows from IRepositorioDeAjustes through DameListaTiposEstadosPedidoVenta with the caller's
 * filter, sort and paging. Each row is then mapped to a TipoEstadoPedidoVenta holding its Cod and
 * Descrip.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposEstadoPedidoVenta;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;
using System.Linq;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposEstadoPedidoVenta.ITiposEstadoPedidoVentaDameLista;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.TiposEstadoPedidoVenta;

[CasoDeUso(typeof(ITiposEstadoPedidoVentaDameLista), ServiceLifetime.Scoped)]
public class TiposEstadoPedidoVentaDameLista : ITiposEstadoPedidoVentaDameLista
{
    readonly IUnidadDeTrabajo unidadDeTrabajo;
    readonly IRepositorioDeAjustes repositorio;
    readonly IVerificaciones verificaciones;

    public TiposEstadoPedidoVentaDameLista
    (
        IUnidadDeTrabajo p_unidadDeTrabajo,
        IRepositorioDeAjustes p_repositorio,
        IVerificaciones p_verificaciones
    )
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        repositorio = p_repositorio;
        verificaciones = p_verificaciones;
    }

    /// <summary>
    /// The two codes select the company and are checked before use. Filter, order, page and page
    /// size may each be null and go to the repository unchanged.
    /// </summary>
    public TipoEstadoPedidoVenta[] Ejecuta
    (
        string p_empgrupo_cod,
        string p_emp_cod,
        Condicion? p_filtros,
        Ordenacion? p_orden,
        int? p_pagina,
        int? p_elementos
    ) => 
    unidadDeTrabajo.Ejecuta
    (
        () =>
        {
            // If verification fails by throwing, the exception leaves Ejecuta before any order
            // status rows are read.
            verificaciones.VerificaEmpresa(p_empgrupo_cod, p_emp_cod);

            // Only Cod and Descrip from each returned row reach the caller, and ToArray builds the
            // array after the unit of work has returned.
            return repositorio.DameListaTiposEstadosPedidoVenta
            (
                p_empgrupo_cod,
                p_emp_cod,
                p_filtros,
                p_orden,
                p_pagina,
                p_elementos
            );
        }
    ).Select
    (
        p => 
        new TipoEstadoPedidoVenta
        (
            p.Cod,
            p.Descrip
        )
    ).ToArray();
}
