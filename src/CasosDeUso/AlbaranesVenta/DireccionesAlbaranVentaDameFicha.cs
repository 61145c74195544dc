/*
 * Returns one address of an albarán, chosen by tipo, after verifying that the albarán exists and
 * may be viewed. The check and the single-row read happen inside one unidadDeTrabajo.Ejecuta call,
 * and the read runs only when verification gives Correcto. A null result from the repository
 * becomes NoExisteException. Otherwise the repository model is copied field by field into the
 * interface's Direccion record, with the email text wrapped in Dalrazo.Modelos.Email.
 */
using Dalrazo.Bd.Servicios;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Utilidades;
using Ficha = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesVenta.IDireccionesAlbaranVentaDameFicha.Direccion;
using Modelo = Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeAlbaranesVenta.Direccion;
using Microsoft.Extensions.DependencyInjection;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.AlbaranesVenta {

    [CasoDeUso(typeof(IDireccionesAlbaranVentaDameFicha), ServiceLifetime.Scoped)]
    public class DireccionesAlbaranVentaDameFicha : IDireccionesAlbaranVentaDameFicha {

        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeAlbaranesVenta repositorio;

        public DireccionesAlbaranVentaDameFicha(
            IUnidadDeTrabajo p_unidadDeTrabajo,
            IRepositorioDeAlbaranesVenta p_repositorio
        ) {
            unidadDeTrabajo = p_unidadDeTrabajo;
            repositorio = p_repositorio;
        }

        public Ficha Ejecuta(
            string p_empgrupo_cod,
            string p_emp_cod,
            string p_ggalbtip_cod,
            int p_n_albaran,
            IDireccionesAlbaranVentaDameFicha.Tipo p_tipo
        ) {
            // The lambda either throws or returns the repository model, and Ejecuta hands that
            // model back as direccion for the checks and mapping below.
            Modelo direccion =  unidadDeTrabajo.Ejecuta(() => {
                switch (repositorio.VerificaAlbaran(
                    p_empgrupo_cod,
                    p_emp_cod,
                    p_ggalbtip_cod,
                    p_n_albaran,
                    IRepositorioDeAlbaranesVenta.Permite.Ver
                )) {
                    // NoExisteException carries the resource message formatted with the albarán
                    // number, and the address read is skipped.
                    case IRepositorioDeAlbaranesVenta.VerificacionAlbaran.No_existe: throw new NoExisteException(string.Format(Recursos.CasosDeUso.AlbaranesVenta.DireccionesAlbaranVentaDameFicha.NoExiste,p_n_albaran));
                    // The repository receives the result of p_tipo.ValorEnum(), not p_tipo itself.
                    case IRepositorioDeAlbaranesVenta.VerificacionAlbaran.Correcto: return repositorio
                            .DameFichaDireccion(
                                p_empgrupo_cod,
                                p_emp_cod,
                                p_ggalbtip_cod,
                                p_n_albaran,
                                p_tipo.ValorEnum()
                            );
                    // NoPermitidoException covers an albarán that exists but may not be viewed.
                    // Its message is formatted with the albarán number, and no address is read.
                    case IRepositorioDeAlbaranesVenta.VerificacionAlbaran.No_Permitido: throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.AlbaranesVenta.DireccionesAlbaranVentaDameFicha.NoPermitido,p_n_albaran));
                    default: throw new NotSupportedException();
                }
            });
            
            // A null from DameFichaDireccion means the albarán was verified but no address came
            // back for this tipo. That case still raises NoExisteException, but without the
            // formatted message used for a missing albarán.
            if(direccion == null) {
                throw new NoExisteException();
            }

            // Tipo is taken from the returned model, not from p_tipo. Arguments are positional, so
            // their order must match the Ficha constructor.
            return new Ficha(
                direccion.Tipo,
                direccion.Rsocdir_cod,
                direccion.Rsocdir_nom,
                direccion.Dir,
                direccion.Cod_postal,
                direccion.Poblac_cod,
                direccion.Poblac_nom,
                direccion.Provi_cod,
                direccion.Provi_nom,
                direccion.Paises_cod,
                direccion.Paises_nom,
                direccion.Telefono,
                new Dalrazo.Modelos.Email(direccion.Email),
                direccion.Telefax
            );
        }

    }
}
