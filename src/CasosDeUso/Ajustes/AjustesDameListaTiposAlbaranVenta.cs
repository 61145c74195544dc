/*
 * Returns sales delivery-note types for a company group as code and description pairs, read
 * through the sales delivery-note type repository. Filter, ordering and paging arguments pass
 * straight to that repository inside the unit of work; the rows are materialised there and mapped
 * to TipoAlbaranVenta after the unit of work has returned.
 */
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Ajustes
{
    [CasoDeUso(typeof(Abstracciones.B2B.CasosDeUso.Ajustes.IAjustesDameListaTiposAlbaranVenta), ServiceLifetime.Scoped)]
    public class AjustesDameListaTiposAlbaranVenta : Abstracciones.B2B.CasosDeUso.Ajustes.IAjustesDameListaTiposAlbaranVenta
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly Abstracciones.B2B.Repositorios.IRepositorioDeTiposAlbaranVenta repositorio;



        // CONSTRUCTOR ***********************************

        public AjustesDameListaTiposAlbaranVenta(IUnidadDeTrabajo p_unidadDeTrabajo, Abstracciones.B2B.Repositorios.IRepositorioDeTiposAlbaranVenta repositorio)
        {
            unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }



        // METODOS ***************************************

        /// <summary>
        /// Implementación del caso de uso @AjustesDameListaTiposAlbaranVenta.
        /// </summary>
        public Abstracciones.B2B.CasosDeUso.Ajustes.IAjustesDameListaTiposAlbaranVenta.TipoAlbaranVenta[] Ejecuta(string p_empgrupo_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos)
        {
            var entidad = unidadDeTrabajo.Ejecuta(() =>
            {
                // The array is built inside the delegate, so the repository sequence is fully read
                // before Ejecuta returns and the mapping below works on loaded entities.
                return this.repositorio.DameLista(p_empgrupo_cod, p_filtros, p_orden, p_pagina, p_elementos).ToArray();
            });

            // The mapping keeps order and count, so an empty page gives an empty array.
            return entidad.Select(p => new Abstracciones.B2B.CasosDeUso.Ajustes.IAjustesDameListaTiposAlbaranVenta.TipoAlbaranVenta(p.Cod, p.Descrip)).ToArray();
        }
    }
}
