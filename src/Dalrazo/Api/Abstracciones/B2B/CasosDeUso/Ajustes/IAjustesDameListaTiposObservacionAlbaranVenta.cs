/*
 * Contract that lists sales delivery note observation types as code and description records; it
 * takes no group or company code.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;

public interface IAjustesDameListaTiposObservacionAlbaranVenta
{
    TipoObservacionAlbaran[] Ejecuta(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record TipoObservacionAlbaran(string Cod, string Descrip);
}
