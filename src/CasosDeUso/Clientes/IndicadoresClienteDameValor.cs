/*
 * Returns one indicator value of a client as a plain object, after checking the client. The
 * indicator enum is turned into a string and passed to the repository along with the group,
 * company and client codes, inside the unit-of-work delegate. The repository's value is returned
 * unchanged, so its runtime type is whatever the repository produces for that indicator.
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


	[CasoDeUso(typeof(IIndicadoresClienteDameValor), ServiceLifetime.Scoped)]
	public class IndicadoresClienteDameValor : IIndicadoresClienteDameValor
	{
		private readonly Bd.Servicios.IUnidadDeTrabajo unidadDeTrabajo;
		private readonly Abstracciones.B2B.Repositorios.IRepositorioDeClientes repositorio;


		public IndicadoresClienteDameValor(Bd.Servicios.IUnidadDeTrabajo p_unidadDeTrabajo, Abstracciones.B2B.Repositorios.IRepositorioDeClientes p_repositorio)
		{
			unidadDeTrabajo = p_unidadDeTrabajo;
			repositorio = p_repositorio;
		}

		public object Ejecuta(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, IIndicadoresClienteDameValor.Indicador p_indicador)
		{
			return unidadDeTrabajo.Ejecuta(() =>
			{
				VerificacionCliente verificacionCliente = repositorio.VerificaClienteCompleto(p_empgrupo_cod, p_ggclipr_cod);
				// A Correcto result skips the whole block and goes straight to the indicator read.
				// NoExiste and NoPermitido raise their own exceptions with the client code.
				if (verificacionCliente != VerificacionCliente.Correcto)
				{
					if (verificacionCliente == VerificacionCliente.NoExiste) throw new NoExisteException(string.Format(Recursos.CasosDeUso.Clientes.IndicadoresClienteDameValor.NoExiste, p_ggclipr_cod));
					if (verificacionCliente == VerificacionCliente.NoPermitido) throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.Clientes.IndicadoresClienteDameValor.NoPermitido, p_ggclipr_cod));

					// Any check result other than Correcto, NoExiste or NoPermitido raises
					// NotSupportedException.
					throw new NotSupportedException();
				}

				// Unlike the address use cases, p_emp_cod is used here: it goes to DameIndicador
				// alongside the group code.
				return repositorio.DameIndicador(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, Utilidades.Enumeradores.ValorEnum(p_indicador));
			});
		}
	}
}
