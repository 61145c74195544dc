/*
 * Returns a page of a company's albaranes, filtered and ordered as requested. One unit-of-work
 * call checks the company through IVerificaciones and then reads the matching rows from the
 * repository. Each row is then translated into this use case's Albaran, with the carriage-payment
 * and historic text codes turned into enum values.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesCompra;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;
using System;
using System.Linq;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.AlbaranesCompra
{
    [CasoDeUso(typeof(IAlbaranesCompraDameLista), ServiceLifetime.Scoped)]
    public class AlbaranesCompraDameLista : IAlbaranesCompraDameLista
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeAlbaranesCompra repositorio;
        /// <summary>
        /// Supplies the company check. Unlike the single-record use case, this one has no
        /// per-albarán permission check.
        /// </summary>
        private readonly IVerificaciones verificaciones;

        public AlbaranesCompraDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeAlbaranesCompra p_repositorio, IVerificaciones p_verificaciones)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = p_repositorio;
            this.verificaciones = p_verificaciones;
        }

        /// <summary>
        /// The filters, ordering and the nullable page and size go to the repository unchanged, so
        /// the handling of a null page or size depends on that repository.
        /// </summary>
        public IAlbaranesCompraDameLista.Albaran[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
        {
            IRepositorioDeAlbaranesCompra.Albaran[] albaranes = unidadDeTrabajo.Ejecuta(() =>
            {
                // Runs first, so an exception from the company check leaves the lambda before
                // anything is read.
                this.verificaciones.VerificaEmpresa(p_empgrupo_cod, p_emp_cod);
                // ToArray reads the rows inside the unit-of-work call, not later when the result
                // is enumerated.
                return repositorio.DameListaAlbaranes(p_empgrupo_cod, p_emp_cod, p_filtros, p_orden, p_pagina, p_elementos).ToArray();
            });

            // Mapping happens outside the unit-of-work call. A single row with an unknown Portpag
            // or Hist_sn text throws NotSupportedException, and no array is returned even if every
            // other row is valid.
            return albaranes.Select<IRepositorioDeAlbaranesCompra.Albaran, IAlbaranesCompraDameLista.Albaran>(p =>
            {
                string _ggalbtip_cod = p.Ggalbtip_cod;
                string _ggalbtip_des = p.Ggalbtip_des;
                int _n_albaran = p.N_albaran;
                int _ggclipr_cod = p.Ggclipr_cod;
                string _ggclipr_nom = p.Ggclipr_nom;
                int? _gvagente_cod = p.Gvagente_cod;
                string _gvagente_nom = p.Gvagente_nom;
                DateTime _f_albaran = p.F_albaran;
                string _ggestado_cod = p.Ggestado_cod;
                string _ggestado_des = p.Ggestado_des;
                string _rsocial_cod = p.Rsocial_cod;
                string _rsocial_nom = p.Rsocial_nom;
                string _ggmenvio_cod = p.Ggmenvio_cod;
                string _ggmenvio_des = p.Ggmenvio_des;
                IAlbaranesCompraDameLista.Albaran.AlbaranPortPag _portpag;
                // Uses the same four case-sensitive texts as the single-record use case; null or
                // any other spelling reaches default.
                switch (p.Portpag)
                {
                    case "DEBIDOS": _portpag = IAlbaranesCompraDameLista.Albaran.AlbaranPortPag.Debidos; break;
                    case "PAGADOS": _portpag = IAlbaranesCompraDameLista.Albaran.AlbaranPortPag.Pagados; break;
                    case "CARGADOS": _portpag = IAlbaranesCompraDameLista.Albaran.AlbaranPortPag.Cargados; break;
                    case "SIN-DETERMINAR": _portpag = IAlbaranesCompraDameLista.Albaran.AlbaranPortPag.SinDeterminar; break;
                    default: throw new NotSupportedException();
                }
                string _atte = p.Atte;
                string _monedas_cod = p.Monedas_cod;
                string _monedas_des = p.Monedas_des;
                decimal _importe_lineas = p.Importe_lineas;
                decimal _importe_dto = p.Importe_dto;
                decimal _importe_impu = p.Importe_impu;
                decimal _importe_total = p.Importe_total;
                IAlbaranesCompraDameLista.Albaran.AlbaranHistorico _hist_sn;
                // Only "S" and "N" are accepted.
                switch (p.Hist_sn)
                {
                    case "S": _hist_sn = IAlbaranesCompraDameLista.Albaran.AlbaranHistorico.Si; break;
                    case "N": _hist_sn = IAlbaranesCompraDameLista.Albaran.AlbaranHistorico.No; break;
                    default: throw new NotSupportedException();
                }
                // Here atte and the moneda fields come after the envío fields, which differs from
                // the single-record constructor. Keep the arguments matched position by position
                // to this Albaran type.
                return new IAlbaranesCompraDameLista.Albaran(_ggalbtip_cod, _ggalbtip_des, _n_albaran, _ggclipr_cod, _ggclipr_nom, _gvagente_cod, _gvagente_nom, _f_albaran, _ggestado_cod, _ggestado_des, _rsocial_cod, _rsocial_nom, _ggmenvio_cod, _ggmenvio_des, _portpag, _atte, _monedas_cod, _monedas_des, _importe_lineas, _importe_dto, _importe_impu, _importe_total, _hist_sn, p.Su_ref_albaran, p.ClasifPro1, p.ClasifPro2, p.ClasifPro3, p.Comentario, p.Importe_rec, p.Monedas_iso);
            }).ToArray();
        }
    }
}
