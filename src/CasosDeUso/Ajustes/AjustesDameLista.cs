/*
 * Reads the adjustment list from the settings repository and returns it as an array of category
 * and section pairs, with both the read and the mapping done inside the delegate given to the unit
 * of work.
 */
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Ajustes
{
    [CasoDeUso(typeof(Abstracciones.B2B.CasosDeUso.Ajustes.IAjustesDameLista), ServiceLifetime.Scoped)]
    public class AjustesDameLista : Abstracciones.B2B.CasosDeUso.Ajustes.IAjustesDameLista
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly Abstracciones.B2B.Repositorios.IRepositorioDeAjustes repositorio;



        // CONSTRUCTOR ***********************************

        public AjustesDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, Abstracciones.B2B.Repositorios.IRepositorioDeAjustes repositorio)
        {
            unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }



        // METODOS ***************************************

        /// <summary>
        /// Implementación del caso de uso @AjustesDameLista.
        /// </summary>
        public Abstracciones.B2B.CasosDeUso.Ajustes.IAjustesDameLista.Ajuste[] Ejecuta()
        {
            // The projection and ToArray sit inside the delegate, so any deferred repository
            // sequence is fully enumerated before Ejecuta returns; an empty list yields an empty
            // array.
            return this.unidadDeTrabajo.Ejecuta(() =>
            {
                return this.repositorio.DameLista().Select(p => new Abstracciones.B2B.CasosDeUso.Ajustes.IAjustesDameLista.Ajuste(p.Categoria, p.Seccion)).ToArray();
            });
        }
    }
}
