/*
 * Builds System.Text.Json converters that choose a concrete type for a declared type T by reading
 * a discriminator property from the incoming JSON object. Conversor<T> is only a factory that
 * fixes T and infers the discriminator type from the map it is given. ConversorUnDiscriminador
 * parses a copy of the reader to find the discriminator, then deserializes the original reader as
 * the mapped type or the fallback type; writing is not supported.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Modelos
{
    public static class Conversor<T>
        where T : class
    {
        public static ConversorUnDiscriminador<T, TDiscriminador> ParaDiscriminador<TDiscriminador>
            (string p_discriminador, IDictionary<TDiscriminador, Type> p_tiposPorValor, Type p_tipoPredeterminado = null ) =>
                new ConversorUnDiscriminador<T, TDiscriminador>(p_discriminador, p_tiposPorValor, p_tipoPredeterminado);

        public static ConversorVariosDiscriminadores<T, TDiscriminadores> ParaDiscriminadores<TDiscriminadores>
            (string p_discriminador1, string p_discriminador2, IDictionary<(string, TDiscriminadores)[], Type> p_tiposPorValor, Type p_tipoPredeterminado = null) =>
                new ConversorVariosDiscriminadores<T, TDiscriminadores>(p_discriminador1, p_discriminador2, p_tiposPorValor, p_tipoPredeterminado);
    }

    public class ConversorUnDiscriminador<T, TDiscriminador> : JsonConverter<T>
        where T : class
    {
        private readonly string discriminador;
        private readonly IDictionary<TDiscriminador, Type> tiposPorValor;
        private readonly Type tipoPredeterminado;
        private readonly Func<JsonElement, object> dameValorDiscriminador;

        /// <summary>
        /// Maps each supported discriminator type to a function that reads its JSON value; string
        /// is the only entry, so the constructor rejects any other TDiscriminador with
        /// NotSupportedException.
        /// </summary>
        private readonly Dictionary<Type, Func<JsonElement, object>> valoresDiscriminadorPorTipo = new Dictionary<Type, Func<JsonElement, object>>
        {
            [typeof(string)] = b => b.GetString()
        };

        public ConversorUnDiscriminador(string p_discriminador, IDictionary<TDiscriminador, Type> p_tiposPorValor, Type p_tipoPredeterminado)
        {
            discriminador = p_discriminador;
            tiposPorValor = p_tiposPorValor;
            tipoPredeterminado = p_tipoPredeterminado;
            if (!valoresDiscriminadorPorTipo.TryGetValue(typeof(TDiscriminador), out var dameValorDiscriminador))
            {
                throw new NotSupportedException("Tipo de discriminador no soportado");
            }
            this.dameValorDiscriminador = dameValorDiscriminador;
        }

        public override T Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            if (reader.TokenType == JsonTokenType.Null)
            {
                return null;
            }

            // Utf8JsonReader is a struct, so this copy lets JsonDocument consume the object while
            // the original reader stays at its start for the real deserialization below.
            var reader2 = reader;
            using var documento = JsonDocument.ParseValue(ref reader2);
            var raiz = documento.RootElement;
            // GetProperty throws KeyNotFoundException when the object lacks the discriminator
            // property.
            var valorDiscriminador = raiz.GetProperty(discriminador);
            var discriminadorValor = (TDiscriminador)dameValorDiscriminador(valorDiscriminador);
            if (discriminadorValor != null)
            {
                // Example: with discriminator "tipo" and the map {"A": X}, {"tipo":"A"} is read as
                // X, while {"tipo":"B"} falls back to tipoPredeterminado, or reaches the throw
                // below when no fallback was given.
                if (tiposPorValor.TryGetValue(discriminadorValor, out var tipoParaConvertir))
                {
                    return (T)JsonSerializer.Deserialize(ref reader, tipoParaConvertir, options);
                }
                else if (tipoPredeterminado != null)
                {
                    return (T)JsonSerializer.Deserialize(ref reader, tipoPredeterminado, options);
                }
            }
            // Reached when the discriminator is JSON null, or when its value is unmapped and there
            // is no fallback type.
            throw new NotSupportedException($"{discriminadorValor?.ToString() ?? "<desconocido>"} no puede ser deserializado");
        }

        public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options)
        {
            throw new NotSupportedException("Serialización no soportada");
        }
    }
}
