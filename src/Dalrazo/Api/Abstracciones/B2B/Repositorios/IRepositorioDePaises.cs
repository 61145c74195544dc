/*
 * Lists countries as code and name; here filter and order may also be null.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

public interface IRepositorioDePaises
{
    IEnumerable<Pais> DameLista(Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos);

    public record Pais(string Paises_cod, string Nombre);
}
