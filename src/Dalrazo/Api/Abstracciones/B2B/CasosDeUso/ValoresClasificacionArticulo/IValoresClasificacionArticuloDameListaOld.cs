/*
 * Contract for one page of article classification values narrowed by p_gaclatip_cod, as code and
 * description pairs.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.ValoresClasificacionArticulo;

public interface IValoresClasificacionArticuloDameListaOld
{
    ValorClasificacionArticulo[] Ejecuta(string p_gaclatip_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record ValorClasificacionArticulo(string Cod, string Descrip);
}
