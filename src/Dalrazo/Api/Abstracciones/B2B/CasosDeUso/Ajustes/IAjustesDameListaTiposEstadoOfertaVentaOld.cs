/*
 * Contract that lists the sales offer state types of a company group and company as code and
 * description records, filtered, ordered and paged.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;

public interface IAjustesDameListaTiposEstadoOfertaVentaOld
{
    TipoEstadoOfertaVenta[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record TipoEstadoOfertaVenta(string Cod, string Descrip);
}
