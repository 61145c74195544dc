/*
 * Creates a new revision of an existing sales offer and returns it as the use-case Revision.
 * Ejecuta gives the unit of work a lambda that checks the offer as a whole through VerificaOferta
 * with Permite.Rechazo. It calls CreaRevision only when the answer is OfertaValida, passing the
 * same Permite.Rechazo value again. The resulting repository Revision is converted by
 * MapeaRevision once the unit of work has returned.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IRevisionesOfertaVentaCrea;
using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.OfertasVenta
{
	[CasoDeUso(typeof(IRevisionesOfertaVentaCrea), ServiceLifetime.Scoped)]
	[SuppressMessage("Style", "IDE0060:Quitar el parámetro no utilizado")]
	public class RevisionesOfertaVentaCrea
		: IRevisionesOfertaVentaCrea
	{
		#region . Variables .

		/// <summary>
		/// Receives the verify-and-create lambda and yields the repository Revision it returns.
		/// </summary>
		private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeOfertasVenta repositorio;

        #endregion

        #region . Constructores .

        public RevisionesOfertaVentaCrea(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeOfertasVenta p_repositorio)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = p_repositorio;
        }

        #endregion

        #region . Metodos .

        /// <summary>
        /// The offer is named by group, company, offer type and offer number. p_f_revision is used
        /// only by CreaRevision.
        /// </summary>
        public Revision Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, Int32 p_n_ofe, DateTime p_f_revision)
        {
            IRepositorioDeOfertasVenta.Revision revision = this.unidadDeTrabajo.Ejecuta(() =>
            {
                // No revision number is passed to this check; it is made on the offer as a whole.
                IRepositorioDeOfertasVenta.VerificacionOferta verificacion = this.repositorio.VerificaOferta
                    (
                        p_empgrupo_cod,
                        p_emp_cod,
                        p_ggofetip_cod,
                        p_n_ofe,
                        IRepositorioDeOfertasVenta.Permite.Rechazo
                    );
                // Exception messages are formatted with the offer number: for offer 120 reported
                // as OfertaNoExiste, the NoExiste text receives 120. Unknown verification values
                // throw NotSupportedException.
                switch (verificacion)
                {
                    case IRepositorioDeOfertasVenta.VerificacionOferta.OfertaNoExiste: throw new NoExisteException(String.Format(Recursos.CasosDeUso.OfertasVenta.RevisionesOfertaVentaCrea.NoExiste, p_n_ofe));
                    case IRepositorioDeOfertasVenta.VerificacionOferta.OfertaValida: return this.repositorio.CreaRevision(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_f_revision, IRepositorioDeOfertasVenta.Permite.Rechazo);
                    case IRepositorioDeOfertasVenta.VerificacionOferta.OfertaNoPermitida: throw new NoPermitidoException(String.Format(Recursos.CasosDeUso.OfertasVenta.RevisionesOfertaVentaCrea.NoPermite, p_n_ofe));
                    default: throw new NotSupportedException();
                }
            }
        );
            // Conversion runs after the unit of work, so an exception from MapeaRevision comes
            // after CreaRevision has already run.
            return RevisionesOfertaVentaCrea.MapeaRevision(revision);
        }


        /// <summary>
        /// Same conversion as RevisionesOfertaVentaCopia.MapeaRevision; the two must change
        /// together if both use cases are to return Revision filled the same way.
        /// </summary>
        private static Revision MapeaRevision(IRepositorioDeOfertasVenta.Revision p_revision)
        {
            String ggofetip_cod = p_revision.Ggofetip_cod;
            String ggofetip_des = p_revision.Ggofetip_des;
            Int32 n_ofe = p_revision.N_ofe;
            Int32 n_revision = p_revision.N_revision;
            Int32 ggclipr_cod = p_revision.Ggclipr_cod;
            String ggclipr_nom = p_revision.Ggclipr_nom;
            Int32? gvagente_cod = p_revision.Gvagente_cod;
            String gvagente_nom = p_revision.Gvagente_nom;
            DateTime f_ofe = p_revision.F_ofe;
            String ggestado_cod = p_revision.Ggestado_cod;
            String ggestado_des = p_revision.Ggestado_des;
            String rsocial_cod = p_revision.Rsocial_cod;
            String rsocial_nom = p_revision.Rsocial_nom;
            String monedas_cod = p_revision.Monedas_cod;
            String monedas_des = p_revision.Monedas_des;
            Decimal importe_lineas = p_revision.Importe_lineas;
            Decimal importe_dto = p_revision.Importe_dto;
            Decimal importe_total = p_revision.Importe_total;
            String hist_sn = p_revision.Hist_sn;
            String su_ref_ofe = p_revision.Su_ref_ofe;
            String clasifCli1 = p_revision.ClasifCli1;
            String clasifCli2 = p_revision.ClasifCli2;
            String clasifCli3 = p_revision.ClasifCli3;
            String comentario = p_revision.Comentario;
            Decimal importe_rec = p_revision.Importe_rec;
            Decimal importe_impu = p_revision.Importe_impu;
            String monedas_iso = p_revision.Monedas_iso;
            Revision.OfertaPortPag portpag;
            // "CARGADOS" gives Cargados. A value such as "Cargados", an empty string or null has
            // no case and throws NotSupportedException.
            switch (p_revision.Portpag)
            {

                case "DEBIDOS": portpag = Revision.OfertaPortPag.Debidos; break;
                case "PAGADOS": portpag = Revision.OfertaPortPag.Pagados; break;
                case "CARGADOS": portpag = Revision.OfertaPortPag.Cargados; break;
                case "SIN-DETERMINAR": portpag = Revision.OfertaPortPag.SinDefinir; break;
                default: throw new NotSupportedException();
            };

            // Positional arguments must keep the Revision constructor's order; a mix-up between
            // same-typed values such as importe_dto and importe_total would still compile.
            return new Revision(ggofetip_cod, ggofetip_des, n_ofe, n_revision, ggclipr_cod, ggclipr_nom, gvagente_cod, gvagente_nom, f_ofe, ggestado_cod,
                               ggestado_des, rsocial_cod, rsocial_nom, monedas_cod, monedas_des, importe_lineas, importe_dto, importe_total,
                               hist_sn, su_ref_ofe, clasifCli1, clasifCli2, clasifCli3, comentario, importe_rec, importe_impu, monedas_iso, portpag);
        }

        #endregion
    }
}
