/*
 * Reads the order-sale state types for one company group and company through the settings
 * repository, runs that read inside a unit of work, and maps each row to a record holding its code
 * and description. Filters, ordering and the nullable page and page-size values pass straight
 * through. If the repository yields no rows, the caller gets an empty array.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;
using Microsoft.Extensions.DependencyInjection;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Ajustes {

    /// <summary>
    /// The attribute pairs this class with its interface and a scoped service lifetime.
    /// </summary>
    [CasoDeUso(typeof(IAjustesDameListaTiposEstadoPedidoVentaOld), ServiceLifetime.Scoped)]
    public class AjustesDameListaTiposEstadoPedidoVentaOld : IAjustesDameListaTiposEstadoPedidoVentaOld {

        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeAjustes repositorio;

        public AjustesDameListaTiposEstadoPedidoVentaOld(IUnidadDeTrabajo p_unidadDeTrabajo,
            IRepositorioDeAjustes repositorio) {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }

        public IAjustesDameListaTiposEstadoPedidoVentaOld.TipoEstadoPedidoVenta[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) {
            // The unit of work wraps only the repository call; mapping and ToArray happen once it
            // has returned.
            var ajustes = this.unidadDeTrabajo.Ejecuta(() => this.repositorio.DameListaTiposEstadosPedidoVenta(p_empgrupo_cod, p_emp_cod, p_filtros, p_orden, p_pagina, p_elementos));
            // NOTA: Estoy creando un array con los elementos en lugar de usar IQueryable para evitar que se abra una query by referencia
            return ajustes.Select(p => new IAjustesDameListaTiposEstadoPedidoVentaOld.TipoEstadoPedidoVenta(p.Cod, p.Descrip)).ToArray();
        }
    }

}
