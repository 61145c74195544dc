/*
 * Adapts the list of sale order types to the older settings contract. Ejecuta hands its arguments
 * to the injected ITiposPedidoVentaDameLista and maps each result to
 * IAjustesDameListaTiposPedidoVentaOld.TipoPedidoVenta. The attribute registers the class against
 * that interface with a scoped lifetime.
 */
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposPedidoVenta;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Ajustes
{
    [CasoDeUso(typeof(IAjustesDameListaTiposPedidoVentaOld), ServiceLifetime.Scoped)]
    public class AjustesDameListaTiposPedidoVentaOld : IAjustesDameListaTiposPedidoVentaOld
    {
        IUnidadDeTrabajo unidadDeTrabajo;
        /// <summary>
        /// The delegate is the only source of data here; filters, order and paging take effect
        /// there, not in this class.
        /// </summary>
        private ITiposPedidoVentaDameLista casoUsoDelegado;

        public AjustesDameListaTiposPedidoVentaOld(IUnidadDeTrabajo p_unidadDeTrabajo, ITiposPedidoVentaDameLista casoUsoDelegado)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.casoUsoDelegado = casoUsoDelegado;
        }
        /// <summary>
        /// All six arguments, nulls included, reach the delegate unchanged and in the same order.
        /// </summary>
        public IAjustesDameListaTiposPedidoVentaOld.TipoPedidoVenta[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos)
        {
            ITiposPedidoVentaDameLista.TipoPedidoVenta[] listTiposPedV = casoUsoDelegado.Ejecuta(p_empgrupo_cod,
                                                                                                                              p_emp_cod,
                                                                                                                              p_filtros,
                                                                                                                              p_orden,
                                                                                                                              p_pagina,
                                                                                                                              p_elementos);

            // Rows map one to one in the delegate's order, copying Cod and Descrip and dropping
            // every other field. Two rows in give two records out, and no rows give an empty
            // array.
            return listTiposPedV.Select(p => new IAjustesDameListaTiposPedidoVentaOld.TipoPedidoVenta(p.Cod, p.Descrip)).ToArray();
        }
    }
}
