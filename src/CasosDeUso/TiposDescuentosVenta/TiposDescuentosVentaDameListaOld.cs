/*
 * Lists sale discount types from filters, ordering and paging alone. The rows are turned into an
 * array inside a unit of work. Outside it, each row is then reduced to its code and description in
 * the interface's record type.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposDescuentosVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;
using Microsoft.Extensions.DependencyInjection;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.TiposDescuentosVenta {

    /// <summary>
    /// Registered against its interface with a scoped lifetime.
    /// </summary>
    [CasoDeUso(typeof(ITiposDescuentosVentaDameListaOld), ServiceLifetime.Scoped)]
    public class TiposDescuentosVentaDameListaOld : ITiposDescuentosVentaDameListaOld {

        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeTiposDescuentosVenta repositorio;

        public TiposDescuentosVentaDameListaOld(IUnidadDeTrabajo p_unidadDeTrabajo,
            IRepositorioDeTiposDescuentosVenta repositorio) {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }

        public ITiposDescuentosVentaDameListaOld.TipoDescuentoVenta[] Ejecuta(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) {
            // ToArray inside the lambda finishes enumeration before the unit of work returns.
            var tiposDescuentosVenta = this.unidadDeTrabajo.Ejecuta(() => this.repositorio.DameLista(p_filtros, p_orden, p_pagina, p_elementos).ToArray());
            // The projection runs over the in-memory array, and an empty array maps to an empty
            // result.
            return tiposDescuentosVenta.Select(p => new ITiposDescuentosVentaDameListaOld.TipoDescuentoVenta(p.Cod, p.Descrip)).ToArray();
        }
    }

}
