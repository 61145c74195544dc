/*
 * Contract that lists a company group's records as code and name, with optional filter, order and
 * paging.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Agentes;

public interface IAgentesDameLista
{
    Agente[] Ejecuta(string p_empgrupo_cod, Condicion? p_filtros = null, Ordenacion? p_orden = null, int? p_pagina = null, int? p_elementos = null);

    public record Agente(int Cod, string Nombre);
}
