using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos;

/// <summary>The accessories of an article, with the prices and stock of the customer.</summary>
public interface IArticulosDameAccesorios
{
    Accesorio[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_gaart_cod, int? p_ggclipr_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record Accesorio(string Gaart_cod, string Gaart_des, string Gaartdes_des, decimal? Pr_precio, decimal? Descuento, decimal? CantidadDisponible, string Disponibilidad, DateTime? F_disponible, string Imagen, decimal? Pr_neto);
}
