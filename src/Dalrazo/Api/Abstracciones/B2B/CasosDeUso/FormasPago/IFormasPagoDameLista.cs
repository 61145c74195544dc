/*
 * Lists payment methods as code and description pairs, filtered, ordered and optionally paged.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FormasPago;

public interface IFormasPagoDameLista
{
    Fpago[] Ejecuta(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record Fpago(string Cod, string Descrip);
}
