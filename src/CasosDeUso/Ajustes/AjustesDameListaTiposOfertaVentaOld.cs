/*
 * Adapts the list of sale offer types to the older settings contract. Ejecuta hands its arguments
 * to the injected ITiposOfertaVentaDameLista and maps each result to the smaller
 * IAjustesDameListaTiposOfertaVentaOld.TipoOfertaVenta record. The attribute ties the class to
 * that interface with a scoped lifetime.
 */
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Filtros;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposOfertaVenta;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Ajustes
{
    [CasoDeUso(typeof(IAjustesDameListaTiposOfertaVentaOld), ServiceLifetime.Scoped)]
    public class AjustesDameListaTiposOfertaVentaOld : IAjustesDameListaTiposOfertaVentaOld
    {
        IUnidadDeTrabajo unidadDeTrabajo;
        /// <summary>
        /// The delegate does all querying, filtering, ordering and paging; this class only reshapes
        /// what it returns.
        /// </summary>
        private ITiposOfertaVentaDameLista casoUsoDelegado;

        public AjustesDameListaTiposOfertaVentaOld(IUnidadDeTrabajo p_unidadDeTrabajo, ITiposOfertaVentaDameLista casoUsoDelegado)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.casoUsoDelegado = casoUsoDelegado;
        }
        /// <summary>
        /// Null filter, order, page or element count pass through as null, so their meaning is
        /// whatever the delegate gives them.
        /// </summary>
        public IAjustesDameListaTiposOfertaVentaOld.TipoOfertaVenta[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos)
        {
            ITiposOfertaVentaDameLista.TipoOfertaVenta[] listTiposOfeV = casoUsoDelegado.Ejecuta(p_empgrupo_cod,
                                                                                                                              p_emp_cod,
                                                                                                                              p_filtros,
                                                                                                                              p_orden,
                                                                                                                              p_pagina,
                                                                                                                              p_elementos);

            // Gives one record per row, in the same order, keeping only Cod and Descrip. For
            // example, three delegate rows give three records, and an empty array gives an empty
            // array.
            return listTiposOfeV.Select(p => new IAjustesDameListaTiposOfertaVentaOld.TipoOfertaVenta(p.Cod, p.Descrip)).ToArray();
        }
    }
}
