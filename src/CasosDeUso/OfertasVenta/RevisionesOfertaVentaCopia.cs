/*
 * Copies an existing sales offer revision into a new one and returns the result as the use-case
 * Revision. Ejecuta hands a lambda to the unit of work. Inside it the repository checks the given
 * revision with Permite.Copia. Only an OfertaValida answer leads to CopiaOferta; the other answers
 * become exceptions. The repository Revision that comes back is converted by MapeaRevision after
 * the unit of work has returned.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IRevisionesOfertaVentaCopia;
using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.OfertasVenta
{
	/// <summary>
	/// Declared against IRevisionesOfertaVentaCopia with a scoped lifetime; the class holds no
	/// state beyond the two injected collaborators.
	/// </summary>
	[CasoDeUso(typeof(IRevisionesOfertaVentaCopia), ServiceLifetime.Scoped)]
    [SuppressMessage("Style", "IDE0060:Quitar el parámetro no utilizado")]
	public class RevisionesOfertaVentaCopia
		: IRevisionesOfertaVentaCopia
    {
		#region . Variables .

		/// <summary>
		/// Receives the verify-and-copy lambda; Ejecuta takes its repository Revision result from
		/// it.
		/// </summary>
		private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeOfertasVenta repositorio;

        #endregion

        #region . Constructores .

        public RevisionesOfertaVentaCopia(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeOfertasVenta p_repositorio)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = p_repositorio;
        }

        #endregion

        #region . Metodos .

        /// <summary>
        /// The first five arguments go to both the check and the copy. p_ggclipr_cod, p_f_ofe and
        /// p_recalcula are only forwarded to CopiaOferta.
        /// </summary>
        public Revision Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, Int32 p_n_ofe, Int32 p_n_revision
           , Int32 p_ggclipr_cod, DateTime p_f_ofe, RecalculaPreciosYDescuentos p_recalcula)
        {
            IRepositorioDeOfertasVenta.Revision revision = this.unidadDeTrabajo.Ejecuta(() =>
            {
                // The check comes first so that CopiaOferta is reached only when the repository
                // answers OfertaValida for this revision under Permite.Copia.
                IRepositorioDeOfertasVenta.VerificacionOferta verificacion = this.repositorio.VerificaUltimaRevision
                    (
                        p_empgrupo_cod,
                        p_emp_cod,
                        p_ggofetip_cod,
                        p_n_ofe,
                        p_n_revision,
                        IRepositorioDeOfertasVenta.Permite.Copia
                    );
                // Any VerificacionOferta value outside the three handled cases falls to default
                // and throws NotSupportedException, so a new value needs its own case here.
                // Example: OfertaNoPermitida for revision 3 throws NoPermitidoException with the
                // NoPermite text formatted with 3.
                switch (verificacion)
                {
                    case IRepositorioDeOfertasVenta.VerificacionOferta.OfertaNoExiste: throw new NoExisteException(String.Format(Recursos.CasosDeUso.OfertasVenta.RevisionesOfertaVentaCopia.NoExiste, p_n_revision));
                    case IRepositorioDeOfertasVenta.VerificacionOferta.OfertaValida: return this.repositorio.CopiaOferta(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_ggclipr_cod, p_f_ofe, p_recalcula);
                    case IRepositorioDeOfertasVenta.VerificacionOferta.OfertaNoPermitida: throw new NoPermitidoException(String.Format(Recursos.CasosDeUso.OfertasVenta.RevisionesOfertaVentaCopia.NoPermite, p_n_revision));
                    default: throw new NotSupportedException();
                }
            });
            // Mapping happens outside the unit of work, so an exception from MapeaRevision comes
            // after CopiaOferta has already run.
            return RevisionesOfertaVentaCopia.MapeaRevision(revision);
        }

        /// <summary>
        /// Copies each field of the repository Revision one to one into the use-case Revision. Only
        /// Portpag changes form, from text to OfertaPortPag.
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
            // Matching is exact and case-sensitive. "PAGADOS" becomes Pagados and "SIN-DETERMINAR"
            // becomes SinDefinir, while "pagados", null or any other text throws
            // NotSupportedException.
            switch (p_revision.Portpag)
            {
                case "DEBIDOS": portpag = Revision.OfertaPortPag.Debidos; break;
                case "PAGADOS": portpag = Revision.OfertaPortPag.Pagados; break;
                case "CARGADOS": portpag = Revision.OfertaPortPag.Cargados; break;
                case "SIN-DETERMINAR": portpag = Revision.OfertaPortPag.SinDefinir; break;
                default: throw new NotSupportedException();
            };


            // Arguments are positional, so their order must follow the Revision constructor
            // exactly; swapping two strings such as ggestado_cod and ggestado_des would still
            // compile.
            return new Revision(ggofetip_cod, ggofetip_des, n_ofe, n_revision, ggclipr_cod, ggclipr_nom, gvagente_cod, gvagente_nom, f_ofe, ggestado_cod,
                               ggestado_des, rsocial_cod, rsocial_nom, monedas_cod, monedas_des, importe_lineas, importe_dto, importe_total,
                               hist_sn, su_ref_ofe, clasifCli1, clasifCli2, clasifCli3, comentario, importe_rec, importe_impu, monedas_iso, portpag);
        }

        #endregion
    }
}
