/*
 * Deletes one revision of a sales offer, registered as a scoped use case behind
 * IRevisionesOfertaVentaBorra. Ejecuta runs entirely inside the injected unit of work. There it
 * asks the repository to verify the revision with Permite.Borrar, deletes it only when the answer
 * is Ok, and otherwise throws an exception chosen by the verification result.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.OfertasVenta
{

    [CasoDeUso(typeof(IRevisionesOfertaVentaBorra), ServiceLifetime.Scoped)]
    public class RevisionesOfertaVentaBorra
        : IRevisionesOfertaVentaBorra
    {
        public RevisionesOfertaVentaBorra(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeOfertasVenta repositorio)
        {
            unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }

        public void Ejecuta(string p_empgrupo_cod,
            string p_emp_cod,
            string p_ggofetip_cod,
            int p_n_ofe,
            int p_n_revision)
        {
            // The check and the delete share one unit-of-work callback, so any exception thrown
            // below leaves through unidadDeTrabajo.Ejecuta to the caller.
            unidadDeTrabajo.Ejecuta(() =>
            {
                var v_verificacion = repositorio.VerificaUltimaRevision(p_empgrupo_cod: p_empgrupo_cod
                    , p_emp_cod: p_emp_cod
                    , p_ggofetip_cod: p_ggofetip_cod
                    , p_n_ofe: p_n_ofe
                    , p_n_revision: p_n_revision
                    , p_permite: IRepositorioDeOfertasVenta.Permite.Borrar);
                Exception v_exception;
                // Non-Ok results only pick an exception here, and the single throw after the
                // switch raises it. The messages format the revision number before the offer
                // number.
                switch (v_verificacion)
                {
                    case IRepositorioDeOfertasVenta.VerificacionOferta.NoExisteRevision:
                        v_exception = new NoExisteException(
                            string.Format(
                            Recursos.CasosDeUso.OfertasVenta.RevisionesOfertaVentaBorra.NoExiste
                            , p_n_revision, p_n_ofe));
                        break;
                    case IRepositorioDeOfertasVenta.VerificacionOferta.Ok:
                        // Reached only for Ok, with the same five key values that were just
                        // verified.
                        repositorio.BorraRevision(p_empgrupo_cod: p_empgrupo_cod
                            , p_emp_cod: p_emp_cod
                            , p_ggofetip_cod: p_ggofetip_cod
                            , p_n_ofe: p_n_ofe
                            , p_n_revision: p_n_revision);
                        // Returning skips the throw below; this is the only way out of the
                        // callback without an exception.
                        return;
                    case IRepositorioDeOfertasVenta.VerificacionOferta.NoPermitido:
                        v_exception = new NoPermitidoException(
                            string.Format(
                            Recursos.CasosDeUso.OfertasVenta.RevisionesOfertaVentaBorra.NoPermitido
                            , p_n_revision, p_n_ofe)); break;
                    default:
                        // Any verification value not listed above ends in NotSupportedException.
                        v_exception = new NotSupportedException();
                        break;
                }
                throw v_exception;
            });
        }
        
        /// <summary>
        /// Both dependencies are assigned once in the constructor and never replaced.
        /// </summary>
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeOfertasVenta repositorio;
    }
}
