
/*
 * Contract returning sales predictions for one article of one customer, with yearly totals, the
 * customer's share, the increment, an image, and monthly and yearly series.
 */
namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;

public interface IConsumosPrediceVentas
{
    Articulo Ejecuta(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, string p_gaart_cod);

    public record Articulo(decimal VentaAnual, decimal PrediccionAnual, decimal PorcentajeVtaCliente, decimal PorcentajeIncremento, string Imagen, Articulo.ArticuloPrediccionesMensuales[] PrediccionesMensuales, Articulo.ArticuloPrediccionesAnuales[] PrediccionesAnuales)
    {
        /// <summary>
        /// Same point shapes as in the billing prediction contract, declared again under this
        /// record.
        /// </summary>
        public record ArticuloPrediccionesMensuales(DateTime Fecha, decimal Venta, decimal Prediccion, decimal Banda_inferior, decimal Banda_superior, decimal Tendencia);

        public record ArticuloPrediccionesAnuales(DateTime Fecha, decimal Prediccion, decimal Banda_inferior, decimal Banda_superior);
    }
}
