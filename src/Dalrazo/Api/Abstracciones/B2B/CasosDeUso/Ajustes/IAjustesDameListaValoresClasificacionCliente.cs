/*
 * Contract that lists the values of a customer classification type, which may be null; filter,
 * order and paging default to null, so a caller may pass only the type.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;

public interface IAjustesDameListaValoresClasificacionCliente
{
    ValorClasificacionCliente[] Ejecuta(string? p_ggclatip_cod, Condicion? p_filtros = null, Ordenacion? p_orden = null, int? p_pagina = null, int? p_elementos = null);

    public record ValorClasificacionCliente(string Cod, string Descrip);
}
