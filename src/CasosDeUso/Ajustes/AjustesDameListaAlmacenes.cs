/*
 * Returns a page of warehouses for a company group as code and description pairs. The group code,
 * filter condition, ordering, page number and page size go unchanged to the warehouse repository
 * inside the unit of work, and each row is mapped to the use case's own Almacen type before the
 * array is returned.
 */
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Ajustes
{
    [CasoDeUso(typeof(Abstracciones.B2B.CasosDeUso.Ajustes.IAjustesDameListaAlmacenes), ServiceLifetime.Scoped)]
    public class AjustesDameListaAlmacenes : Abstracciones.B2B.CasosDeUso.Ajustes.IAjustesDameListaAlmacenes
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly Abstracciones.B2B.Repositorios.IRepositorioDeAlmacenes repositorio;



        // CONSTRUCTOR ***********************************

        public AjustesDameListaAlmacenes(IUnidadDeTrabajo p_unidadDeTrabajo, Abstracciones.B2B.Repositorios.IRepositorioDeAlmacenes repositorio)
        {
            unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }



        // METODOS ***************************************

        /// <summary>
        /// Implementación del caso de uso @AjustesDameListaAlmacenes.
        /// </summary>
        public Abstracciones.B2B.CasosDeUso.Ajustes.IAjustesDameListaAlmacenes.Almacen[] Ejecuta(string p_empgrupo_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos)
        {
            return unidadDeTrabajo.Ejecuta(() =>
            {
                // Null filters, ordering, page or size are passed through as null, and the
                // repository decides what they mean; ToArray here enumerates the results before
                // Ejecuta returns.
                return repositorio.DameLista(p_empgrupo_cod, p_filtros, p_orden, p_pagina, p_elementos).Select(p => new Abstracciones.B2B.CasosDeUso.Ajustes.IAjustesDameListaAlmacenes.Almacen(p.Cod, p.Descrip)).ToArray();
            });
        }
    }
}
