/*
 * Lists sale delivery-note types for a company group. The repository read runs inside a unit of
 * work and is turned into an array there. The code and description of each row are then copied
 * into the interface's own record type, in repository order.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposAlbaranVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;
using Microsoft.Extensions.DependencyInjection;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.TiposAlbaranVenta {

    /// <summary>
    /// Registered against its interface with a scoped lifetime.
    /// </summary>
    [CasoDeUso(typeof(ITiposAlbaranVentaDameListaOld), ServiceLifetime.Scoped)]
    public class TiposAlbaranVentaDameListaOld : ITiposAlbaranVentaDameListaOld {

        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeTiposAlbaranVenta repositorio;

        /// <summary>
        /// The repository parameter is stored in the field of the same name.
        /// </summary>
        public TiposAlbaranVentaDameListaOld(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeTiposAlbaranVenta repositorio) {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }

        public ITiposAlbaranVentaDameListaOld.TipoAlbaranVenta[] Ejecuta(string p_empgrupo_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) {
            // Calling ToArray inside the lambda enumerates the rows before the unit of work
            // returns, so the mapping on the next line works only on an in-memory array.
            var tiposAlbaranVenta = this.unidadDeTrabajo.Ejecuta(() => this.repositorio.DameLista(p_empgrupo_cod, p_filtros, p_orden, p_pagina, p_elementos).ToArray());
            // An empty repository result gives an empty array.
            return tiposAlbaranVenta.Select(p => new ITiposAlbaranVentaDameListaOld.TipoAlbaranVenta(p.Cod, p.Descrip)).ToArray();
        }
    }

}
