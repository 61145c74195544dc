/*
 * Contract for one page of customer classification values narrowed by p_ggclatip_cod, as code and
 * description pairs.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.ValoresClasificacionCliente;

public interface IValoresClasificacionClienteDameListaOld
{
    ValorClasificacionCliente[] Ejecuta(string p_ggclatip_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record ValorClasificacionCliente(string Cod, string Descrip);
}
