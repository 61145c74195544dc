/*
 * Lists customer classification types using only filters, ordering and paging, with no company
 * group or company. The read runs inside a unit of work, and each row is then copied into the
 * interface's record with seven values. The final value is Ggclatip_pad here, where the article
 * variant uses Gaclatip_pad.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposClasificacionCliente;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;
using Microsoft.Extensions.DependencyInjection;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.TiposClasificacionCliente {

    /// <summary>
    /// Registered against its interface with a scoped lifetime.
    /// </summary>
    [CasoDeUso(typeof(ITiposClasificacionClienteDameListaOld), ServiceLifetime.Scoped)]
    public class TiposClasificacionClienteDameListaOld : ITiposClasificacionClienteDameListaOld {

        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeTiposClasificacionCliente repositorio;

        public TiposClasificacionClienteDameListaOld(IUnidadDeTrabajo p_unidadDeTrabajo,
            IRepositorioDeTiposClasificacionCliente repositorio) {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }

        public ITiposClasificacionClienteDameListaOld.TipoClasificacionCliente[] Ejecuta(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) {
            // Only the repository call is inside the unit of work; the result is enumerated by the
            // ToArray below, after that call returns.
            var tiposClasificacionCliente = this.unidadDeTrabajo.Ejecuta(() => 
                                this.repositorio.DameLista(p_filtros, p_orden, p_pagina, p_elementos));
            // Arguments are positional, so these seven values must stay in the record
            // constructor's parameter order.
            return tiposClasificacionCliente.Select(p => new ITiposClasificacionClienteDameListaOld.TipoClasificacionCliente(p.Cod, p.Descrip,
                p.Codlibre_sn, p.Num_sn, p.N_digitos, p.N_decim, p.Ggclatip_pad)).ToArray();
        }
    }

}
