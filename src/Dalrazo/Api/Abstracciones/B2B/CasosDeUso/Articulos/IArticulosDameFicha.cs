namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos;

/// <summary>The full sheet of one article with the prices and stock of the customer.</summary>
public interface IArticulosDameFicha
{
    Articulo Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_gaart_cod, int? p_ggclipr_cod);

    public record Articulo(string Gaart_cod, string Gaart_des, string Gaartdes_des, decimal? Pr_precio, decimal? Descuento, decimal? CantidadDisponible, string Disponibilidad, DateTime? F_disponible, string Imagen, decimal? CantidadVendida, string Color, string ColorRGB, string Talla, string ClasifProd1, string ClasifProd2, string ClasifProd3, string ClasifProd4, string ClasifProd5, string Monedas_cod, string Monedas_des, string Monedas_iso, decimal? Pr_neto);
}
