/*
 * Lists classification types: code, description, two flag fields, a digit count, optional decimals
 * and Gaclatip_pad. No group is taken, and filter, order and paging are optional.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

public interface IRepositorioDeTiposClasificacionArticulo
{
    IEnumerable<TipoClasificacion> DameLista(Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos);

    public record TipoClasificacion(string Cod, string Descrip, string Codlibre_sn, string Num_sn, int N_digitos, int? N_decim, string Gaclatip_pad);
}
