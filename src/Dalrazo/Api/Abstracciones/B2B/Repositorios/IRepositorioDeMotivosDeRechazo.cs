/*
 * Lists a company group and company's rejection reasons, each a code and description, filtered and
 * ordered.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

public interface IRepositorioDeMotivosDeRechazo
{
    IEnumerable<Motivo> DameLista(string p_empgrupo_cod, string p_emp_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record Motivo(string Cod, string Descrip);
}
