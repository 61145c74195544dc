/*
 * Returns one address of a supplier, chosen by address type. Inside the unit of work it checks the
 * supplier with VerificaProveedor and, on Ok, reads the address with DameFichaDireccion. NoExiste,
 * NoPermitido and unknown outcomes become NoExisteException, NoPermitidoException and
 * NotSupportedException. After the unit of work returns, the repository's text type code is
 * translated into a TipoDir value and the row is copied into the API Direccion.
 */
namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Proveedores
{
    using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Proveedores;
    using Dalrazo.Api.Abstracciones.B2B.Repositorios;
    using Dalrazo.Bd.Servicios;
    using Dalrazo.CasosDeUso.Atributos;
    using Dalrazo.CasosDeUso.Excepciones;
    using Dalrazo.Utilidades;
    using System;
    using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Proveedores.IDireccionesProveedorDameFicha;
    using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Proveedores.IDireccionesProveedorDameFicha.Direccion;
    using static Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeProveedores;
    using Direccion = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Proveedores.IDireccionesProveedorDameFicha.Direccion;
    using Recursos = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Proveedores.DireccionesProveedorDameFicha;

    [CasoDeUso(typeof(IDireccionesProveedorDameFicha))]
    public class DireccionesProveedorDameFicha : IDireccionesProveedorDameFicha
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeProveedores repositorio;

        public DireccionesProveedorDameFicha(
                IUnidadDeTrabajo p_unidadDeTrabajo,
                IRepositorioDeProveedores repositorio)
        {
            unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }

        public Direccion Ejecuta(string p_empgrupo_cod, int p_ggclipr_cod, Tipo p_tipo)
        {
            // Declared outside the lambda so the repository row can be used after
            // unidadDeTrabajo.Ejecuta returns; the type translation and construction below run
            // outside the unit of work.
            IRepositorioDeProveedores.Direccion d;

            d = unidadDeTrabajo.Ejecuta(() =>
            {
                string id_emp_cod = null;

                VerificacionProveedor v = repositorio.VerificaProveedor(p_empgrupo_cod, id_emp_cod, p_ggclipr_cod);
                switch (v)
                {
                    case VerificacionProveedor.NoExiste:
                        throw new NoExisteException(string.Format(Recursos.NoExiste, p_ggclipr_cod));
                    case VerificacionProveedor.Ok:
                        // p_tipo is converted with ValorEnum before being passed, so the
                        // repository receives that converted value rather than the enum itself.
                        return repositorio.DameFichaDireccion(p_empgrupo_cod, p_ggclipr_cod, p_tipo.ValorEnum());
                    case VerificacionProveedor.NoPermitido:
                        throw new NoPermitidoException(string.Format(Recursos.NoPermitido, p_ggclipr_cod));

                    default:
                        throw new NotSupportedException();
                }
            });

            TipoDir tipoDir;

            // Translates the stored three-letter code; for example, a row with Tipo "SOC" yields
            // TipoDir.Social. Any code other than ENV, SOC or FAC throws NotSupportedException, so
            // a new address type in the data needs a case here.
            switch (d.Tipo)
            {
                case "ENV":
                    tipoDir = TipoDir.Envios;
                    break;
                case "SOC":
                    tipoDir = TipoDir.Social;
                    break;
                case "FAC":
                    tipoDir = TipoDir.Fiscal;
                    break;
                default:
                    throw new NotSupportedException();
            }

            // The Email value goes through an explicit conversion to Dalrazo.Modelos.Email, while
            // every other field is copied straight into its constructor position.
            return new Direccion(
                            tipoDir,
                            d.Rsocdir_cod,
                            d.Rsocdir_nom,
                            d.Dir,
                            d.Cod_postal,
                            d.Poblac_cod,
                            d.Poblac_nom,
                            d.Provi_cod,
                            d.Provi_nom,
                            d.Paises_cod,
                            d.Paises_nom,
                            d.Telefono,
                            (Dalrazo.Modelos.Email)d.Email,
                            d.Telefax);
        }
    }
}
