/*
 * Lists sales-offer rejection reasons for one company. Inside a single unit of work, it first
 * checks the company group and company codes through IVerificaciones. It then asks the repository
 * for that company's reasons with the given filters, order and paging. The mapping to Motivo and
 * the final ToArray are applied outside the lambda, to the sequence the unit of work returns.
 */
using Macross.Json.Extensions;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.MotivosRechazoOfertaVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using System.Linq;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.MotivosRechazoOfertaVenta
{
    [CasoDeUso(typeof(IMotivosRechazoOfertaVentaDameLista),ServiceLifetime.Scoped)]
    public class MotivosRechazoOfertaVentaDameLista : IMotivosRechazoOfertaVentaDameLista
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeMotivosDeRechazo repositorio;
        /// <summary>
        /// The verification service is used only in Ejecuta, to check the company codes before the
        /// query.
        /// </summary>
        private readonly IVerificaciones verificaciones;

        public MotivosRechazoOfertaVentaDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeMotivosDeRechazo p_repositorio, IVerificaciones p_verificaciones)
        {
            unidadDeTrabajo = p_unidadDeTrabajo;
            repositorio = p_repositorio;
            verificaciones = p_verificaciones;
        }


        public IMotivosRechazoOfertaVentaDameLista.Motivo[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, Dalrazo.Filtros.Condicion p_filtros, Dalrazo.Filtros.Ordenacion p_orden, int? p_pagina, int? p_elementos)
        {
            return unidadDeTrabajo.Ejecuta(() =>
            {
                // The check runs before the repository is read, inside the same unit of work, so
                // the company is checked before any rows are requested.
                verificaciones.VerificaEmpresa(p_empgrupo_cod, p_emp_cod);
                // Unlike the catalogue lists, this query is scoped by both company codes as well
                // as the filters and paging.
                return repositorio.DameLista(p_empgrupo_cod, p_emp_cod, p_filtros, p_orden, p_pagina, p_elementos);
            }).Select(p =>
            {
                // Only Cod and Descrip are kept. This projection runs when ToArray enumerates the
                // sequence.
                return new IMotivosRechazoOfertaVentaDameLista.Motivo(
                    Cod: p.Cod,
                    Descrip: p.Descrip
                );
            }).ToArray();
        }
    }
}
