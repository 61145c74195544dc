/*
 * Lists currencies with the same flow as the other catalogue use cases. The repository query runs
 * through the unit of work. Each row is mapped to a Moneda of Cod and Descrip, and the results are
 * collected into an array.
 */
using Macross.Json.Extensions;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Monedas;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using System.Linq;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Monedas
{
    [CasoDeUso(typeof(IMonedasDameLista),ServiceLifetime.Scoped)]
    public class MonedasDameLista : IMonedasDameLista
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeMonedas repositorio;

        /// <summary>
        /// The unit of work wraps the query, and the currency repository supplies the rows.
        /// </summary>
        public MonedasDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeMonedas p_repositorio)
        {
            unidadDeTrabajo = p_unidadDeTrabajo;
            repositorio = p_repositorio;
        }


        public IMonedasDameLista.Moneda[] Ejecuta(Dalrazo.Filtros.Condicion p_filtros, Dalrazo.Filtros.Ordenacion p_orden, int? p_pagina, int? p_elementos)
        {
            return unidadDeTrabajo.Ejecuta(() =>
            {
                // Filters, order and paging are handed to the repository untouched. An empty
                // repository result yields an empty array.
                return repositorio.DameLista(p_filtros, p_orden, p_pagina, p_elementos)
                .Select(p_valores =>
                {
                    // The projection is lazy, so this runs when ToArray, outside the lambda,
                    // enumerates the returned sequence.
                    return new IMonedasDameLista.Moneda(
                        Cod: p_valores.Cod,
                        Descrip: p_valores.Descrip
                        );
                });
            }).ToArray();
        }
    }
}
