/*
 * Contract listing a customer's notes as code, description and comment, filtered, ordered and
 * optionally paged.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;

public interface IObservacionesClienteDameLista
{
    Observacion[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record Observacion(string Ggobstip_cod, string Descrip, string Comentario);
}
