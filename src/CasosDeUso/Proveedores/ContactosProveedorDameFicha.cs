/*
 * Returns one contact of a supplier as an API Contacto, with all work done inside the unit of
 * work. It first checks the supplier with VerificaProveedor, then checks the specific contact with
 * VerificaContacto. Only when both report Ok does it read the contact with DameContacto and copy
 * its code, name, phone and email. Each non-Ok outcome becomes an exception: NoExiste becomes
 * NoExisteException, NoPermitido becomes NoPermitidoException, and any other value becomes
 * NotSupportedException.
 */
namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Proveedores
{
    using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Proveedores;
    using Dalrazo.Api.Abstracciones.B2B.Repositorios;
    using Dalrazo.Bd.Servicios;
    using Dalrazo.CasosDeUso.Atributos;
    using Dalrazo.CasosDeUso.Excepciones;
    using System;
    using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Proveedores.IContactosProveedorDameFicha;
    using static Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeProveedores;
    using Contacto = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Proveedores.IContactosProveedorDameFicha.Contacto;
    using Recursos = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Proveedores.ContactosProveedorDameFicha;

    [CasoDeUso(typeof(IContactosProveedorDameFicha))]
    public class ContactosProveedorDameFicha : IContactosProveedorDameFicha
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeProveedores repositorio;

        public ContactosProveedorDameFicha(
                IUnidadDeTrabajo p_unidadDeTrabajo,
                IRepositorioDeProveedores repositorio)
        {
            unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }

        /// <summary>
        /// Runs the checks and the read inside a single call to unidadDeTrabajo.Ejecuta and returns
        /// whatever the lambda returns, which is either a mapped contact or null.
        /// </summary>
        public Contacto Ejecuta(string p_empgrupo_cod, int p_ggclipr_cod, string p_contactip_cod, string p_nombre)
        {
            return unidadDeTrabajo.Ejecuta(() =>
            {
                // Passed to VerificaProveedor as null; the contact check and the read below do not
                // take it.
                string id_emp_cod = null;

                VerificacionProveedor v = repositorio.VerificaProveedor(p_empgrupo_cod, id_emp_cod, p_ggclipr_cod);
                switch (v)
                {
                    case VerificacionProveedor.NoExiste:
                        throw new NoExisteException(string.Format(Recursos.NoExiste, p_ggclipr_cod));
                    case VerificacionProveedor.Ok:
                        // The contact is identified by the four values p_empgrupo_cod,
                        // p_ggclipr_cod, p_contactip_cod and p_nombre, and the same four are given
                        // to DameContacto below.
                        VerificacionProveedor verificacionContacto = repositorio.VerificaContacto(p_empgrupo_cod, p_ggclipr_cod, p_contactip_cod, p_nombre);
                        switch (verificacionContacto)
                        {
                            case VerificacionProveedor.Ok:
                                break;

                            case VerificacionProveedor.NoExiste:
                                throw new NoExisteException(string.Format(Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Clientes.ContactosClienteBorra.NoExisteContacto, p_contactip_cod, p_nombre));

                            // Only Ok and NoExiste are handled for the contact, so NoPermitido or
                            // any other result from VerificaContacto ends here with
                            // NotSupportedException.
                            default:
                                throw new NotSupportedException();
                        }

                        IRepositorioDeProveedores.Contacto c = repositorio.DameContacto(p_empgrupo_cod, p_ggclipr_cod, p_contactip_cod, p_nombre);
                        // If the repository returns null even after the contact check passed, the
                        // caller receives null rather than an exception.
                        if (c == null)
                            return null;

                        return new Contacto(c.Contactip_cod, c.Nombre, c.Telefono, c.Email);

                    case VerificacionProveedor.NoPermitido:
                        throw new NoPermitidoException(string.Format(Recursos.NoPermitido, p_ggclipr_cod));

                    default:
                        throw new NotSupportedException();
                }
            });
        }
    }
}
