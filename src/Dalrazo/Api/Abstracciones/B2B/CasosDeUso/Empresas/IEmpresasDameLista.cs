/*
 * Contract listing companies with their groups, needing no group or company code, filtered,
 * ordered and optionally paged.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Empresas;

public interface IEmpresasDameLista
{
    Empresa[] Ejecuta(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record Empresa(string Empgrupo_cod, string Empgrupo_nombre, string Emp_cod, string Emp_nombre);
}
