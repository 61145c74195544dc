/*
 * Returns one line of a purchase delivery note after checking that it exists and that the caller
 * may consult it. Inside the unit of work, the repository's VerificaLinea result selects the path:
 * only Correcto loads the line, while NoExiste, NoPermitido and any other value throw. The loaded
 * entity is then copied field by field into the use case's Linea, and the S/N history flag is
 * translated into the Historica enum on the way.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.AlbaranesCompra
{
    [CasoDeUso(typeof(Abstracciones.B2B.CasosDeUso.AlbaranesCompra.ILineasAlbaranCompraDameFicha), ServiceLifetime.Scoped)]
    public class LineasAlbaranCompraDameFicha : Abstracciones.B2B.CasosDeUso.AlbaranesCompra.ILineasAlbaranCompraDameFicha
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly Abstracciones.B2B.Repositorios.IRepositorioDeAlbaranesCompra repositorio;



        // CONSTRUCTOR ***********************************

        public LineasAlbaranCompraDameFicha(IUnidadDeTrabajo p_unidadDeTrabajo, Abstracciones.B2B.Repositorios.IRepositorioDeAlbaranesCompra repositorio)
        {
            unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }



        // METODOS ***************************************

        /// <summary>
        /// Implementación del caso de uso @ILineasAlbaranCompraDameFicha.
        /// </summary>
        public Abstracciones.B2B.CasosDeUso.AlbaranesCompra.ILineasAlbaranCompraDameFicha.Linea Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, int p_n_lin)
        {
            var entidad = unidadDeTrabajo.Ejecuta(() =>
            {
                // Recupera el usuario actual y comprueba los permisos
                var verificacion = this.repositorio.VerificaLinea(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, p_n_lin, Abstracciones.B2B.Repositorios.IRepositorioDeAlbaranesCompra.Permite.Consulta);

                // The check and the load run in the same delegate, so the line is read only after
                // a Correcto verdict and within one unit of work call.
                switch (verificacion)
                {
                    case Abstracciones.B2B.Repositorios.IRepositorioDeAlbaranesCompra.VerificacionAlbaran.NoExiste:
                        throw new NoExisteException(string.Format(Recursos.CasosDeUso.AlbaranesCompra.LineasAlbaranCompraDameFicha.NoPermitido, p_n_lin, p_n_albaran));

                    case Abstracciones.B2B.Repositorios.IRepositorioDeAlbaranesCompra.VerificacionAlbaran.Correcto:
                        return this.repositorio.DameFichaLinea(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, p_n_lin);

                    case Abstracciones.B2B.Repositorios.IRepositorioDeAlbaranesCompra.VerificacionAlbaran.NoPermitido: // si el usuario no tiene el rol adecuado
                        throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.AlbaranesCompra.LineasAlbaranCompraDameFicha.NoPermitido, p_n_lin, p_n_albaran));

                    default:
                        // Any other verdict value ends here with NotSupportedException, so the
                        // mapping below never receives a null entity from this switch.
                        throw new System.NotSupportedException();
                }
            });

            // The mapping runs after the unit of work call has returned, so any exception it
            // throws is raised outside the delegate.
            var r_n_lin = entidad.N_lin;
            var r_gaart_cod = entidad.Gaart_cod;
            var r_gaart_des = entidad.Gaart_des;
            var r_descrip = entidad.Descrip;
            var r_gaalmnom_cod = entidad.Gaalmnom_cod;
            var r_gaalmnom_des = entidad.Gaalmnom_des;
            var r_c_uni1 = entidad.C_uni1;
            var r_gaunitip_uni1 = entidad.Gaunitip_uni1;
            var r_gaunitip_uni1_des = entidad.Gaunitip_uni1_des;
            var r_pr_precio = entidad.Pr_precio;
            var r_pj_dtomed = entidad.Pj_dtomed;
            var r_importe = entidad.Importe;
            // Only the exact strings "S" and "N" are accepted. The comparison is ordinal and
            // case-sensitive, so "s", " S" or null all throw NotSupportedException.
            var r_hist_sn = (entidad.Hist_sn == "S" ? Abstracciones.B2B.CasosDeUso.AlbaranesCompra.ILineasAlbaranCompraDameFicha.Linea.Historica.Si : (entidad.Hist_sn == "N" ? Abstracciones.B2B.CasosDeUso.AlbaranesCompra.ILineasAlbaranCompraDameFicha.Linea.Historica.No : throw new NotSupportedException()));
            var r_monedas_cod = entidad.Monedas_cod;
            var r_monedas_des = entidad.Monedas_des;
            var r_monedas_iso = entidad.Monedas_iso;

            return new Abstracciones.B2B.CasosDeUso.AlbaranesCompra.ILineasAlbaranCompraDameFicha.Linea(r_n_lin, r_gaart_cod, r_gaart_des, r_descrip, r_gaalmnom_cod, r_gaalmnom_des, r_c_uni1, r_gaunitip_uni1, r_gaunitip_uni1_des, r_pr_precio, r_pj_dtomed, r_importe, r_hist_sn, r_monedas_cod, r_monedas_des, r_monedas_iso);
        }
    }
}
