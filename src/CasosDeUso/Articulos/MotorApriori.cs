using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;

using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Articulos
{
    /// <summary>
    /// The association-rule engine (OpcionesPrediccion.Apriori) as the proposals use case asks it:
    /// the articles of each sale in, the rules "antecedents → consequents" with their support,
    /// confidence and lift out.
    /// </summary>
    internal static class MotorApriori
    {
        public record Regla(string[] Antecedentes, string[] Consecuentes, decimal Soporte, decimal Confianza, decimal Lift);

        private record Peticion(string[][] Transacciones, decimal Soporte_minimo, decimal Confianza_minima);

        /// <summary>
        /// Asks the engine; an engine that cannot be reached or answers an error is not available.
        /// </summary>
        public static Regla[] Reglas(IHttpClientFactory p_clientes, string p_url, string[][] p_transacciones, string p_noDisponible)
        {
            try
            {
                using var cliente = p_clientes.CreateClient();
                using var respuesta = cliente.PostAsJsonAsync(p_url, new Peticion(p_transacciones, 0, 0)).GetAwaiter().GetResult();
                respuesta.EnsureSuccessStatusCode();
                return respuesta.Content.ReadFromJsonAsync<Regla[]>().GetAwaiter().GetResult() ?? [];
            }
            catch (Exception e) when (e is HttpRequestException or System.Text.Json.JsonException or TaskCanceledException or InvalidOperationException)
            {
                throw new NoDisponibleException(p_noDisponible);
            }
        }
    }
}
