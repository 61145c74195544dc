/*
 * Contract for the articles proposed with an article; it returns a flat array with no filter,
 * order or paging, and the customer code may be null.
 */
namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos;

/// <summary>The articles proposed together with an article.</summary>
public interface IArticulosDamePropuestos
{
    Propuesto[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_gaart_cod, int? p_ggclipr_cod);

    /// <summary>
    /// Price, discount, available quantity, availability date and net price may each be null.
    /// </summary>
    public record Propuesto(string Gaart_cod, string Gaart_des, string Gaartdes_des, decimal? Pr_precio, decimal? Descuento, decimal? CantidadDisponible, string Disponibilidad, DateTime? F_disponible, string Imagen, decimal? Pr_neto);
}
