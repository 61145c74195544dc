using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Almacenes;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;
using Microsoft.Extensions.DependencyInjection;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Almacenes {

    /// <summary>
    /// Caso de uso para leer todos los almacenes posibles del sistema
    /// </summary>
    [CasoDeUso(typeof(IAlmacenesDameListaOld), ServiceLifetime.Scoped)]
    public class AlmacenesDameListaOld : IAlmacenesDameListaOld {

        /// <summary>
        /// Both dependencies come from the same scope, per the scoped registration on the class.
        /// </summary>
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeAlmacenes repositorio;

        public AlmacenesDameListaOld(IUnidadDeTrabajo p_unidadDeTrabajo,
            IRepositorioDeAlmacenes repositorio) {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }

        public IAlmacenesDameListaOld.Almacen[] Ejecuta(string p_empgrupo_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) {
            // Mapping to Almacen and ToArray both happen inside the unit of work, so the result is
            // already a finished array of code and description.
            return this.unidadDeTrabajo.Ejecuta(() => 
                this.repositorio.DameLista(p_empgrupo_cod, p_filtros, p_orden, p_pagina, p_elementos).Select(p => new IAlmacenesDameListaOld.Almacen(p.Cod, p.Descrip)).ToArray());
        }
    }

}
