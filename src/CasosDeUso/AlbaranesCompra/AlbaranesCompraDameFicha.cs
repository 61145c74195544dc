/*
 * Returns the full record of one albarán, but only after checking that it exists and that the user
 * may see it. Inside a single unit-of-work call the repository first verifies the albarán and
 * reads its record only on a positive result. The other results become NoExisteException or
 * NoPermitidoException, with a resource message that has the albarán number formatted in. Outside
 * that call, the repository row is translated into this use case's Albaran, and the
 * carriage-payment and historic text codes become enum values.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesCompra;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using System;
using RecursosAlbaranesCompra = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.AlbaranesCompra;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.AlbaranesCompra
{
    /// <summary>
    /// Declares the interface this class is served under, with a scoped lifetime: one instance per
    /// dependency-injection scope.
    /// </summary>
    [CasoDeUso(typeof(IAlbaranesCompraDameFicha), ServiceLifetime.Scoped)]
    public class AlbaranesCompraDameFicha : IAlbaranesCompraDameFicha
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeAlbaranesCompra repositorio;

        public AlbaranesCompraDameFicha(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeAlbaranesCompra p_repositorio)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = p_repositorio;
        }

        public IAlbaranesCompraDameFicha.Albaran Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran)
        {
            IRepositorioDeAlbaranesCompra.Albaran albaran = unidadDeTrabajo.Ejecuta(() =>
            {
                // The check and the read receive the same four keys. The read runs only when the
                // result is ExisteUsuarioPuede, so nothing is fetched for an albarán that fails
                // verification.
                IRepositorioDeAlbaranesCompra.VerificacionAlbaran _verificacion = repositorio.VerificaAlbaran(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, IRepositorioDeAlbaranesCompra.Permite.UsuarioPuede);
                switch (_verificacion)
                {
                    case IRepositorioDeAlbaranesCompra.VerificacionAlbaran.ExisteUsuarioPuede: return repositorio.DameFichaAlbaranes(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran);
                    case IRepositorioDeAlbaranesCompra.VerificacionAlbaran.NoExiste: throw new NoExisteException(String.Format(RecursosAlbaranesCompra.AlbaranesCompraDameFicha.NoExiste, p_n_albaran));
                    case IRepositorioDeAlbaranesCompra.VerificacionAlbaran.NoPuede: throw new NoPermitidoException(String.Format(RecursosAlbaranesCompra.AlbaranesCompraDameFicha.NoPermitido, p_n_albaran));
                    // Any other verification value is rejected rather than treated as success, so
                    // a new enum member must be handled here explicitly.
                    default: throw new NotSupportedException();
                }   
            });

            // Everything from here runs after the unit-of-work call has returned, so a
            // NotSupportedException from the mappings below comes after the record was already
            // read.
            string _ggalbtip_cod = albaran.Ggalbtip_cod;
            string _ggalbtip_des = albaran.Ggalbtip_des;
            int _n_albaran = albaran.N_albaran;
            int _ggclipr_cod = albaran.Ggclipr_cod;
            string _ggclipr_nom = albaran.Ggclipr_nom;
            int? _gvagente_cod = albaran.Gvagente_cod;
            string _gvagente_nom = albaran.Gvagente_nom;
            DateTime _f_albaran = albaran.F_albaran;
            string _ggestado_cod = albaran.Ggestado_cod;
            string _ggestado_des = albaran.Ggestado_des;
            string _rsocial_cod = albaran.Rsocial_cod;
            string _rsocial_nom = albaran.Rsocial_nom;
            string _monedas_cod = albaran.Monedas_cod;
            string _monedas_des = albaran.Monedas_des;
            string _ggmenvio_cod = albaran.Ggmenvio_cod;
            string _ggmenvio_des = albaran.Ggmenvio_des;
            IAlbaranesCompraDameFicha.Albaran.AlbaranPortPag _portpag;

            // The string switch is case-sensitive. Only these four exact texts map to a value;
            // "Pagados" or a null Portpag reaches default and throws.
            switch (albaran.Portpag)
            {
                case "DEBIDOS": _portpag = IAlbaranesCompraDameFicha.Albaran.AlbaranPortPag.Debidos; break;
                case "PAGADOS": _portpag = IAlbaranesCompraDameFicha.Albaran.AlbaranPortPag.Pagados; break;
                case "CARGADOS": _portpag = IAlbaranesCompraDameFicha.Albaran.AlbaranPortPag.Cargados; break;
                case "SIN-DETERMINAR": _portpag = IAlbaranesCompraDameFicha.Albaran.AlbaranPortPag.SinDeterminar; break;
                default: throw new NotSupportedException();
            }
            string _atte = albaran.Atte;
            decimal _importe_lineas = albaran.Importe_lineas;
            decimal _importe_dto = albaran.Importe_dto;
            decimal _importe_impu = albaran.Importe_impu;
            decimal _importe_total = albaran.Importe_total;
            IAlbaranesCompraDameFicha.Albaran.AlbaranHistorico _hist_sn;
            // Hist_sn must be exactly "S" or "N". Null, "s" or any other text throws
            // NotSupportedException.
            switch (albaran.Hist_sn)
            {
                case "S": _hist_sn = IAlbaranesCompraDameFicha.Albaran.AlbaranHistorico.Si; break;
                case "N": _hist_sn = IAlbaranesCompraDameFicha.Albaran.AlbaranHistorico.No; break;
                default: throw new NotSupportedException();
            }
            // The fields from Su_ref_albaran onward pass straight through. Arguments are
            // positional, and here the moneda fields come before the envío fields, unlike the list
            // use case.
            return new IAlbaranesCompraDameFicha.Albaran(_ggalbtip_cod, _ggalbtip_des, _n_albaran, _ggclipr_cod, _ggclipr_nom, _gvagente_cod, _gvagente_nom, _f_albaran, _ggestado_cod, _ggestado_des, _rsocial_cod, _rsocial_nom, _monedas_cod, _monedas_des, _ggmenvio_cod, _ggmenvio_des, _portpag, _atte, _importe_lineas, _importe_dto, _importe_impu, _importe_total, _hist_sn, albaran.Su_ref_albaran, albaran.ClasifPro1, albaran.ClasifPro2, albaran.ClasifPro3, albaran.Comentario, albaran.Importe_rec, albaran.Monedas_iso);
        }
    }
}
