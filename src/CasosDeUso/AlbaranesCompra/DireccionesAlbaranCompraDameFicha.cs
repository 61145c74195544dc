/*
 * Returns one address of an albarán, selected by the requested address type. The albarán is
 * verified for existence and user access inside the unit-of-work call before the address is read,
 * and an empty read also raises NoExisteException. The repository's text type is then converted
 * back into this use case's enum. The row is copied into its Direccion, with the email wrapped in
 * an Email value.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesCompra;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Modelos;
using Dalrazo.Utilidades;
using System;
using RecursosAlbaranesCompra = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.AlbaranesCompra;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.AlbaranesCompra
{
    [CasoDeUso(typeof(IDireccionesAlbaranCompraDameFicha), ServiceLifetime.Scoped)]
    public class DireccionesAlbaranCompraDameFicha : IDireccionesAlbaranCompraDameFicha
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeAlbaranesCompra repositorio;

        public DireccionesAlbaranCompraDameFicha(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeAlbaranesCompra repositorio)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }

        public IDireccionesAlbaranCompraDameFicha.Direccion Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, IDireccionesAlbaranCompraDameFicha.Tipo p_tipo)
        {
            IRepositorioDeAlbaranesCompra.Direccion direccion = unidadDeTrabajo.Ejecuta(() =>
            {
                IRepositorioDeAlbaranesCompra.VerificacionAlbaran _verificacion = repositorio.VerificaAlbaran(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, IRepositorioDeAlbaranesCompra.Permite.UsuarioPuede);
                switch (_verificacion)
                {
                    // The requested type enum is converted with ValorEnum before it reaches the
                    // repository. The row that comes back carries its type as text, which is
                    // mapped again below.
                    case IRepositorioDeAlbaranesCompra.VerificacionAlbaran.ExisteUsuarioPuede: return repositorio.DameFichaDireccion(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, p_tipo.ValorEnum());
                    case IRepositorioDeAlbaranesCompra.VerificacionAlbaran.NoExiste: throw new NoExisteException(String.Format(RecursosAlbaranesCompra.DireccionesAlbaranCompraDameFicha.NoExiste, p_n_albaran));
                    case IRepositorioDeAlbaranesCompra.VerificacionAlbaran.NoPuede: throw new NoPermitidoException(String.Format(RecursosAlbaranesCompra.DireccionesAlbaranCompraDameFicha.NoPermitido, p_n_albaran));
                    default: throw new NotSupportedException();
                }
            });

            // This line is reached only after the albarán passed verification, so a null here
            // means the read found no address. It throws NoExisteException with no message, unlike
            // the missing-albarán case.
            if (direccion == null) { throw new NoExisteException(); }

            IDireccionesAlbaranCompraDameFicha.Direccion.AlbaranTipoDir _tipo;
            // Only the exact, case-sensitive texts "ENV" and "FAC" are recognised; anything else,
            // including null, throws NotSupportedException.
            switch (direccion.Tipo)
            {
                case "ENV": _tipo = IDireccionesAlbaranCompraDameFicha.Direccion.AlbaranTipoDir.Envio; break;
                case "FAC": _tipo = IDireccionesAlbaranCompraDameFicha.Direccion.AlbaranTipoDir.Facturacion; break;
                default: throw new NotSupportedException();
            }

            // The email text is wrapped in the Email model. Every other field passes through as
            // read, in the order the Direccion constructor expects.
            return new IDireccionesAlbaranCompraDameFicha.Direccion(
                _tipo, direccion.Rsocdir_cod, direccion.Rsocdir_nom, direccion.Dir, direccion.Cod_postal, direccion.Poblac_cod, direccion.Poblac_nom, direccion.Provi_cod, direccion.Provi_nom, direccion.Paises_cod, direccion.Paises_nom, direccion.Telefono, new Email(direccion.Email), direccion.Telefax
            );
        }
    }
}
