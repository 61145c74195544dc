/*
 * Returns the surcharges of one sales delivery note, through the sales repository and its Ver
 * permission. VerificaAlbaran decides the path. Correcto reads the surcharges with the given
 * filter, order and paging. No_existe and No_Permitido throw, with the note number in the message,
 * and any other value throws NotSupportedException. The array from the unit of work is projected
 * into the interface's Recargo records in a single chained expression.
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
    /// Use case returning the surcharges of one sales delivery note, registered as a scoped service
    /// for its interface so it shares the request's unit of work and repository.
    /// </summary>
    [CasoDeUso(typeof(IRecargosAlbaranVentaDameLista), ServiceLifetime.Scoped)]
    public class RecargosAlbaranVentaDameLista : IRecargosAlbaranVentaDameLista {

        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeAlbaranesVenta repositorio;

        public RecargosAlbaranVentaDameLista(
            IUnidadDeTrabajo p_unidadDeTrabajo,
            IRepositorioDeAlbaranesVenta p_repositorio
        ) {
            unidadDeTrabajo = p_unidadDeTrabajo;
            repositorio = p_repositorio;
        }

        public IRecargosAlbaranVentaDameLista.Recargo[] Ejecuta(
            string p_empgrupo_cod,
            string p_emp_cod,
            string p_ggalbtip_cod,
            int p_n_albaran,
            Condicion p_filtros,
            Ordenacion p_orden,
            int? p_pagina,
            int? p_elementos
        ) {
            // The check and the read run inside one unit-of-work call, so the note cannot change
            // state between verifying it and reading its surcharges.
            return unidadDeTrabajo
                .Ejecuta(() => {
                    // The switch works on the verification result directly, without a local, so
                    // each branch must either return the array or throw; no path falls out of the
                    // lambda.
                    switch (repositorio.VerificaAlbaran(
                        p_empgrupo_cod,
                        p_emp_cod,
                        p_ggalbtip_cod,
                        p_n_albaran,
                        IRepositorioDeAlbaranesVenta.Permite.Ver
                    )) {
                        case IRepositorioDeAlbaranesVenta.VerificacionAlbaran.No_existe: throw new NoExisteException(string.Format(Recursos.CasosDeUso.AlbaranesVenta.RecargosAlbaranVentaDameLista.NoExiste,p_n_albaran));
                        // ToArray materialises the rows before the unit-of-work call ends, so the
                        // Select below works on data already read.
                        case IRepositorioDeAlbaranesVenta.VerificacionAlbaran.Correcto: return repositorio
                            .DameListaRecargos(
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
                        case IRepositorioDeAlbaranesVenta.VerificacionAlbaran.No_Permitido: throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.AlbaranesVenta.RecargosAlbaranVentaDameLista.NoPermitido,p_n_albaran));
                        // Any other verification value stops the request with
                        // NotSupportedException instead of reading the surcharges.
                        default: throw new NotSupportedException();
                    }
                })
                .Select((p) => new IRecargosAlbaranVentaDameLista.Recargo(
                    p.Ggdtotip_cod,
                    p.Ggdtotip_des,
                    p.Base,
                    p.Pj_dto,
                    p.Importe,
                    p.Monedas_cod,
                    p.Monedas_des,
                    p.Monedas_iso
                ))
                .ToArray();
        }

    }
}
