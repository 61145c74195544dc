/*
 * Reads one address of a client by its type and maps it to the use case's record, after checking
 * that the client exists and may be accessed. The check, the read and the mapping all run inside
 * the delegate passed to the unit of work, and the result of that delegate is returned directly.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Clientes;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Modelos;
using static Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeClientes;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Clientes
{
	using Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Clientes;
	using Dalrazo.Bd.Servicios;


	[CasoDeUso(typeof(IDireccionesClienteDameFicha), ServiceLifetime.Scoped)]
	public class DireccionesClienteDameFicha : IDireccionesClienteDameFicha
	{
		private readonly Bd.Servicios.IUnidadDeTrabajo unidadDeTrabajo;
		private readonly Abstracciones.B2B.Repositorios.IRepositorioDeClientes repositorio;


		public DireccionesClienteDameFicha(Bd.Servicios.IUnidadDeTrabajo p_unidadDeTrabajo, Abstracciones.B2B.Repositorios.IRepositorioDeClientes p_repositorio)
		{
			unidadDeTrabajo = p_unidadDeTrabajo;
			repositorio = p_repositorio;
		}

		public Abstracciones.B2B.CasosDeUso.Clientes.IDireccionesClienteDameFicha.Direccion Ejecuta(string p_empgrupo_cod, int p_ggclipr_cod, IDireccionesClienteDameFicha.Tipo p_tipo)
		{
			return unidadDeTrabajo.Ejecuta(() =>
			{
				// A missing client raises NoExisteException and a forbidden one raises
				// NoPermitidoException. Any other non-OK value raises NotSupportedException, so
				// the read below runs only after OK.
				VerificacionCliente verificacionCliente = repositorio.VerificaClienteCompleto(p_empgrupo_cod, p_ggclipr_cod);
				if (verificacionCliente == IRepositorioDeClientes.VerificacionCliente.NO_EXISTE) throw new NoExisteException(string.Format(Recursos.CasosDeUso.Clientes.DireccionesClienteDameFicha.NoExiste, p_ggclipr_cod));
				else if (verificacionCliente == IRepositorioDeClientes.VerificacionCliente.NO_PERMITIDO) throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.Clientes.DireccionesClienteDameFicha.NoPermitido, p_ggclipr_cod));
				else if (verificacionCliente != IRepositorioDeClientes.VerificacionCliente.OK) throw new NotSupportedException();

				Direccion direccion = repositorio.DameDireccion(p_empgrupo_cod, p_ggclipr_cod, Utilidades.Enumeradores.ValorEnum(p_tipo));
				// If the client has no address of this type, the caller receives null despite the
				// non-nullable return type.
				if (direccion == null) return null!;
				// Unlike the records returned by the update and create use cases, this one starts
				// with the address type, taken from the repository row.
				return new IDireccionesClienteDameFicha.Direccion(
					direccion.Tipo, direccion.Rsocdir_cod, direccion.Rsocdir_nom, direccion.Dir, direccion.Cod_postal, direccion.Poblac_cod, direccion.Poblac_nom, direccion.Provi_cod, direccion.Provi_nom, direccion.Paises_cod, direccion.Paises_nom, direccion.Telefono, direccion.Email, direccion.Telefax
					);
			});
		}
	}
}
