using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;

using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Clientes
{
    /// <summary>
    /// The forecasting engine (OpcionesPrediccion.Prophet) as the forecast use cases ask it: a
    /// monthly series in (ds, y), the fitted and forecast months out (ds, yhat, yhat_lower,
    /// yhat_upper, trend).
    /// </summary>
    internal static class MotorProphet
    {
        /// <summary>Months forecast after the last month of the history.</summary>
        public const int Periodos = 12;

        public record Punto(DateTime Ds, decimal Y);

        public record Prediccion(DateTime Ds, decimal Yhat, decimal Yhat_lower, decimal Yhat_upper, decimal Trend);

        private record Peticion(Punto[] Historia, int Periodos);

        /// <summary>
        /// The monthly series from p_desde to p_hasta, months without sales at zero.
        /// </summary>
        public static Punto[] Serie(IEnumerable<IRepositorioDeClientes.VentaMensual> p_ventas, DateTime p_desde, DateTime p_hasta)
        {
            var importes = p_ventas.ToDictionary(v => v.Mes, v => v.Importe);
            var serie = new List<Punto>();
            for (var mes = p_desde; mes <= p_hasta; mes = mes.AddMonths(1))
                serie.Add(new Punto(mes, importes.TryGetValue(mes, out var importe) ? importe : 0m));
            return serie.ToArray();
        }

        /// <summary>
        /// Asks the engine; an engine that cannot be reached or answers an error is not available.
        /// </summary>
        public static Prediccion[] Predice(IHttpClientFactory p_clientes, string p_url, Punto[] p_serie, string p_noDisponible)
        {
            try
            {
                using var cliente = p_clientes.CreateClient();
                using var respuesta = cliente.PostAsJsonAsync(p_url, new Peticion(p_serie, Periodos)).GetAwaiter().GetResult();
                respuesta.EnsureSuccessStatusCode();
                return respuesta.Content.ReadFromJsonAsync<Prediccion[]>().GetAwaiter().GetResult() ?? [];
            }
            catch (Exception e) when (e is HttpRequestException or System.Text.Json.JsonException or TaskCanceledException or InvalidOperationException)
            {
                throw new NoDisponibleException(p_noDisponible);
            }
        }

        /// <summary>Percentage from the first amount to the second; zero when the first is zero.</summary>
        public static decimal Incremento(decimal p_antes, decimal p_despues) =>
            p_antes == 0 ? 0 : Math.Round((p_despues - p_antes) / p_antes * 100, 2);
    }
}
