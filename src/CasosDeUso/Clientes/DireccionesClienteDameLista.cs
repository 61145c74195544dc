/*
 * Lists the addresses of one client, with filtering, ordering and paging chosen by the caller,
 * once the client has been checked. Only the check and the repository call run inside the
 * unit-of-work delegate. The Select mapping and the ToArray run on the value Ejecuta returns,
 * after the unit-of-work call has finished.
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


	[CasoDeUso(typeof(IDireccionesClienteDameLista), ServiceLifetime.Scoped)]
	public class DireccionesClienteDameLista : IDireccionesClienteDameLista
	{
		private readonly Bd.Servicios.IUnidadDeTrabajo unidadDeTrabajo;
		private readonly Abstracciones.B2B.Repositorios.IRepositorioDeClientes repositorio;


		public DireccionesClienteDameLista(Bd.Servicios.IUnidadDeTrabajo p_unidadDeTrabajo, Abstracciones.B2B.Repositorios.IRepositorioDeClientes repositorio)
		{
			unidadDeTrabajo = p_unidadDeTrabajo;
			this.repositorio = repositorio;
		}

		public IDireccionesClienteDameLista.Direccion[] Ejecuta(string p_empgrupo_cod, int p_ggclipr_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
		{
			return unidadDeTrabajo.Ejecuta(() =>
			{
				// A missing client raises NoExisteException and a forbidden one raises
				// NoPermitidoException. Any other non-OK value raises NotSupportedException.
				VerificacionCliente verificacionCliente = repositorio.VerificaClienteCompleto(p_empgrupo_cod, p_ggclipr_cod);
				if (verificacionCliente == IRepositorioDeClientes.VerificacionCliente.NO_EXISTE) throw new NoExisteException(string.Format(Recursos.CasosDeUso.Clientes.DireccionesClienteDameLista.NoExiste, p_ggclipr_cod));
				else if (verificacionCliente == IRepositorioDeClientes.VerificacionCliente.NO_PERMITIDO) throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.Clientes.DireccionesClienteDameLista.NoPermitido, p_ggclipr_cod));
				else if (verificacionCliente != IRepositorioDeClientes.VerificacionCliente.OK) throw new NotSupportedException();

				// Filters, order and the nullable page and page size reach DameListaDireccion
				// unchanged, and the repository decides what null paging means.
				return repositorio.DameListaDireccion(p_empgrupo_cod, p_ggclipr_cod, p_filtros, p_orden, p_pagina, p_elementos);
			}).Select(p =>
			{
				// Each row becomes a fourteen-field record that starts with the address type. No
				// rows yields an empty array.
				return new IDireccionesClienteDameLista.Direccion(
					p.Tipo, p.Rsocdir_cod, p.Rsocdir_nom, p.Dir, p.Cod_postal, p.Poblac_cod, p.Poblac_nom, p.Provi_cod, p.Provi_nom, p.Paises_cod, p.Paises_nom, p.Telefono, p.Email, p.Telefax
					);
			}).ToArray();
		}
	}
}
