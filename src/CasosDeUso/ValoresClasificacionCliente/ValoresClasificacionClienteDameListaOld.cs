/*
 * Fetches the classification values of one client classification type. The code, filters, order
 * and paging are passed as given to the repository inside the unit of work, and each row becomes a
 * record holding only Cod and Descrip.
 */
namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.ValoresClasificacionCliente;

using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.ValoresClasificacionCliente;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;

[CasoDeUso(typeof(IValoresClasificacionClienteDameListaOld), ServiceLifetime.Scoped)]
public class ValoresClasificacionClienteDameListaOld : IValoresClasificacionClienteDameListaOld
{
	private readonly IUnidadDeTrabajo unidadDeTrabajo;
	private readonly IRepositorioDeValoresClasificacionCliente repositorio;

	public ValoresClasificacionClienteDameListaOld(
		IUnidadDeTrabajo p_unidadDeTrabajo,
		IRepositorioDeValoresClasificacionCliente repositorio)
	{
		unidadDeTrabajo = p_unidadDeTrabajo;
		this.repositorio = repositorio;
	}

	public IValoresClasificacionClienteDameListaOld.ValorClasificacionCliente[] Ejecuta(
		string p_ggclatip_cod, 
		Condicion p_filtros,
		Ordenacion p_orden, 
		int? p_pagina, 
		int? p_elementos)
	{
		// The repository call is handed over as a lambda, so the unit of work decides when and how
		// it runs.
		var q = unidadDeTrabajo.Ejecuta(
			() =>
			repositorio.DameLista(
				p_ggclatip_cod,
				p_filtros,
				p_orden,
				p_pagina,
				p_elementos));

		// ToArray builds the result after the unit of work has returned. An empty query yields an
		// empty array.
		return q.Select(
			p => new IValoresClasificacionClienteDameListaOld.ValorClasificacionCliente(
				Cod: p.Cod,
				Descrip: p.Descrip)).ToArray();
	}
}
