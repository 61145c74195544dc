/*
 * Reads one revision of a sales offer and returns it as the use-case Revision, or null when the
 * repository returns no data. The whole read runs inside the lambda given to the unit of work.
 * VerificaRevision with Permite.Consulta decides whether DameFichaOferta is called. The field copy
 * and the Portpag conversion happen in that same lambda, not in a separate helper. Missing or
 * disallowed revisions become exceptions rather than null.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IRevisionesOfertaVentaDameFicha;
using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.OfertasVenta
{
	[CasoDeUso(typeof(IRevisionesOfertaVentaDameFicha), ServiceLifetime.Scoped)]
	public class RevisionesOfertaVentaDameFicha
		: IRevisionesOfertaVentaDameFicha
	{
		#region . Variables .

		/// <summary>
		/// Given the lambda through the generic Ejecuta&lt;Revision&gt;, whose result is returned
		/// unchanged.
		/// </summary>
		private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeOfertasVenta repositorio;

        #endregion

        #region . Constructores .

        public RevisionesOfertaVentaDameFicha(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeOfertasVenta p_repositorio)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = p_repositorio;
        }

        #endregion

        #region . Metodos .

        /// <summary>
        /// The revision number is part of the key, so both the check and the read concern that
        /// single revision.
        /// </summary>
        public Revision Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, Int32 p_n_ofe, Int32 p_n_revision)
        {
            return this.unidadDeTrabajo.Ejecuta<Revision>(() =>
            {
                // Checking before reading means DameFichaOferta is called only for an OfertaValida
                // answer.
                IRepositorioDeOfertasVenta.VerificacionOferta verificacion = this.repositorio.VerificaRevision(p_empgrupo_cod, p_emp_cod,
                p_ggofetip_cod, p_n_ofe, p_n_revision, IRepositorioDeOfertasVenta.Permite.Consulta);
                switch (verificacion)
                {
                    // Messages carry revision then offer number: revision 2 of offer 120 yields
                    // the NoExiste text formatted with 2 and 120.
                    case IRepositorioDeOfertasVenta.VerificacionOferta.OfertaNoExiste: throw new NoExisteException(String.Format(Recursos.CasosDeUso.OfertasVenta.RevisionesOfertaVentaDameFicha.NoExiste, p_n_revision, p_n_ofe));
                    case IRepositorioDeOfertasVenta.VerificacionOferta.OfertaValida:
                        IRepositorioDeOfertasVenta.Revision revision = this.repositorio.DameFichaOferta(p_empgrupo_cod,
                        p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision);
                        // A valid check can still be followed by no data. That case returns null
                        // instead of throwing, unlike OfertaNoExiste.
                        if (revision == null)
                        {
                            return null;
                        }

                        String ggofetip_cod = revision.Ggofetip_cod;
                        String ggofetip_des = revision.Ggofetip_des;
                        Int32 n_ofe = revision.N_ofe;
                        Int32 n_revision = revision.N_revision;
                        Int32 ggclipr_cod = revision.Ggclipr_cod;
                        String ggclipr_nom = revision.Ggclipr_nom;
                        Int32? gvagente_cod = revision.Gvagente_cod;
                        String gvagente_nom = revision.Gvagente_nom;
                        DateTime f_ofe = revision.F_ofe;
                        String ggestado_cod = revision.Ggestado_cod;
                        String ggestado_des = revision.Ggestado_des;
                        String rsocial_cod = revision.Rsocial_cod;
                        String rsocial_nom = revision.Rsocial_nom;
                        String monedas_cod = revision.Monedas_cod;
                        String monedas_des = revision.Monedas_des;
                        Decimal importe_lineas = revision.Importe_lineas;
                        Decimal importe_dto = revision.Importe_dto;
                        Decimal importe_total = revision.Importe_total;
                        String hist_sn = revision.Hist_sn;
                        String su_ref_ofe = revision.Su_ref_ofe;
                        String clasifCli1 = revision.ClasifCli1;
                        String clasifCli2 = revision.ClasifCli2;
                        String clasifCli3 = revision.ClasifCli3;
                        String comentario = revision.Comentario;
                        Decimal importe_rec = revision.Importe_rec;
                        Decimal importe_impu = revision.Importe_impu;
                        String monedas_iso = revision.Monedas_iso;
                        Revision.OfertaPortPag portpag;
                        // Conversion runs inside the unit of work here, so an unrecognised value
                        // such as null or "debidos" throws NotSupportedException from within the
                        // lambda.
                        switch (revision.Portpag)
                        {
                            case "DEBIDOS": portpag = Revision.OfertaPortPag.Debidos; break;
                            case "PAGADOS": portpag = Revision.OfertaPortPag.Pagados; break;
                            case "CARGADOS": portpag = Revision.OfertaPortPag.Cargados; break;
                            case "SIN-DETERMINAR": portpag = Revision.OfertaPortPag.SinDefinir; break;
                            default: throw new NotSupportedException();
                        };

                        // Returning here ends this case, so no break is needed before the next
                        // label.
                        return new Revision(ggofetip_cod, ggofetip_des, n_ofe, n_revision, ggclipr_cod, ggclipr_nom, gvagente_cod, gvagente_nom, f_ofe, ggestado_cod,
                                           ggestado_des, rsocial_cod, rsocial_nom, monedas_cod, monedas_des, importe_lineas, importe_dto, importe_total,
                                           hist_sn, su_ref_ofe, clasifCli1, clasifCli2, clasifCli3, comentario, importe_rec, importe_impu, monedas_iso, portpag);
                    case IRepositorioDeOfertasVenta.VerificacionOferta.OfertaNoPermitida: throw new NoPermitidoException(String.Format(Recursos.CasosDeUso.OfertasVenta.RevisionesOfertaVentaDameFicha.NoPermitido, p_n_revision, p_n_ofe));
                    // Reached only by a VerificacionOferta value not listed above.
                    default: throw new NotSupportedException();
                }
            });
        }
        #endregion
    }
}
