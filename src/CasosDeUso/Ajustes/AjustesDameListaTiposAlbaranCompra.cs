/*
 * Returns purchase delivery-note types for a company group as code and description pairs. The
 * settings repository is queried inside the unit of work with the caller's filter, ordering and
 * paging values, and its rows are copied into an array there; the mapping to TipoAlbaranCompra
 * happens afterwards, outside the delegate.
 */
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Ajustes
{
    [CasoDeUso(typeof(Abstracciones.B2B.CasosDeUso.Ajustes.IAjustesDameListaTiposAlbaranCompra), ServiceLifetime.Scoped)]
    public class AjustesDameListaTiposAlbaranCompra : Abstracciones.B2B.CasosDeUso.Ajustes.IAjustesDameListaTiposAlbaranCompra
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly Abstracciones.B2B.Repositorios.IRepositorioDeAjustes repositorio;



        // CONSTRUCTOR ***********************************

        public AjustesDameListaTiposAlbaranCompra(IUnidadDeTrabajo p_unidadDeTrabajo, Abstracciones.B2B.Repositorios.IRepositorioDeAjustes p_repositorio)
        {
            unidadDeTrabajo = p_unidadDeTrabajo;
            repositorio = p_repositorio;
        }



        // METODOS ***************************************

        /// <summary>
        /// Implementación del caso de uso @AjustesDameListaTiposAlbaranCompra.
        /// </summary>
        public Abstracciones.B2B.CasosDeUso.Ajustes.IAjustesDameListaTiposAlbaranCompra.TipoAlbaranCompra[] Ejecuta(string p_empgrupo_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos)
        {
            var entidad = unidadDeTrabajo.Ejecuta(() =>
            {
                // ToArray materialises the rows while still inside the unit of work, so the later
                // Select touches only in-memory entities and no deferred query runs after Ejecuta
                // returns.
                return repositorio.DameListaTiposAlbaranCompra(p_empgrupo_cod, p_filtros, p_orden, p_pagina, p_elementos).ToArray();
            });


            // Only Cod and Descrip are carried over, and the result keeps the repository's order
            // and length.
            return entidad.Select(p => new Abstracciones.B2B.CasosDeUso.Ajustes.IAjustesDameListaTiposAlbaranCompra.TipoAlbaranCompra(p.Cod, p.Descrip)).ToArray();
        }
    }
}
