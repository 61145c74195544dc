/*
 * Applies a set of JSON Patch operations to one address of a client and returns that address as it
 * reads after the change. A single unit-of-work call does three things in turn: it checks the
 * client, hands the operations to the repository, and reads the same address back by the same type
 * string. Because of this the caller gets the stored state, not an echo of the input.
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


	[CasoDeUso(typeof(IDireccionesClienteActualiza), ServiceLifetime.Scoped)]
	public class DireccionesClienteActualiza : IDireccionesClienteActualiza
	{
		private readonly Bd.Servicios.IUnidadDeTrabajo unidadDeTrabajo;
		private readonly Abstracciones.B2B.Repositorios.IRepositorioDeClientes repositorio;


		public DireccionesClienteActualiza(Bd.Servicios.IUnidadDeTrabajo p_unidadDeTrabajo, Abstracciones.B2B.Repositorios.IRepositorioDeClientes repositorio)
		{
			unidadDeTrabajo = p_unidadDeTrabajo;
			this.repositorio = repositorio;
		}

		public Abstracciones.B2B.CasosDeUso.Clientes.IDireccionesClienteActualiza.Direccion Ejecuta(string p_empgrupo_cod, int p_ggclipr_cod, string p_emp_cod, IDireccionesClienteActualiza.Tipo p_tipo, Jsons.Modelos.JsonPatchOperacion[] p_valores)
		{
			return unidadDeTrabajo.Ejecuta(() =>
			{
				// The client check comes before any write, so a missing or forbidden client never
				// reaches ActualizaDireccion.
				VerificacionCliente verificacionCliente = repositorio.VerificaClienteCompleto(p_empgrupo_cod, p_ggclipr_cod);
				if (verificacionCliente == IRepositorioDeClientes.VerificacionCliente.NO_EXISTE) throw new NoExisteException(string.Format(Recursos.CasosDeUso.Clientes.DireccionesClienteActualiza.NoExiste, p_ggclipr_cod));
				else if (verificacionCliente == IRepositorioDeClientes.VerificacionCliente.NO_PERMITIDO) throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.Clientes.DireccionesClienteActualiza.NoPermitido, p_ggclipr_cod));
				else if (verificacionCliente != IRepositorioDeClientes.VerificacionCliente.OK) throw new NotSupportedException();

				// The type is converted to a string once, and that string is used for both the
				// update and the read-back so both calls target the same address.
				string tipoCadena = Utilidades.Enumeradores.ValorEnum(p_tipo);
				// The patch operations reach the repository as received; this method does not
				// inspect or validate them.
				repositorio.ActualizaDireccion(p_empgrupo_cod, p_ggclipr_cod, tipoCadena, p_valores);
				Direccion direccion = repositorio.DameDireccion(p_empgrupo_cod, p_ggclipr_cod, tipoCadena);
				// This record copies thirteen fields of the re-read address, including the
				// province and country names.
				return new IDireccionesClienteActualiza.Direccion(
					direccion.Rsocdir_cod, direccion.Rsocdir_nom, direccion.Dir, direccion.Cod_postal, direccion.Poblac_cod, direccion.Poblac_nom, direccion.Provi_cod, direccion.Provi_nom, direccion.Paises_cod, direccion.Paises_nom, direccion.Telefono, direccion.Email, direccion.Telefax
					);
			});
		}
	}
}
