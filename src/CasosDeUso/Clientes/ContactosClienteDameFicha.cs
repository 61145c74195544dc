/*
 * Returns one contact of a client as the use case's Contacto record, after checking first the
 * client and then the contact. All repository work runs inside the delegate handed to the unit of
 * work's Ejecuta, and that call's result is returned as is. The order matters to callers: a
 * missing or forbidden client is reported before anything is said about the contact, and the
 * contact is only read once both checks have passed.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Clientes;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using static Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeClientes;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Clientes
{
	using Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Clientes;
	using Dalrazo.Bd.Servicios;


	[CasoDeUso(typeof(IContactosClienteDameFicha), ServiceLifetime.Scoped)]
	public class ContactosClienteDameFicha : IContactosClienteDameFicha
	{
		private readonly Bd.Servicios.IUnidadDeTrabajo unidadDeTrabajo;
		private readonly Abstracciones.B2B.Repositorios.IRepositorioDeClientes repositorio;


		public ContactosClienteDameFicha(Bd.Servicios.IUnidadDeTrabajo p_unidadDeTrabajo, Abstracciones.B2B.Repositorios.IRepositorioDeClientes p_repositorio)
		{
			unidadDeTrabajo = p_unidadDeTrabajo;
			repositorio = p_repositorio;
		}

		public Abstracciones.B2B.CasosDeUso.Clientes.IContactosClienteDameFicha.Contacto Ejecuta(string p_empgrupo_cod, int p_ggclipr_cod, string p_contactip_cod, string p_nombre)
		{
			return unidadDeTrabajo.Ejecuta(() =>
			{
				// Any client result other than OK stops the use case here. NO_EXISTE and
				// NO_PERMITIDO raise their own exceptions with the client code in the message, and
				// any further value raises NotSupportedException.
				VerificacionCliente verificacionCliente = repositorio.VerificaClienteCompleto(p_empgrupo_cod, p_ggclipr_cod);
				if (verificacionCliente == IRepositorioDeClientes.VerificacionCliente.NO_EXISTE) throw new NoExisteException(string.Format(Recursos.CasosDeUso.Clientes.ContactosClienteDameFicha.NoExiste, p_ggclipr_cod));
				else if (verificacionCliente == IRepositorioDeClientes.VerificacionCliente.NO_PERMITIDO) throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.Clientes.ContactosClienteDameFicha.NoPermitido, p_ggclipr_cod));
				else if (verificacionCliente != IRepositorioDeClientes.VerificacionCliente.OK) throw new NotSupportedException();

				// The contact is picked by the pair of contactip code and name. Only NO_EXISTE
				// gets its own exception here; any other non-OK value, NO_PERMITIDO included,
				// raises NotSupportedException.
				VerificacionCliente verificacionContacto = repositorio.VerificaContacto(p_empgrupo_cod, p_ggclipr_cod, p_contactip_cod, p_nombre);
				if (verificacionContacto == IRepositorioDeClientes.VerificacionCliente.NO_EXISTE) throw new NoExisteException(string.Format(Recursos.CasosDeUso.Clientes.ContactosClienteBorra.NoExisteContacto, p_contactip_cod, p_nombre));
				else if (verificacionContacto != IRepositorioDeClientes.VerificacionCliente.OK) throw new NotSupportedException();


				IRepositorioDeClientes.Contacto contacto = repositorio.DameContacto(p_empgrupo_cod, p_ggclipr_cod, p_contactip_cod, p_nombre);
				// If the repository finds nothing even after the checks passed, the caller
				// receives null despite the non-nullable return type.
				if (contacto == null) return null!;
				return new IContactosClienteDameFicha.Contacto(
					contacto.Contactip_cod, contacto.Nombre, contacto.Telefono, contacto.Email
					);
			});
		}
	}
}
