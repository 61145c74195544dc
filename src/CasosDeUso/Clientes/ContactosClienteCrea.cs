/*
 * Adds a contact to a customer and returns it as read back from the repository. Inside the unit of
 * work's Ejecuta, the customer is verified first. On Ok, CreaContacto stores the code, name, phone
 * and email, and DameContacto then fetches the row by the same code and name. A missing or
 * disallowed customer raises NoExisteException or NoPermitidoException, each with the customer
 * code.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Modelos;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Clientes
{
    /// <summary>
    /// The attribute pairs this class with IContactosClienteCrea and ServiceLifetime.Scoped.
    /// </summary>
    [CasoDeUso(typeof(IContactosClienteCrea), ServiceLifetime.Scoped)]
    public class ContactosClienteCrea : IContactosClienteCrea
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeClientes repositorio;


        public ContactosClienteCrea(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeClientes repositorio)
        {
            unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }

        public IContactosClienteCrea.Contacto Ejecuta(string p_empgrupo_cod, int p_ggclipr_cod, string p_contactip_cod, string p_nombre, string p_telefono, string p_email)
        {
            return unidadDeTrabajo.Ejecuta(() =>
            {
                IRepositorioDeClientes.VerificacionCliente verificacion = repositorio.VerificaClienteCompleto(p_empgrupo_cod, p_ggclipr_cod);

                switch (verificacion)
                {
                    case IRepositorioDeClientes.VerificacionCliente.Ok:
                        // The read follows the creation and uses the same code and name, so the
                        // result reflects what was stored rather than the raw arguments.
                        repositorio.CreaContacto(p_empgrupo_cod, p_ggclipr_cod, p_contactip_cod, p_nombre, p_telefono, p_email);
                        IRepositorioDeClientes.Contacto contacto = repositorio.DameContacto(p_empgrupo_cod, p_ggclipr_cod, p_contactip_cod, p_nombre);
                        // Every field of the result, the code included, comes from the stored row,
                        // and the email string is wrapped with the Email constructor.
                        return new IContactosClienteCrea.Contacto(contacto.Contactip_cod, contacto.Nombre, contacto.Telefono, new Email(contacto.Email));
                    case IRepositorioDeClientes.VerificacionCliente.ClienteNoExiste:
                        throw new NoExisteException(string.Format(Recursos.CasosDeUso.Clientes.ContactosClienteCrea.NoExiste, p_ggclipr_cod));
                    case IRepositorioDeClientes.VerificacionCliente.ClienteNoPermitido:
                        throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.Clientes.ContactosClienteCrea.NoPermitido, p_ggclipr_cod));
                    // Values other than the three handled ones end in NotSupportedException.
                    default:
                        throw new NotSupportedException();
                }
            });
        }
    }
}
