/*
 * Calls RechazaOferta on a given revision of a sales offer, passing a reason code and a comment.
 * Inside the unit of work, VerificaUltimaRevision with Permite.Rechazo must answer OfertaValida
 * before RechazaOferta is called. The other answers throw, and nothing is returned.
 */
using Microsoft.Extensions.Logging;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using System;
using Microsoft.Extensions.DependencyInjection;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.OfertasVenta
{
	[CasoDeUso(typeof(IRevisionesOfertaVentaRechaza), ServiceLifetime.Scoped)]
	public class RevisionesOfertaVentaRechaza
		: IRevisionesOfertaVentaRechaza
	{
		#region . Variables .

		private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeOfertasVenta repositorio;

        #endregion

        #region . Constructores .

        public RevisionesOfertaVentaRechaza(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeOfertasVenta p_repositorio)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = p_repositorio;
        }

        #endregion

        #region . Metodos .

        /// <summary>
        /// p_motivo_cod and p_comentario are not checked here; they go straight to RechazaOferta.
        /// </summary>
        public void Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, Int32 p_n_ofe, Int32 p_n_revision,
            String p_motivo_cod, String p_comentario)
        {
            this.unidadDeTrabajo.Ejecuta(() =>
            {
                IRepositorioDeOfertasVenta.VerificacionOferta verificacion = this.repositorio.VerificaUltimaRevision(p_empgrupo_cod,
                p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, IRepositorioDeOfertasVenta.Permite.Rechazo);
                // After rejecting, break leaves the switch and the lambda ends with no result. Any
                // unlisted verification value throws NotSupportedException.
                switch (verificacion)
                {
                    case IRepositorioDeOfertasVenta.VerificacionOferta.OfertaNoExiste: throw new NoExisteException(String.Format(Recursos.CasosDeUso.OfertasVenta.RevisionesOfertaVentaRechaza.NoExiste, p_n_revision, p_n_ofe));
                    case IRepositorioDeOfertasVenta.VerificacionOferta.OfertaValida:
                        this.repositorio.RechazaOferta(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_motivo_cod,
                                                       p_comentario);
                        break;
                    // Formatted with revision then offer number, e.g. 4 and 120 for revision 4 of
                    // offer 120.
                    case IRepositorioDeOfertasVenta.VerificacionOferta.OfertaNoPermitida: throw new NoPermitidoException(String.Format(Recursos.CasosDeUso.OfertasVenta.RevisionesOfertaVentaRechaza.NoPermititdo, p_n_revision, p_n_ofe));
                    default: throw new NotSupportedException();
                }
            }
        );

        }
        #endregion
    }
}
