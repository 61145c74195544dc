/*
 * Creates an address of a given type for a client and returns the address as stored. Inside the
 * unit-of-work delegate the client is checked, the address is inserted, and it is read back by the
 * same type string. The delegate returns the repository's Direccion, and the mapping to the use
 * case's record happens only after the unit-of-work call has returned.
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


	[CasoDeUso(typeof(IDireccionesClienteCrea), ServiceLifetime.Scoped)]
	public class DireccionesClienteCrea : IDireccionesClienteCrea
	{
		private readonly Bd.Servicios.IUnidadDeTrabajo unidadDeTrabajo;
		private readonly Abstracciones.B2B.Repositorios.IRepositorioDeClientes repositorio;


		public DireccionesClienteCrea(Bd.Servicios.IUnidadDeTrabajo p_unidadDeTrabajo, Abstracciones.B2B.Repositorios.IRepositorioDeClientes p_repositorio)
		{
			unidadDeTrabajo = p_unidadDeTrabajo;
			repositorio = p_repositorio;
		}

		public Abstracciones.B2B.CasosDeUso.Clientes.IDireccionesClienteCrea.Direccion Ejecuta(string p_empgrupo_cod, int p_ggclipr_cod, string p_emp_cod, IDireccionesClienteCrea.Tipo p_tipo, string p_rsocdir_nombre, string p_dir, string p_cod_postal, string p_poblac_cod, string p_poblac_nom, string p_provi_cod, string p_paises_cod, string p_telefono, Email p_email, string p_telefax)
		{
			Direccion direccion = unidadDeTrabajo.Ejecuta(() =>
			{
				// The insert only happens when the client check returns OK. Otherwise an exception
				// is raised before the repository is asked to write.
				VerificacionCliente verificacionCliente = repositorio.VerificaClienteCompleto(p_empgrupo_cod, p_ggclipr_cod);
				if (verificacionCliente == IRepositorioDeClientes.VerificacionCliente.NO_EXISTE) throw new NoExisteException(string.Format(Recursos.CasosDeUso.Clientes.DireccionesClienteCrea.NoExiste, p_ggclipr_cod));
				else if (verificacionCliente == IRepositorioDeClientes.VerificacionCliente.NO_PERMITIDO) throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.Clientes.DireccionesClienteCrea.NoPermitido, p_ggclipr_cod));
				else if (verificacionCliente != IRepositorioDeClientes.VerificacionCliente.OK) throw new NotSupportedException();

				// The same type string serves both the insert and the read-back, so the row that
				// is read is the one just created.
				string tipoCadena = Utilidades.Enumeradores.ValorEnum(p_tipo);
				// The email arrives as an Email value and is passed as its ToString() text. The
				// other values, including both the town code and the town name, go through
				// unchanged.
				repositorio.CreaDireccion(p_empgrupo_cod, p_ggclipr_cod, tipoCadena, p_rsocdir_nombre, p_dir, p_cod_postal, p_poblac_cod, p_poblac_nom, p_provi_cod, p_paises_cod, p_telefono, p_email.ToString(), p_telefax);
				return repositorio.DameDireccion(p_empgrupo_cod, p_ggclipr_cod, tipoCadena);
			});

			// This record has eleven fields and leaves out the province and country names, even
			// though the repository's Direccion carries them.
			return new IDireccionesClienteCrea.Direccion(
				direccion.Rsocdir_cod, direccion.Rsocdir_nom, direccion.Dir, direccion.Cod_postal, direccion.Poblac_cod, direccion.Poblac_nom, direccion.Provi_cod, direccion.Paises_cod, direccion.Telefono, direccion.Email, direccion.Telefax
				);
		}
	}
}
