/*
 * Lists the addresses of one albarán after checking that it exists and may be viewed. Inside one
 * unidadDeTrabajo.Ejecuta call, VerificaAlbaran with Permite.Ver decides the path. Correcto runs
 * DameListaDireccion with the caller's filters, order and paging; No_existe and No_Permitido throw
 * with resource messages; any other value throws NotSupportedException. After Ejecuta returns,
 * each repository Direccion is copied into the interface's Direccion record, and its email text is
 * wrapped in Dalrazo.Modelos.Email.
 */
using Dalrazo.Bd.Servicios;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;
using Modelo = Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeAlbaranesVenta.Direccion;
using Microsoft.Extensions.DependencyInjection;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.AlbaranesVenta {

    /// <summary>
    /// Declares this class as the implementation of IDireccionesAlbaranVentaDameLista with
    /// ServiceLifetime.Scoped.
    /// </summary>
    [CasoDeUso(typeof(IDireccionesAlbaranVentaDameLista), ServiceLifetime.Scoped)]
    public class DireccionesAlbaranVentaDameLista : IDireccionesAlbaranVentaDameLista {

        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeAlbaranesVenta repositorio;

        public DireccionesAlbaranVentaDameLista(
            IUnidadDeTrabajo p_unidadDeTrabajo,
            IRepositorioDeAlbaranesVenta p_repositorio
        ) {
            unidadDeTrabajo = p_unidadDeTrabajo;
            repositorio = p_repositorio;
        }

        public IDireccionesAlbaranVentaDameLista.Direccion[] Ejecuta(
            string p_empgrupo_cod,
            string p_emp_cod,
            string p_ggalbtip_cod,
            int p_n_albaran,
            Condicion p_filtros,
            Ordenacion p_orden,
            int? p_pagina,
            int? p_elementos
        ) {
            // The list query runs only after verification returns Correcto within the same Ejecuta
            // call. Paging values pass to the repository untouched, even when null.
            return unidadDeTrabajo
                .Ejecuta(() => {
                    switch (repositorio.VerificaAlbaran(
                        p_empgrupo_cod,
                        p_emp_cod,
                        p_ggalbtip_cod,
                        p_n_albaran,
                        IRepositorioDeAlbaranesVenta.Permite.Ver
                    )) {
                        // Each exception message is formatted with p_n_albaran as its single
                        // argument, so the resource text expects one placeholder.
                        case IRepositorioDeAlbaranesVenta.VerificacionAlbaran.No_existe: throw new NoExisteException(string.Format(Recursos.CasosDeUso.AlbaranesVenta.DireccionesAlbaranVentaDameLista.NoExiste,p_n_albaran));
                        // ToArray enumerates the rows while still inside Ejecuta; the mapping
                        // Select below runs only after Ejecuta has returned.
                        case IRepositorioDeAlbaranesVenta.VerificacionAlbaran.Correcto: return repositorio
                            .DameListaDireccion(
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
                        case IRepositorioDeAlbaranesVenta.VerificacionAlbaran.No_Permitido: throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.AlbaranesVenta.DireccionesAlbaranVentaDameLista.NoPermitido,p_n_albaran));
                        // Any verification result other than the three handled values stops with
                        // NotSupportedException instead of returning rows.
                        default: throw new NotSupportedException();
                    }
                })
                .Select((p) => new IDireccionesAlbaranVentaDameLista.Direccion(
                    p.Tipo,
                    p.Rsocdir_cod,
                    p.Rsocdir_nom,
                    p.Dir,
                    p.Cod_postal,
                    p.Poblac_cod,
                    p.Poblac_nom,
                    p.Provi_cod,
                    p.Provi_nom,
                    p.Paises_cod,
                    p.Paises_nom,
                    p.Telefono,
                    new Dalrazo.Modelos.Email(p.Email),
                    p.Telefax
                ))
                .ToArray();
        }

    }
}
