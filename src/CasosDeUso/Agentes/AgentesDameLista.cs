/*
 * Lists the agents for one group code. The repository query runs inside a delegate handed to the
 * unit of work, and each row it returns is cut down to its code and name in a new array.
 */
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Agentes;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Agentes;

[CasoDeUso(typeof(IAgentesDameLista), ServiceLifetime.Scoped)]
public class AgentesDameLista : IAgentesDameLista
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeAgentes repositorio;

    public AgentesDameLista(IUnidadDeTrabajo p_unidadDeTrabajo,
        IRepositorioDeAgentes repositorio)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = repositorio;
    }

    /// <summary>
    /// Filters, order, page and element count default to null and reach the repository unchanged.
    /// Select and ToArray run on what the unit of work returns, so only the query sits inside the
    /// delegate.
    /// </summary>
    public IAgentesDameLista.Agente[] Ejecuta(string p_empgrupo_cod,
        Dalrazo.Filtros.Condicion? p_filtros = null, Dalrazo.Filtros.Ordenacion? p_orden = null, int? p_pagina = null,
        int? p_elementos = null)
    {
        return unidadDeTrabajo
            .Ejecuta(() =>
            {
                return repositorio.DameListaAgente(p_empgrupo_cod, p_filtros, p_orden, p_pagina, p_elementos);
            })
            .Select(p_valores => new IAgentesDameLista.Agente(p_valores.Cod, p_valores.Nombre))
            .ToArray();
    }
}
