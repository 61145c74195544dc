/*
 * Returns the chapters of one revision of a sales offer as an array of chapter records. Inside a
 * single unit-of-work call, it first asks the repository to verify the revision for read access.
 * Depending on the result, it either throws or fetches the filtered, ordered and paged chapter
 * list. Each returned row is then mapped to the contract's chapter type.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.OfertasVenta;

/// <summary>
/// Implementa el contrato <see cref="ICapitulosOfertaVentaDameLista"/>.
/// </summary>
[CasoDeUso(typeof(ICapitulosOfertaVentaDameLista), ServiceLifetime.Scoped)]
public class CapitulosOfertaVentaDameLista : ICapitulosOfertaVentaDameLista
{

	//! - Campos de esta clase.
	private readonly IUnidadDeTrabajo unidadDeTrabajo;
	private readonly IRepositorioDeOfertasVenta repositorio;


	//! - Constructor de la clase.
	public CapitulosOfertaVentaDameLista(
		IUnidadDeTrabajo p_unidadDeTrabajo,
		IRepositorioDeOfertasVenta p_repositorio
		)
	{
		this.unidadDeTrabajo = p_unidadDeTrabajo;
		this.repositorio = p_repositorio;
	}


	//! - Métodos públicos de la interfaz:
	/// <see cref="ICapitulosOfertaVentaDameLista.Ejecuta"/>
	public ICapitulosOfertaVentaDameLista.CapituloDeOferta[] Ejecuta(
		string p_empgrupo_cod,
		string p_emp_cod,
		string p_ggofetip_cod,
		int p_n_ofe,
		int p_n_revision,
		Condicion p_filtros,
		Ordenacion p_orden,
		int? p_pagina,
		int? p_elementos)
	{
		// The Select projection runs on whatever Ejecuta returns, outside the lambda.
		return unidadDeTrabajo.Ejecuta(() =>
				{
					// Verification comes first so that a missing or unreadable revision never
					// reaches DameListaCapitulos.
					IRepositorioDeOfertasVenta.VerificacionOferta verificacionOferta =
							repositorio.VerificaRevision(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, IRepositorioDeOfertasVenta.Permite.Lectura);
					switch (verificacionOferta)
					{
						case IRepositorioDeOfertasVenta.VerificacionOferta.NoExiste:
							// The message is formatted with the revision number first and the
							// offer number second.
							throw new NoExisteException(string.Format(Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.OfertasVenta.CapitulosOfertaVentaDameLista.NoExiste, p_n_revision, p_n_ofe));
						case IRepositorioDeOfertasVenta.VerificacionOferta.Permitido:
							// ToArray materializes the rows inside the lambda, so their
							// enumeration is not deferred past Ejecuta.
							return repositorio.DameListaCapitulos(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_filtros, p_orden, p_pagina, p_elementos)
									.ToArray();
						case IRepositorioDeOfertasVenta.VerificacionOferta.NoPermitido:
							throw new NoPermitidoException(string.Format(Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.OfertasVenta.CapitulosOfertaVentaDameLista.NoPermitido, p_n_revision, p_n_ofe));
						default:
							// Any verification value other than the three handled above is
							// rejected.
							throw new NotSupportedException();
					}
				}
			).Select(p => new ICapitulosOfertaVentaDameLista.CapituloDeOferta(p.Capitulo, p.Descrip, p.Importe))
			.ToArray();
	}


}
