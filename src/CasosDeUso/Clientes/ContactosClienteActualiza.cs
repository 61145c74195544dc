/*
 * Updates one contact of a customer by applying JSON Patch operations, and returns the contact as
 * it stands afterwards. All the work runs inside the unit of work's Ejecuta, and that call's
 * result is returned. The customer is checked first. Only on Ok does the repository update the
 * contact and then read it back. A missing customer becomes a NoExisteException and a disallowed
 * one a NoPermitidoException, each carrying the customer code.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.Jsons.Modelos;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Modelos;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Clientes
{
    /// <summary>
    /// The attribute pairs this class with IContactosClienteActualiza and ServiceLifetime.Scoped.
    /// </summary>
    [CasoDeUso(typeof(IContactosClienteActualiza), ServiceLifetime.Scoped)]
    public class ContactosClienteActualiza : IContactosClienteActualiza
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeClientes repositorio;

        public ContactosClienteActualiza(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeClientes repositorio)
        {
            unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }

        /// <summary>
        /// The contact is located by group code, customer code, contact code and current name;
        /// p_valores holds the patch operations to apply.
        /// </summary>
        public IContactosClienteActualiza.Contacto Ejecuta(string p_empgrupo_cod, int p_ggclipr_cod, string p_contactip_cod, string p_nombre, JsonPatchOperacion[] p_valores)
        {
            return unidadDeTrabajo.Ejecuta(() =>
            {
                IRepositorioDeClientes.VerificacionCliente verificacion = repositorio.VerificaClienteCompleto(p_empgrupo_cod, p_ggclipr_cod);

                switch (verificacion)
                {
                    case IRepositorioDeClientes.VerificacionCliente.Ok:
                        // ActualizaContacto returns the name after the patch, and the read back
                        // uses that value rather than p_nombre, so a patch that changes the name
                        // still finds the row.
                        string nombre = repositorio.ActualizaContacto(p_empgrupo_cod, p_ggclipr_cod, p_contactip_cod, p_nombre, p_valores);
                        IRepositorioDeClientes.Contacto contacto = repositorio.DameContacto(p_empgrupo_cod, p_ggclipr_cod, p_contactip_cod, nombre);
                        // The returned code is the one passed in and the name is the updated one,
                        // while phone and email come from the stored row.
                        return new IContactosClienteActualiza.Contacto(p_contactip_cod, nombre, contacto.Telefono, (Email)contacto.Email);
                    case IRepositorioDeClientes.VerificacionCliente.ClienteNoExiste:
                        throw new NoExisteException(string.Format(Recursos.CasosDeUso.Clientes.ContactosClienteActualiza.NoExiste, p_ggclipr_cod));
                    case IRepositorioDeClientes.VerificacionCliente.ClienteNoPermitido:
                        throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.Clientes.ContactosClienteActualiza.NoPermitido, p_ggclipr_cod));
                    // Any verification value other than the three handled ones ends in
                    // NotSupportedException.
                    default:
                        throw new NotSupportedException();
                }
            });
        }
    }
}
