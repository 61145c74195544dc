/*
 * Returns a company's sales order types as code and description pairs, filtered, ordered and paged
 * as the caller asks. One unit of work holds both the company check and the repository read. The
 * result is then mapped into the use case's own record type.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposPedidoVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.TiposPedidoVenta;

/// <summary>
/// Registered as ITiposPedidoVentaDameLista with one instance per scope, so it shares that scope's
/// unit of work.
/// </summary>
[CasoDeUso(typeof(ITiposPedidoVentaDameLista), ServiceLifetime.Scoped)]
public class TiposOfertaVentaDameLista : ITiposPedidoVentaDameLista
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeAjustes repositorio;
    private readonly IVerificaciones verificaciones;

    public TiposOfertaVentaDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeAjustes p_repositorio, IVerificaciones p_verificaciones)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        repositorio = p_repositorio;
        verificaciones = p_verificaciones;
    }

    public ITiposPedidoVentaDameLista.TipoPedidoVenta[] Ejecuta(string p_empgrupo_cod, 
                                                                string p_emp_cod, 
                                                                Condicion? p_filtros, 
                                                                Ordenacion? p_orden, 
                                                                int? p_pagina, 
                                                                int? p_elementos)
    {
        // Only the check and the read are inside the lambda; the mapping to Cod and Descrip runs
        // on the returned rows afterwards.
        return unidadDeTrabajo.Ejecuta(() =>
        {
            // If this check throws, the repository is never asked for the list.
            verificaciones.VerificaEmpresa(p_empgrupo_cod, p_emp_cod);

            // All paging and filtering arguments reach the repository as given, including nulls.
            return repositorio.DameListaTiposPedidoVenta(p_empgrupo_cod, p_emp_cod, p_filtros, p_orden, p_pagina, p_elementos);
        })
        .Select(p => new ITiposPedidoVentaDameLista.TipoPedidoVenta(p.Cod, p.Descrip))
        .ToArray();
    }
}
