/*
 * Lists article classification types. Unlike the company-scoped lists, it passes the repository
 * only filters, ordering and paging. The read runs inside a unit of work. Each returned row is
 * then copied into the interface's record with seven values, from code and description through the
 * parent field.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposClasificacionArticulo;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;
using Microsoft.Extensions.DependencyInjection;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.TiposClasificacionArticulo {

    /// <summary>
    /// Registered against its interface with a scoped lifetime.
    /// </summary>
    [CasoDeUso(typeof(ITiposClasificacionArticuloDameListaOld), ServiceLifetime.Scoped)]
    public class TiposClasificacionArticuloDameListaOld : ITiposClasificacionArticuloDameListaOld {

        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeTiposClasificacionArticulo repositorio;

        public TiposClasificacionArticuloDameListaOld(IUnidadDeTrabajo p_unidadDeTrabajo,
            IRepositorioDeTiposClasificacionArticulo repositorio) {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }

        public ITiposClasificacionArticuloDameListaOld.TipoClasificacionArticulo[] Ejecuta(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) {
            // The repository result is not turned into an array inside the unit of work; the
            // ToArray below enumerates it once that call has returned.
            var tiposClasificacionArticulo = this.unidadDeTrabajo.Ejecuta(() => 
                            this.repositorio.DameLista(p_filtros, p_orden, p_pagina, p_elementos));
            // The constructor takes its arguments by position, so the order of these seven values
            // must follow the record's parameter order.
            return tiposClasificacionArticulo.Select(p => new ITiposClasificacionArticuloDameListaOld.TipoClasificacionArticulo(p.Cod, p.Descrip,
                p.Codlibre_sn, p.Num_sn, p.N_digitos, p.N_decim, p.Gaclatip_pad)).ToArray();
        }
    }

}
