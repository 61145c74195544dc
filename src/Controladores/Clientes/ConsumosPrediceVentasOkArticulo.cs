/*
 * Converts one article's sales forecast from the use-case model into the response shape the
 * controller returns. The top-level type carries annual sales, the annual forecast and two
 * percentages. It also holds two optional arrays of monthly and yearly forecast points, which use
 * nested types. Each type has AModeloDeRespuesta, which copies fields one to one and returns null
 * for a null input, and DeModeloDeCasoDeUso, which only forwards to it. The outer mapper calls the
 * nested mappers for each element, so one call rebuilds the whole tree.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Clientes;

/// <summary>
/// Every property is init-only and set by the constructor, so once this code has built an instance
/// it does not change it.
/// </summary>
[DataContract(Name = "ConsumosPrediceVentasOkArticulo")]
public class ConsumosPrediceVentasOkArticulo
{
    public decimal VentaAnual { get; init; }
    public decimal PrediccionAnual { get; init; }
    public decimal PorcentajeVtaCliente { get; init; }
    public decimal PorcentajeIncremento { get; init; }
    public string? Imagen { get; init; }
    public ConsumosPrediceVentasOkArticulo.ConsumosPrediceVentasOkArticuloPrediccionesMensuales[]? PrediccionesMensuales { get; init; }
    public ConsumosPrediceVentasOkArticulo.ConsumosPrediceVentasOkArticuloPrediccionesAnuales[]? PrediccionesAnuales { get; init; }

    public ConsumosPrediceVentasOkArticulo(decimal p_ventaAnual, decimal p_prediccionAnual, decimal p_porcentajeVtaCliente, decimal p_porcentajeIncremento, string? p_imagen, ConsumosPrediceVentasOkArticulo.ConsumosPrediceVentasOkArticuloPrediccionesMensuales[]? p_prediccionesMensuales, ConsumosPrediceVentasOkArticulo.ConsumosPrediceVentasOkArticuloPrediccionesAnuales[]? p_prediccionesAnuales)
    {
        VentaAnual = p_ventaAnual;
        PrediccionAnual = p_prediccionAnual;
        PorcentajeVtaCliente = p_porcentajeVtaCliente;
        PorcentajeIncremento = p_porcentajeIncremento;
        Imagen = p_imagen;
        PrediccionesMensuales = p_prediccionesMensuales;
        PrediccionesAnuales = p_prediccionesAnuales;
    }

    /// <summary>
    /// A null input gives null, not an empty object. Each array goes through ?., so a null source
    /// array stays null in the response instead of becoming empty. A non-null array is rebuilt with
    /// Select and ToArray into a new array of the same length, and the nested AModeloDeRespuesta
    /// maps each element. For example, an article with 12 monthly points and no yearly points gives
    /// a response with a 12-element PrediccionesMensuales and a null PrediccionesAnuales.
    /// </summary>
    public static ConsumosPrediceVentasOkArticulo? AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IConsumosPrediceVentas.Articulo? p_valor)
    {
        return p_valor is null
            ? null
            : new ConsumosPrediceVentasOkArticulo(p_ventaAnual: p_valor.VentaAnual, p_prediccionAnual: p_valor.PrediccionAnual, p_porcentajeVtaCliente: p_valor.PorcentajeVtaCliente, p_porcentajeIncremento: p_valor.PorcentajeIncremento, p_imagen: p_valor.Imagen, p_prediccionesMensuales: p_valor.PrediccionesMensuales?.Select(p_valor_PrediccionesMensuales_sub =>
            {
                // A null element in the source array becomes a null entry in the output array,
                // because the nested mapper returns null for null input.
                return ConsumosPrediceVentasOkArticulo.ConsumosPrediceVentasOkArticuloPrediccionesMensuales.AModeloDeRespuesta(p_valor_PrediccionesMensuales_sub);
            }).ToArray(), p_prediccionesAnuales: p_valor.PrediccionesAnuales?.Select(p_valor_PrediccionesAnuales_sub =>
            {
                return ConsumosPrediceVentasOkArticulo.ConsumosPrediceVentasOkArticuloPrediccionesAnuales.AModeloDeRespuesta(p_valor_PrediccionesAnuales_sub);
            }).ToArray());
    }

    /// <summary>
    /// Gives the same result as AModeloDeRespuesta; both names lead to one mapping, so they cannot
    /// drift apart.
    /// </summary>
    public static ConsumosPrediceVentasOkArticulo? DeModeloDeCasoDeUso(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IConsumosPrediceVentas.Articulo? p_valor)
        => AModeloDeRespuesta(p_valor);

    /// <summary>
    /// One monthly point holds the actual sale, the forecast, the lower and upper band and the
    /// trend for the date in Fecha. Values are copied as given, and no code here compares the two
    /// bands.
    /// </summary>
    [DataContract(Name = "ConsumosPrediceVentasOkArticuloConsumosPrediceVentasOkArticuloPrediccionesMensuales")]
    public class ConsumosPrediceVentasOkArticuloPrediccionesMensuales
    {
        /// <summary>
        /// Fecha is written and read through the project converter ConversorDate instead of the
        /// default DateTime JSON handling.
        /// </summary>
        [JsonConverter(typeof(Dalrazo.Jsons.Conversores.ConversorDate))]
        public DateTime Fecha { get; init; }
        public decimal Venta { get; init; }
        public decimal Prediccion { get; init; }
        public decimal Banda_inferior { get; init; }
        public decimal Banda_superior { get; init; }
        public decimal Tendencia { get; init; }

        public ConsumosPrediceVentasOkArticuloPrediccionesMensuales(DateTime p_fecha, decimal p_venta, decimal p_prediccion, decimal p_banda_inferior, decimal p_banda_superior, decimal p_tendencia)
        {
            Fecha = p_fecha;
            Venta = p_venta;
            Prediccion = p_prediccion;
            Banda_inferior = p_banda_inferior;
            Banda_superior = p_banda_superior;
            Tendencia = p_tendencia;
        }

        public static ConsumosPrediceVentasOkArticulo.ConsumosPrediceVentasOkArticuloPrediccionesMensuales? AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IConsumosPrediceVentas.Articulo.ArticuloPrediccionesMensuales? p_valor)
        {
            return p_valor is null
                ? null
                : new ConsumosPrediceVentasOkArticulo.ConsumosPrediceVentasOkArticuloPrediccionesMensuales(p_fecha: p_valor.Fecha, p_venta: p_valor.Venta, p_prediccion: p_valor.Prediccion, p_banda_inferior: p_valor.Banda_inferior, p_banda_superior: p_valor.Banda_superior, p_tendencia: p_valor.Tendencia);
        }

        public static ConsumosPrediceVentasOkArticulo.ConsumosPrediceVentasOkArticuloPrediccionesMensuales? DeModeloDeCasoDeUso(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IConsumosPrediceVentas.Articulo.ArticuloPrediccionesMensuales? p_valor)
            => AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// One yearly point; unlike the monthly type it has no Venta and no Tendencia, so its mapper
    /// copies only the date, the forecast and the two bands.
    /// </summary>
    [DataContract(Name = "ConsumosPrediceVentasOkArticuloConsumosPrediceVentasOkArticuloPrediccionesAnuales")]
    public class ConsumosPrediceVentasOkArticuloPrediccionesAnuales
    {
        [JsonConverter(typeof(Dalrazo.Jsons.Conversores.ConversorDate))]
        public DateTime Fecha { get; init; }
        public decimal Prediccion { get; init; }
        public decimal Banda_inferior { get; init; }
        public decimal Banda_superior { get; init; }

        public ConsumosPrediceVentasOkArticuloPrediccionesAnuales(DateTime p_fecha, decimal p_prediccion, decimal p_banda_inferior, decimal p_banda_superior)
        {
            Fecha = p_fecha;
            Prediccion = p_prediccion;
            Banda_inferior = p_banda_inferior;
            Banda_superior = p_banda_superior;
        }

        public static ConsumosPrediceVentasOkArticulo.ConsumosPrediceVentasOkArticuloPrediccionesAnuales? AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IConsumosPrediceVentas.Articulo.ArticuloPrediccionesAnuales? p_valor)
        {
            return p_valor is null
                ? null
                : new ConsumosPrediceVentasOkArticulo.ConsumosPrediceVentasOkArticuloPrediccionesAnuales(p_fecha: p_valor.Fecha, p_prediccion: p_valor.Prediccion, p_banda_inferior: p_valor.Banda_inferior, p_banda_superior: p_valor.Banda_superior);
        }

        public static ConsumosPrediceVentasOkArticulo.ConsumosPrediceVentasOkArticuloPrediccionesAnuales? DeModeloDeCasoDeUso(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IConsumosPrediceVentas.Articulo.ArticuloPrediccionesAnuales? p_valor)
            => AModeloDeRespuesta(p_valor);
    }
}
