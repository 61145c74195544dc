/*
 * Fetches the classification values of one article classification type. The filters, order and
 * paging go unchanged to the repository through the unit of work, and each row is cut down to its
 * Cod and Descrip.
 */
namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.ValoresClasificacionArticulo;

using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.ValoresClasificacionArticulo;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;

[CasoDeUso(typeof(IValoresClasificacionArticuloDameListaOld), ServiceLifetime.Scoped)]
public class ValoresClasificacionArticuloDameListaOld : IValoresClasificacionArticuloDameListaOld
{
	private readonly IUnidadDeTrabajo unidadDeTrabajo;
	private readonly IRepositorioDeValoresClasificacionArticulo repositorio;

	public ValoresClasificacionArticuloDameListaOld(
		IUnidadDeTrabajo p_unidadDeTrabajo,
		IRepositorioDeValoresClasificacionArticulo repositorio)
	{
		unidadDeTrabajo = p_unidadDeTrabajo;
		this.repositorio = repositorio;
	}

	public IValoresClasificacionArticuloDameListaOld.ValorClasificacionArticulo[] Ejecuta(
		string p_gaclatip_cod, 
		Condicion p_filtros,
		Ordenacion p_orden, 
		int? p_pagina, 
		int? p_elementos)
	{
		// The repository query is wrapped in a lambda, so it runs inside the unit of work's
		// Ejecuta instead of being called directly.
		var q = unidadDeTrabajo.Ejecuta(
			() =>
			repositorio.DameLista(
				p_gaclatip_cod,
				p_filtros,
				p_orden,
				p_pagina,
				p_elementos));

		// The projection runs on what Ejecuta returned, after that call has finished. If no rows
		// come back, the result is an empty array, not null.
		return q.Select(
			p => new IValoresClasificacionArticuloDameListaOld.ValorClasificacionArticulo(
				Cod: p.Cod,
				Descrip: p.Descrip)).ToArray();
	}
}
