/*
 * Lists the contacts of one client, with filtering, ordering and paging chosen by the caller, once
 * the client has been checked for existence and access. Each repository row is mapped to the use
 * case's Contacto record. The result is turned into an array inside the delegate run by the unit
 * of work, so the array is complete before Ejecuta returns.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Clientes;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;
using static Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeClientes;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Clientes
{
	using Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Clientes;
	using Dalrazo.Bd.Servicios;


	[CasoDeUso(typeof(IContactosClienteDameLista), ServiceLifetime.Scoped)]
	public class ContactosClienteDameLista : IContactosClienteDameLista
	{
		private readonly Bd.Servicios.IUnidadDeTrabajo unidadDeTrabajo;
		private readonly Abstracciones.B2B.Repositorios.IRepositorioDeClientes repositorio;


		public ContactosClienteDameLista(Bd.Servicios.IUnidadDeTrabajo p_unidadDeTrabajo, Abstracciones.B2B.Repositorios.IRepositorioDeClientes repositorio)
		{
			unidadDeTrabajo = p_unidadDeTrabajo;
			this.repositorio = repositorio;
		}

		public IContactosClienteDameLista.Contacto[] Ejecuta(string p_empgrupo_cod, int p_ggclipr_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
		{
			return unidadDeTrabajo.Ejecuta(() =>
			{
				// A missing client raises NoExisteException and a forbidden one raises
				// NoPermitidoException. Any other non-OK value raises NotSupportedException.
				VerificacionCliente verificacionCliente = repositorio.VerificaClienteCompleto(p_empgrupo_cod, p_ggclipr_cod);
				if (verificacionCliente == IRepositorioDeClientes.VerificacionCliente.NO_EXISTE) throw new NoExisteException(string.Format(ContactosClientesDameLista.NoExiste, p_ggclipr_cod));
				else if (verificacionCliente == IRepositorioDeClientes.VerificacionCliente.NO_PERMITIDO) throw new NoPermitidoException(string.Format(ContactosClientesDameLista.NoPermitido, p_ggclipr_cod));
				else if (verificacionCliente != IRepositorioDeClientes.VerificacionCliente.OK) throw new NotSupportedException();

				// Filters, order and the nullable page and page size are passed unchanged to
				// DameListaContactos, and the repository decides what null paging means. No rows
				// yields an empty array.
				return repositorio.DameListaContactos(p_empgrupo_cod, p_ggclipr_cod, p_filtros, p_orden, p_pagina, p_elementos).Select(p_valores =>
				{
					return new IContactosClienteDameLista.Contacto(
						p_valores.Contactip_cod, p_valores.Nombre, p_valores.Telefono, p_valores.Email
						);
				}).ToArray();
			});
		}
	}
}
