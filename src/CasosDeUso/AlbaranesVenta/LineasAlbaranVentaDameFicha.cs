/*
 * Returns one line of an albarán, identified by the albarán key plus a line number. Verification
 * uses VerificaLinea, which also takes the line number, so a missing line, or one that may not be
 * viewed, is reported before DameFichaLinea runs. The check and the read share one
 * unidadDeTrabajo.Ejecuta call. The returned line is then copied field by field into the
 * interface's Linea record outside that call.
 */
using Dalrazo.Bd.Servicios;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Utilidades;
using Ficha = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesVenta.ILineasAlbaranVentaDameFicha.Linea;
using Microsoft.Extensions.DependencyInjection;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.AlbaranesVenta {

    [CasoDeUso(typeof(ILineasAlbaranVentaDameFicha), ServiceLifetime.Scoped)]
    public class LineasAlbaranVentaDameFicha : ILineasAlbaranVentaDameFicha {

        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeAlbaranesVenta repositorio;

        /// <summary>
        /// The parameter has the same name as the field, so the assignment below must use
        /// this.repositorio. Without it, the parameter would be assigned to itself and the field
        /// would stay null.
        /// </summary>
        public LineasAlbaranVentaDameFicha(
            IUnidadDeTrabajo p_unidadDeTrabajo,
            IRepositorioDeAlbaranesVenta repositorio
        ) {
            unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }

        public Ficha Ejecuta(
            string p_empgrupo_cod,
            string p_emp_cod,
            string p_ggalbtip_cod,
            int p_n_albaran,
            int p_n_lin
        ) {
            IRepositorioDeAlbaranesVenta.Linea linea = unidadDeTrabajo.Ejecuta(() => {
                // VerificaLinea answers with VerificacionAlbaran values, so the same three cases
                // as the albarán-level use cases are handled here.
                switch (repositorio.VerificaLinea(
                    p_empgrupo_cod,
                    p_emp_cod,
                    p_ggalbtip_cod,
                    p_n_albaran,
                    p_n_lin,
                    IRepositorioDeAlbaranesVenta.Permite.Ver
                )) {
                    // The message takes two arguments: {0} is the line number and {1} the albarán
                    // number, so the resource text must place them in that order. The same holds
                    // for NoPermitido below.
                    case IRepositorioDeAlbaranesVenta.VerificacionAlbaran.No_existe: throw new NoExisteException(string.Format(Recursos.CasosDeUso.AlbaranesVenta.LineasAlbaranVentaDameFicha.NoExiste,p_n_lin,p_n_albaran));
                    case IRepositorioDeAlbaranesVenta.VerificacionAlbaran.Correcto: return repositorio
                            .DameFichaLinea(
                                p_empgrupo_cod,
                                p_emp_cod,
                                p_ggalbtip_cod,
                                p_n_albaran,
                                p_n_lin
                            );
                    case IRepositorioDeAlbaranesVenta.VerificacionAlbaran.No_Permitido: throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.AlbaranesVenta.LineasAlbaranVentaDameFicha.NoPermitido,p_n_lin,p_n_albaran));
                    // Any other verification result fails with NotSupportedException, and
                    // DameFichaLinea is not called.
                    default: throw new NotSupportedException();
                }
            });

            // Fields are copied positionally into Ficha, including Hist_sn and the three currency
            // fields. Their order must match the Linea constructor.
            return new Ficha(
                linea.N_lin,
                linea.Gaart_cod,
                linea.Gaart_des,
                linea.Descrip,
                linea.Gaalmnom_cod,
                linea.Gaalmnom_des,
                linea.C_uni1,
                linea.Gaunitip_uni1,
                linea.Gaunitip_uni1_des,
                linea.Pr_precio,
                linea.Pj_dtomed,
                linea.Importe,
                linea.Hist_sn,
                linea.Monedas_cod,
                linea.Monedas_des,
                linea.Monedas_iso
            );
        }

    }
}
