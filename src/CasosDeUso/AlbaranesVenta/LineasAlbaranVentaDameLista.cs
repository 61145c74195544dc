/*
 * Lists the lines of one albarán after checking that it exists and may be viewed. A single lambda
 * runs inside unidadDeTrabajo.Ejecuta. There, VerificaAlbaran with Permite.Ver either throws
 * (No_existe, No_Permitido, or an unknown value) or, on Correcto, lets DameListaLineas run with
 * the caller's filter, order and paging. The rows are turned into an array within that call.
 * Afterwards each is mapped into the interface's Linea record.
 */
using Dalrazo.Bd.Servicios;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;
using Microsoft.Extensions.DependencyInjection;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.AlbaranesVenta {

    /// <summary>
    /// Declares this class as the implementation of ILineasAlbaranVentaDameLista with
    /// ServiceLifetime.Scoped.
    /// </summary>
    [CasoDeUso(typeof(ILineasAlbaranVentaDameLista), ServiceLifetime.Scoped)]
    public class LineasAlbaranVentaDameLista : ILineasAlbaranVentaDameLista {

        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeAlbaranesVenta repositorio;

        public LineasAlbaranVentaDameLista(
            IUnidadDeTrabajo p_unidadDeTrabajo,
            IRepositorioDeAlbaranesVenta p_repositorio
        ) {
            unidadDeTrabajo = p_unidadDeTrabajo;
            repositorio = p_repositorio;
        }

        public ILineasAlbaranVentaDameLista.Linea[] Ejecuta(
            string p_empgrupo_cod,
            string p_emp_cod,
            string p_ggalbtip_cod,
            int p_n_albaran,
            Condicion p_filtros,
            Ordenacion p_orden,
            int? p_pagina,
            int? p_elementos
        ) {
            // Verification comes before the query in the same Ejecuta call, so lines are never
            // read for an albarán that failed the check. Paging arguments are forwarded as given,
            // nulls included.
            return unidadDeTrabajo
                .Ejecuta(() => {
                    switch (repositorio.VerificaAlbaran(
                        p_empgrupo_cod,
                        p_emp_cod,
                        p_ggalbtip_cod,
                        p_n_albaran,
                        IRepositorioDeAlbaranesVenta.Permite.Ver
                    )) {
                        // Unlike the single-line use case, these messages take only the albarán
                        // number, because verification here does not involve a line.
                        case IRepositorioDeAlbaranesVenta.VerificacionAlbaran.No_existe: throw new NoExisteException(string.Format(Recursos.CasosDeUso.AlbaranesVenta.LineasAlbaranVentaDameLista.NoExiste, p_n_albaran));
                        // ToArray forces enumeration inside Ejecuta, before the Select mapping
                        // that runs after Ejecuta returns.
                        case IRepositorioDeAlbaranesVenta.VerificacionAlbaran.Correcto: return repositorio
                            .DameListaLineas(
                                p_empgrupo_cod,
                                p_emp_cod,
                                p_ggalbtip_cod,
                                p_n_albaran,
                                p_filtros,
                                p_orden,
                                p_pagina,
                                p_elementos
                            )
                            .ToArray();
                        case IRepositorioDeAlbaranesVenta.VerificacionAlbaran.No_Permitido: throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.AlbaranesVenta.LineasAlbaranVentaDameLista.NoPermitido, p_n_albaran));
                        // Any unexpected verification value stops with NotSupportedException
                        // rather than returning lines.
                        default: throw new NotSupportedException();
                    }
                })
                .Select((p) => new ILineasAlbaranVentaDameLista.Linea(
                    p.N_lin,
                    p.Gaart_cod,
                    p.Gaart_des,
                    p.Descrip,
                    p.Gaalmnom_cod,
                    p.Gaalmnom_des,
                    p.C_uni1,
                    p.Gaunitip_uni1,
                    p.Gaunitip_uni1_des,
                    p.Pr_precio,
                    p.Pj_dtomed,
                    p.Importe,
                    p.Hist_sn,
                    p.Monedas_cod,
                    p.Monedas_des,
                    p.Monedas_iso
                ))
                .ToArray();
        }

    }
}
