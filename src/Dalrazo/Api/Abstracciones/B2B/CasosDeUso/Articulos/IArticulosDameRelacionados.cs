/*
 * Contract that returns one page of the articles related to an article, filtered and ordered. The
 * rows sit in Resultado next to nullable navigation page numbers.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos;

public interface IArticulosDameRelacionados
{
    /// <summary>
    /// p_ggclipr_cod is nullable, so the call can be made without a customer code.
    /// </summary>
    Resultados Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_gaart_cod, int? p_ggclipr_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record Resultados(Resultados.ResultadosRelacionado[] Resultado, int? Pagina_primera, int? Pagina_anterior, int? Pagina_siguiente, int? Pagina_ultima)
    {
        /// <summary>
        /// Same fields as the proposed-article record; price, discount, quantity, date and net
        /// price may be null.
        /// </summary>
        public record ResultadosRelacionado(string Gaart_cod, string Gaart_des, string Gaartdes_des, decimal? Pr_precio, decimal? Descuento, decimal? CantidadDisponible, string Disponibilidad, DateTime? F_disponible, string Imagen, decimal? Pr_neto);
    }
}
