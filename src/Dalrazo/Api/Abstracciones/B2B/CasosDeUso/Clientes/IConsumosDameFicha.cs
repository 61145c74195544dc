
/*
 * Contract returning one article a customer consumed between two optional dates, with its last
 * consumption price, quantity and delivery note, its total quantity and its stock data.
 */
namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;

public interface IConsumosDameFicha
{
    Articulo Ejecuta(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, DateTime? p_f_consumo_des, DateTime? p_f_consumo_has, string p_gaart_cod, FormatoImagen p_formatoImagen);

    /// <summary>
    /// Plain enum without EnumMember attributes: L is 0 and F is 1.
    /// </summary>
    public enum FormatoImagen { L, F }

    public record Articulo(string Gaart_cod, string Gaart_des, string Gaartdes_des, decimal Pr_precio_ult_consumo, decimal Cantidad_ult_consumo, decimal Cantidad_total, string Ggalbtip_cod_ult_consumo, decimal N_albaran_ult_consumo, DateTime F_ult_consumo, decimal? CantidadDisponible, string Disponibilidad, DateTime? F_disponible, string Imagen, string Color, string ColorRGB, string Talla, string ClasifProd1, string ClasifProd2, string ClasifProd3, string ClasifProd4, string ClasifProd5, string Monedas_cod, string Monedas_des, string Monedas_iso, int Mes_mov);
}
