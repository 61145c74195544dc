
/*
 * Contract returning billing predictions for one customer: an increment percentage, the currency
 * ISO code, and monthly and yearly series.
 */
namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;

public interface IConsumosPrediceFacturacion
{
    Cliente Ejecuta(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod);

    public record Cliente(decimal PorcentajeIncremento, string Monedas_iso, Cliente.ClientePrediccionesMensuales[] PrediccionesMensuales, Cliente.ClientePrediccionesAnuales[] PrediccionesAnuales)
    {
        /// <summary>
        /// Monthly points also carry the actual Venta and a Tendencia; yearly points have only the
        /// prediction and its lower and upper bands.
        /// </summary>
        public record ClientePrediccionesMensuales(DateTime Fecha, decimal Venta, decimal Prediccion, decimal Banda_inferior, decimal Banda_superior, decimal Tendencia);

        public record ClientePrediccionesAnuales(DateTime Fecha, decimal Prediccion, decimal Banda_inferior, decimal Banda_superior);
    }
}
