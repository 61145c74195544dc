using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

public interface IRepositorioDePoblaciones
{
    /// <summary>The towns of the country and province; a code not given: any.</summary>
    IEnumerable<Poblacion> DameLista(string? p_paises_cod, string? p_provi_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos);

    public record Poblacion(string Paises_cod, string Paises_nombre, string Provi_cod, string Provi_nombre, string Poblac_cod, string Nombre, string Cod_postal);
}
