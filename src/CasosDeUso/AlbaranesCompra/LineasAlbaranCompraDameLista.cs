/*
 * Returns a page of lines from one purchase delivery note once the note has been verified for
 * consultation. Inside the unit of work, VerificaAlbaran decides the path: Correcto fetches the
 * lines with the caller's filters, ordering and paging and copies them into an array, while
 * NoExiste, NoPermitido and any other verdict throw. Each loaded row is then mapped outside the
 * unit of work into the use case's Linea, and the S/N history flag is converted to the Historica
 * enum.
 */
using System;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.AlbaranesCompra
{
    [CasoDeUso(typeof(Abstracciones.B2B.CasosDeUso.AlbaranesCompra.ILineasAlbaranCompraDameLista), ServiceLifetime.Scoped)]
    public class LineasAlbaranCompraDameLista : Abstracciones.B2B.CasosDeUso.AlbaranesCompra.ILineasAlbaranCompraDameLista
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly Abstracciones.B2B.Repositorios.IRepositorioDeAlbaranesCompra repositorio;



        // CONSTRUCTOR ***********************************

        public LineasAlbaranCompraDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, Abstracciones.B2B.Repositorios.IRepositorioDeAlbaranesCompra p_repositorio)
        {
            unidadDeTrabajo = p_unidadDeTrabajo;
            repositorio = p_repositorio;
        }



        // METODOS ***************************************

        /// <summary>
        /// Implementación del caso de uso @LineasAlbaranCompraDameLista.
        /// </summary>
        public Abstracciones.B2B.CasosDeUso.AlbaranesCompra.ILineasAlbaranCompraDameLista.Linea[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos)
        {
            var entidad = this.unidadDeTrabajo.Ejecuta(() =>
            {
                // Recupera el usuario actual y comprueba los permisos
                var verificacion = this.repositorio.VerificaAlbaran(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, Abstracciones.B2B.Repositorios.IRepositorioDeAlbaranesCompra.Permite.Consulta);

                // Unlike the single-line case, permission is checked against the whole delivery
                // note rather than a particular line, and the messages take only the note number.
                switch (verificacion)
                {
                    case Abstracciones.B2B.Repositorios.IRepositorioDeAlbaranesCompra.VerificacionAlbaran.NoExiste:
                        throw new NoExisteException(string.Format(Recursos.CasosDeUso.AlbaranesCompra.LineasAlbaranCompraDameLista.NoExiste, p_n_albaran));

                    case Abstracciones.B2B.Repositorios.IRepositorioDeAlbaranesCompra.VerificacionAlbaran.Correcto:
                        // ToArray forces the repository read inside the delegate, so the lines are
                        // loaded within the unit of work and the Select below works only on
                        // memory; an empty page gives an empty array.
                        return this.repositorio.DameListaLineas(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, p_filtros, p_orden, p_pagina, p_elementos).ToArray();

                    case Abstracciones.B2B.Repositorios.IRepositorioDeAlbaranesCompra.VerificacionAlbaran.NoPermitido: // si el usuario no tiene el rol adecuado
                        throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.AlbaranesCompra.LineasAlbaranCompraDameLista.NoPermitido, p_n_albaran));

                    default:
                        // Any other verdict ends with NotSupportedException, so entidad below is
                        // only ever the array from the Correcto branch.
                        throw new System.NotSupportedException();
                }
            });

            // Select is lazy, but the trailing ToArray runs it at once. If any row fails the
            // history-flag conversion, the whole call throws and no partial array is returned.
            return entidad.Select(p =>
            {
                var r_n_lin = p.N_lin;
                var r_gaart_cod = p.Gaart_cod;
                var r_gaart_des = p.Gaart_des;
                var r_descrip = p.Descrip;
                var r_gaalmnom_cod = p.Gaalmnom_cod;
                var r_gaalmnom_des = p.Gaalmnom_des;
                var r_c_uni1 = p.C_uni1;
                var r_gaunitip_uni1 = p.Gaunitip_uni1;
                var r_gaunitip_uni1_des = p.Gaunitip_uni1_des;
                var r_pr_precio = p.Pr_precio;
                var r_pj_dtomed = p.Pj_dtomed;
                var r_importe = p.Importe;
                // Only the exact, case-sensitive strings "S" and "N" are accepted; any other
                // value, including null, throws NotSupportedException.
                var r_hist_sn = (p.Hist_sn == "S" ? Abstracciones.B2B.CasosDeUso.AlbaranesCompra.ILineasAlbaranCompraDameLista.Linea.Historica.Si : (p.Hist_sn == "N" ? Abstracciones.B2B.CasosDeUso.AlbaranesCompra.ILineasAlbaranCompraDameLista.Linea.Historica.No : throw new NotSupportedException()));
                var r_monedas_cod = p.Monedas_cod;
                var r_monedas_des = p.Monedas_des;
                var r_monedas_iso = p.Monedas_iso;

                return new Abstracciones.B2B.CasosDeUso.AlbaranesCompra.ILineasAlbaranCompraDameLista.Linea(r_n_lin, r_gaart_cod, r_gaart_des, r_descrip, r_gaalmnom_cod, r_gaalmnom_des, r_c_uni1, r_gaunitip_uni1, r_gaunitip_uni1_des, r_pr_precio, r_pj_dtomed, r_importe, r_hist_sn, r_monedas_cod, r_monedas_des, r_monedas_iso);
            }).ToArray();
        }
    }
}
