/*
 * Returns a company's sales offer types as code and description pairs, filtered, ordered and paged
 * as the caller asks. The company check and the repository read run together in one unit of work.
 * The rows that come back are then projected into the use case's own record type.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposOfertaVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.TiposOfertaVenta;

/// <summary>
/// Registered as ITiposOfertaVentaDameLista with one instance per scope, so it shares that scope's
/// unit of work.
/// </summary>
[CasoDeUso(typeof(ITiposOfertaVentaDameLista), ServiceLifetime.Scoped)]
public class TiposOfertaVentaDameLista : ITiposOfertaVentaDameLista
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

    public ITiposOfertaVentaDameLista.TipoOfertaVenta[] Ejecuta(string p_empgrupo_cod, 
                                                                string p_emp_cod, 
                                                                Condicion? p_filtros, 
                                                                Ordenacion? p_orden, 
                                                                int? p_pagina, 
                                                                int? p_elementos)
    {
        // The projection to Cod and Descrip is applied to what the unit of work returns, outside
        // the lambda.
        return unidadDeTrabajo.Ejecuta(() =>
        {
            // Runs before the read, so if this check throws, no list is queried.
            verificaciones.VerificaEmpresa(p_empgrupo_cod, p_emp_cod);

            // Filters, order, page and page size are forwarded unchanged, nulls included.
            return repositorio.DameListaTiposOfertasVenta(p_empgrupo_cod, p_emp_cod, p_filtros, p_orden, p_pagina, p_elementos);
        })
        .Select(p => new ITiposOfertaVentaDameLista.TipoOfertaVenta(p.Cod, p.Descrip))
        .ToArray();
    }
}
