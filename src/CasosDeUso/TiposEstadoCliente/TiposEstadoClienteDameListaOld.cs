/*
 * Lists customer state types from filters, ordering and paging, without company group or company.
 * The read runs inside a unit of work. Each row is then copied into a code-and-description record,
 * and the caller receives an array in the order the repository returned.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposEstadoCliente;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;
using Microsoft.Extensions.DependencyInjection;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.TiposEstadoCliente {

    /// <summary>
    /// Registered against its interface with a scoped lifetime.
    /// </summary>
    [CasoDeUso(typeof(ITiposEstadoClienteDameListaOld), ServiceLifetime.Scoped)]
    public class TiposEstadoClienteDameListaOld : ITiposEstadoClienteDameListaOld {

        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeTiposEstadoCliente repositorio;

        public TiposEstadoClienteDameListaOld(IUnidadDeTrabajo p_unidadDeTrabajo,
            IRepositorioDeTiposEstadoCliente repositorio) {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }

        public ITiposEstadoClienteDameListaOld.TipoEstadoCliente[] Ejecuta(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) {
            // Only the repository call is wrapped by the unit of work; the projection and ToArray
            // that follow run after it has returned, and no rows yield an empty array.
            var tiposEstadoCliente = this.unidadDeTrabajo.Ejecuta(() => 
                            this.repositorio.DameLista(p_filtros, p_orden, p_pagina, p_elementos));
            // NOTA: Estoy creando un array con los elementos en lugar de usar IQueryable para evitar que se abra una query by referencia
            return tiposEstadoCliente.Select(p => new ITiposEstadoClienteDameListaOld.TipoEstadoCliente(p.Cod, p.Descrip)).ToArray();
        }
    }

}
