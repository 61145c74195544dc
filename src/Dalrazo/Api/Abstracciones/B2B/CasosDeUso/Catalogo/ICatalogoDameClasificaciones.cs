/*
 * Contract returning the classifications of a company as code, description and image, filtered,
 * ordered and optionally paged.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Catalogo;

public interface ICatalogoDameClasificaciones
{
    Clasificacion[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record Clasificacion(string Gaclasif_cod, string Gaclasif_des, string Imagen);
}
