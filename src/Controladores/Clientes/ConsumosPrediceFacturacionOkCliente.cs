namespace Dalrazo.Api.Modulo.B2B.Controladores.Clientes
{
    using System;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Text.Json.Serialization;
    using Microsoft.AspNetCore.Authorization;
    using Microsoft.AspNetCore.Mvc;
    using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;
    using Dalrazo.CasosDeUso.Excepciones;
    using Dalrazo.Filtros;
    using Dalrazo.Jsons.Conversores;

    /// <summary>
    /// Modelo devuelto por la operación Ejecuta de ConsumosPrediceFacturacion en ok.
    /// </summary>
    [DataContract(Name = "ConsumosPrediceFacturacionOkCliente")]
    public class ConsumosPrediceFacturacionOkCliente
    {
        #region Propiedades

        /// <summary>
        /// Propiedad del Json PorcentajeIncremento
        /// </summary>
        public decimal PorcentajeIncremento { get; init; }

        /// <summary>
        /// Propiedad del Json Monedas_iso
        /// </summary>
        public string Monedas_iso { get; init; }

        /// <summary>
        /// Propiedad del Json PrediccionesMensuales
        /// </summary>
        public ConsumosPrediceFacturacionOkClientePrediccionesMensuales[] PrediccionesMensuales { get; init; }

        /// <summary>
        /// Propiedad del Json PrediccionesAnuales
        /// </summary>
        public ConsumosPrediceFacturacionOkClientePrediccionesAnuales[] PrediccionesAnuales { get; init; }

        #endregion Propiedades

        #region Constructores

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="p_porcentajeIncremento">Campo</param>
        /// <param name="p_monedas_iso">Campo</param>
        /// <param name="p_prediccionesMensuales">Campo.</param>
        /// <param name="p_prediccionesAnuales">Campo.</param>
        public ConsumosPrediceFacturacionOkCliente(decimal p_porcentajeIncremento, string p_monedas_iso, ConsumosPrediceFacturacionOkCliente.ConsumosPrediceFacturacionOkClientePrediccionesMensuales[] p_prediccionesMensuales, ConsumosPrediceFacturacionOkCliente.ConsumosPrediceFacturacionOkClientePrediccionesAnuales[] p_prediccionesAnuales)
        {
            // The arrays are stored as received, with no copy or null check, so either prediction
            // list can be null in the response.
            PorcentajeIncremento = p_porcentajeIncremento;
            Monedas_iso = p_monedas_iso;
            PrediccionesMensuales = p_prediccionesMensuales;
            PrediccionesAnuales = p_prediccionesAnuales;
        }
        #endregion Constructores

        #region conversores

        /// <summary>
        /// Convierte un modelo de datos devuelto por la lógica de negocio al modelo adecuado para que pueda ser usado en el controlador.
        /// </summary>
        /// <param name="p_valor">Modelo devuelto por la operación ConsumosPrediceFacturacion en ok.</param>
        /// <returns>Modelo usado en el controlador.</returns>
        public static ConsumosPrediceFacturacionOkCliente AModeloDeRespuesta(IConsumosPrediceFacturacion.Cliente p_valor)
        {
            // When PrediccionesMensuales or PrediccionesAnuales is null in the business result,
            // the null-conditional operator leaves that array null, not empty. A null item inside
            // a list becomes a null element through the item converter.
            return p_valor == null ? null : new(p_valor.PorcentajeIncremento, p_valor.Monedas_iso, p_valor.PrediccionesMensuales?.Select((p_valor_PrediccionesMensuales_sub) =>
            {
                // Each monthly item goes through the nested class's converter, so that converter's
                // null handling applies to every element.
                return ConsumosPrediceFacturacionOkClientePrediccionesMensuales.AModeloDeRespuesta(p_valor_PrediccionesMensuales_sub);
            }).ToArray(), p_valor.PrediccionesAnuales?.Select((p_valor_PrediccionesAnuales_sub) =>
            {
                // The yearly items are converted the same way. ToArray makes a new array, so the
                // response does not hold the business collection itself.
                return ConsumosPrediceFacturacionOkClientePrediccionesAnuales.AModeloDeRespuesta(p_valor_PrediccionesAnuales_sub);
            }).ToArray());
        }

        /// <summary>
        /// Convierte un modelo de datos devuelto por la lógica de negocio al modelo adecuado para que pueda ser usado en el controlador.
        /// </summary>
        /// <param name="p_valor">Modelo devuelto por la operación ConsumosPrediceFacturacion en ok.</param>
        /// <returns>Modelo usado en el controlador.</returns>
        public static ConsumosPrediceFacturacionOkCliente DeModeloDeCasoDeUso(IConsumosPrediceFacturacion.Cliente p_valor)
        {
            // This is another name for AModeloDeRespuesta with the same behaviour.
            return AModeloDeRespuesta(p_valor);
        }

        #endregion conversores

        /// <summary>
        /// Predicción mensual devuelta por la operación ConsumosPrediceFacturacion en ok.
        /// </summary>
        [DataContract(Name = "ConsumosPrediceFacturacionOkClienteConsumosPrediceFacturacionOkClientePrediccionesMensuales")]
        public class ConsumosPrediceFacturacionOkClientePrediccionesMensuales
        {
            #region Propiedades

            /// <summary>
            /// Propiedad del Json Fecha
            /// </summary>
            [JsonConverter(typeof(ConversorDate))]
            public DateTime Fecha { get; init; }

            /// <summary>
            /// Propiedad del Json Venta
            /// </summary>
            public decimal Venta { get; init; }

            /// <summary>
            /// Propiedad del Json Prediccion
            /// </summary>
            public decimal Prediccion { get; init; }

            /// <summary>
            /// Propiedad del Json Banda_inferior
            /// </summary>
            public decimal Banda_inferior { get; init; }

            /// <summary>
            /// Propiedad del Json Banda_superior
            /// </summary>
            public decimal Banda_superior { get; init; }

            /// <summary>
            /// Propiedad del Json Tendencia
            /// </summary>
            public decimal Tendencia { get; init; }

            #endregion Propiedades

            #region Constructores

            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="p_fecha">Campo</param>
            /// <param name="p_venta">Campo</param>
            /// <param name="p_prediccion">Campo</param>
            /// <param name="p_banda_inferior">Campo</param>
            /// <param name="p_banda_superior">Campo</param>
            /// <param name="p_tendencia">Campo</param>
            public ConsumosPrediceFacturacionOkClientePrediccionesMensuales(DateTime p_fecha, decimal p_venta, decimal p_prediccion, decimal p_banda_inferior, decimal p_banda_superior, decimal p_tendencia)
            {
                // The monthly prediction keeps six values: date, sale, prediction, both bands and
                // trend. The yearly prediction has neither Venta nor Tendencia.
                Fecha = p_fecha;
                Venta = p_venta;
                Prediccion = p_prediccion;
                Banda_inferior = p_banda_inferior;
                Banda_superior = p_banda_superior;
                Tendencia = p_tendencia;
            }
            #endregion Constructores

            #region conversores

            /// <summary>
            /// Convierte un modelo de datos devuelto por la lógica de negocio al modelo adecuado para que pueda ser usado en el controlador.
            /// </summary>
            /// <param name="p_valor">Modelo devuelto por la operación ConsumosPrediceFacturacion en ok.</param>
            /// <returns>Modelo usado en el controlador.</returns>
            public static ConsumosPrediceFacturacionOkClientePrediccionesMensuales AModeloDeRespuesta(IConsumosPrediceFacturacion.Cliente.ClientePrediccionesMensuales p_valor)
            {
                // A null monthly item gives a null element. The four decimals that follow share a
                // type, so their positional order against the constructor is not checked by the
                // compiler.
                return p_valor == null ? null : new(p_valor.Fecha, p_valor.Venta, p_valor.Prediccion, p_valor.Banda_inferior, p_valor.Banda_superior, p_valor.Tendencia);
            }

            /// <summary>
            /// Convierte un modelo de datos devuelto por la lógica de negocio al modelo adecuado para que pueda ser usado en el controlador.
            /// </summary>
            /// <param name="p_valor">Modelo devuelto por la operación ConsumosPrediceFacturacion en ok.</param>
            /// <returns>Modelo usado en el controlador.</returns>
            public static ConsumosPrediceFacturacionOkClientePrediccionesMensuales DeModeloDeCasoDeUso(IConsumosPrediceFacturacion.Cliente.ClientePrediccionesMensuales p_valor)
            {
                // This delegates to AModeloDeRespuesta.
                return AModeloDeRespuesta(p_valor);
            }

            #endregion conversores
        }

        /// <summary>
        /// Predicción anual devuelta por la operación ConsumosPrediceFacturacion en ok.
        /// </summary>
        [DataContract(Name = "ConsumosPrediceFacturacionOkClienteConsumosPrediceFacturacionOkClientePrediccionesAnuales")]
        public class ConsumosPrediceFacturacionOkClientePrediccionesAnuales
        {
            #region Propiedades

            /// <summary>
            /// Propiedad del Json Fecha
            /// </summary>
            [JsonConverter(typeof(ConversorDate))]
            public DateTime Fecha { get; init; }

            /// <summary>
            /// Propiedad del Json Prediccion
            /// </summary>
            public decimal Prediccion { get; init; }

            /// <summary>
            /// Propiedad del Json Banda_inferior
            /// </summary>
            public decimal Banda_inferior { get; init; }

            /// <summary>
            /// Propiedad del Json Banda_superior
            /// </summary>
            public decimal Banda_superior { get; init; }

            #endregion Propiedades

            #region Constructores

            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="p_fecha">Campo</param>
            /// <param name="p_prediccion">Campo</param>
            /// <param name="p_banda_inferior">Campo</param>
            /// <param name="p_banda_superior">Campo</param>
            public ConsumosPrediceFacturacionOkClientePrediccionesAnuales(DateTime p_fecha, decimal p_prediccion, decimal p_banda_inferior, decimal p_banda_superior)
            {
                // The yearly prediction keeps only date, prediction and the two bands.
                Fecha = p_fecha;
                Prediccion = p_prediccion;
                Banda_inferior = p_banda_inferior;
                Banda_superior = p_banda_superior;
            }
            #endregion Constructores

            #region conversores

            /// <summary>
            /// Convierte un modelo de datos devuelto por la lógica de negocio al modelo adecuado para que pueda ser usado en el controlador.
            /// </summary>
            /// <param name="p_valor">Modelo devuelto por la operación ConsumosPrediceFacturacion en ok.</param>
            /// <returns>Modelo usado en el controlador.</returns>
            public static ConsumosPrediceFacturacionOkClientePrediccionesAnuales AModeloDeRespuesta(IConsumosPrediceFacturacion.Cliente.ClientePrediccionesAnuales p_valor)
            {
                // A null yearly item gives a null element. Prediccion, Banda_inferior and
                // Banda_superior are all decimals, so their order has to match the constructor by
                // hand.
                return p_valor == null ? null : new(p_valor.Fecha, p_valor.Prediccion, p_valor.Banda_inferior, p_valor.Banda_superior);
            }

            /// <summary>
            /// Convierte un modelo de datos devuelto por la lógica de negocio al modelo adecuado para que pueda ser usado en el controlador.
            /// </summary>
            /// <param name="p_valor">Modelo devuelto por la operación ConsumosPrediceFacturacion en ok.</param>
            /// <returns>Modelo usado en el controlador.</returns>
            public static ConsumosPrediceFacturacionOkClientePrediccionesAnuales DeModeloDeCasoDeUso(IConsumosPrediceFacturacion.Cliente.ClientePrediccionesAnuales p_valor)
            {
                // This delegates to AModeloDeRespuesta.
                return AModeloDeRespuesta(p_valor);
            }

            #endregion conversores
        }
    }
}
