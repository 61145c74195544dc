/*
 * Deletes one contact of a customer after two checks, both inside the unit of work's Ejecuta.
 * VerificaClienteCompleto decides whether the customer exists and may be used. Only on Ok is the
 * contact itself checked with VerificaContacto, and only when that also gives Ok is BorraContacto
 * called. Each failed check becomes an exception, so nothing is deleted unless both checks pass.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Clientes
{
    [CasoDeUso(typeof(IContactosClienteBorra), ServiceLifetime.Scoped)]
    public class ContactosClienteBorra : IContactosClienteBorra
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeClientes repositorio;

        public ContactosClienteBorra(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeClientes repositorio)
        {
            unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }

        /// <summary>
        /// Returns nothing, so success means no exception was thrown; a contact is named by its
        /// code together with its name.
        /// </summary>
        public void Ejecuta(string p_empgrupo_cod, int p_ggclipr_cod, string p_contactip_cod, string p_nombre)
        {
            unidadDeTrabajo.Ejecuta(() =>
            {
                IRepositorioDeClientes.VerificacionCliente verificacion = repositorio.VerificaClienteCompleto(p_empgrupo_cod, p_ggclipr_cod);

                switch (verificacion)
                {
                    case IRepositorioDeClientes.VerificacionCliente.Ok:
                        // The contact check reuses the customer verification enum, so
                        // ClienteNoExiste here means no contact with this code and name was found.
                        IRepositorioDeClientes.VerificacionCliente verificacionContacto = repositorio.VerificaContacto(p_empgrupo_cod, p_ggclipr_cod, p_contactip_cod, p_nombre);
                        if (verificacionContacto != IRepositorioDeClientes.VerificacionCliente.Ok)
                        {
                            // Only ClienteNoExiste maps to a NoExisteException naming the contact
                            // code and name; any other non-Ok value, ClienteNoPermitido included,
                            // becomes NotSupportedException.
                            Exception excepcion = verificacionContacto switch
                            {
                                IRepositorioDeClientes.VerificacionCliente.ClienteNoExiste => new NoExisteException(string.Format(Recursos.CasosDeUso.Clientes.ContactosClienteBorra.NoExisteContacto, p_contactip_cod, p_nombre)),
                                _ => new NotSupportedException()
                            };
                            throw excepcion;
                        }
                        repositorio.BorraContacto(p_empgrupo_cod, p_ggclipr_cod, p_contactip_cod, p_nombre);
                        return;
                    // The customer-level failures report only the customer code, unlike the
                    // contact-level one above.
                    case IRepositorioDeClientes.VerificacionCliente.ClienteNoExiste:
                        throw new NoExisteException(string.Format(Recursos.CasosDeUso.Clientes.ContactosClienteBorra.NoExiste, p_ggclipr_cod));
                    case IRepositorioDeClientes.VerificacionCliente.ClienteNoPermitido:
                        throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.Clientes.ContactosClienteBorra.NoPermitido, p_ggclipr_cod));
                    default:
                        throw new NotSupportedException();
                }
            });
        }
    }
}
