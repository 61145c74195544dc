/*
 * Deletes one address of a client, chosen by address type, after the same client check the other
 * address use cases perform. The check and the delete run inside one unit-of-work call. Nothing is
 * returned, so any failure reaches the caller only as an exception.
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


	[CasoDeUso(typeof(IDireccionesClienteBorra), ServiceLifetime.Scoped)]
	public class DireccionesClienteBorra : IDireccionesClienteBorra
	{
		private readonly Bd.Servicios.IUnidadDeTrabajo unidadDeTrabajo;
		private readonly Abstracciones.B2B.Repositorios.IRepositorioDeClientes repositorio;


		public DireccionesClienteBorra(Bd.Servicios.IUnidadDeTrabajo p_unidadDeTrabajo, Abstracciones.B2B.Repositorios.IRepositorioDeClientes p_repositorio)
		{
			unidadDeTrabajo = p_unidadDeTrabajo;
			repositorio = p_repositorio;
		}

		public void Ejecuta(string p_empgrupo_cod, int p_ggclipr_cod, string p_emp_cod, IDireccionesClienteBorra.Tipo p_tipo)
		{
			unidadDeTrabajo.Ejecuta(() =>
			{
				// The delete is never attempted unless the result is OK. NO_EXISTE and
				// NO_PERMITIDO raise their own exceptions, and any other value raises
				// NotSupportedException.
				VerificacionCliente verificacionCliente = repositorio.VerificaClienteCompleto(p_empgrupo_cod, p_ggclipr_cod);
				if (verificacionCliente == IRepositorioDeClientes.VerificacionCliente.NO_EXISTE) throw new NoExisteException(string.Format(Recursos.CasosDeUso.Clientes.DireccionesClienteBorra.NoExiste, p_ggclipr_cod));
				else if (verificacionCliente == IRepositorioDeClientes.VerificacionCliente.NO_PERMITIDO) throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.Clientes.DireccionesClienteBorra.NoPermitido, p_ggclipr_cod));
				else if (verificacionCliente != IRepositorioDeClientes.VerificacionCliente.OK) throw new NotSupportedException();

				// The address is identified only by the group code, the client code and the type
				// string. p_emp_cod is not part of the key.
				repositorio.BorraDireccion(p_empgrupo_cod, p_ggclipr_cod, Utilidades.Enumeradores.ValorEnum(p_tipo));
			});
		}
	}
}
