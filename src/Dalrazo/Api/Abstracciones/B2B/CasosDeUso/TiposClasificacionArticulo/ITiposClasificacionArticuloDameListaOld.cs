/*
 * Contract for one page of article classification types. Besides code and description, each has
 * two _sn strings, a required digit count, optional decimals and Gaclatip_pad.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposClasificacionArticulo;

public interface ITiposClasificacionArticuloDameListaOld
{
    TipoClasificacionArticulo[] Ejecuta(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record TipoClasificacionArticulo(string Cod, string Descrip, string Codlibre_sn, string Num_sn, int N_digitos, int? N_decim, string Gaclatip_pad);
}
