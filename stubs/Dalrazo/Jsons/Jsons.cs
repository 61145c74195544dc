// Stand-in for the platform's JSON helpers (Dalrazo.Jsons.*): the date converter and the RFC 6902
// JSON Patch operation, whose value reaches the module as a plain CLR value.
using System.Globalization;
using System.Runtime.Serialization;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;

namespace Dalrazo.Jsons.Conversores
{
    /// <summary>Dates as yyyy-MM-dd.</summary>
    public class ConversorDate : JsonConverter<DateTime>
    {
        public override DateTime Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) =>
            DateTime.Parse(reader.GetString()!, CultureInfo.InvariantCulture);

        public override void Write(Utf8JsonWriter writer, DateTime value, JsonSerializerOptions options) =>
            writer.WriteStringValue(value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
    }
}

namespace Dalrazo.Jsons.Modelos
{
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public enum TipoDeOperacion { add, remove, replace, move, copy, test }

    /// <summary>One RFC 6902 operation.</summary>
    [JsonConverter(typeof(ConversorJsonPatchOperacion))]
    public class JsonPatchOperacion
    {
        public TipoDeOperacion Op { get; set; }

        public string Path { get; set; } = "";

        public object? Value { get; set; }

        public string? From { get; set; }

        public static JsonPatchOperacion Replace(string p_ruta, object? p_valor) => new() { Op = TipoDeOperacion.replace, Path = p_ruta, Value = p_valor };

        public static JsonPatchOperacion Add(string p_ruta, object? p_valor) => new() { Op = TipoDeOperacion.add, Path = p_ruta, Value = p_valor };

        public static JsonPatchOperacion Remove(string p_ruta) => new() { Op = TipoDeOperacion.remove, Path = p_ruta };
    }

    /// <summary>Reads the value as string, DateTime (ISO dates), int (whole numbers), decimal,
    /// bool, IDictionary&lt;string, object&gt; or object[]; writes it back as JSON.</summary>
    public class ConversorJsonPatchOperacion : JsonConverter<JsonPatchOperacion>
    {
        private static readonly Regex Fecha = new(@"^\d{4}-\d{2}-\d{2}(T[0-9:.]+(Z|[+-]\d{2}:\d{2})?)?$");

        public override JsonPatchOperacion Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            using var documento = JsonDocument.ParseValue(ref reader);
            var raiz = documento.RootElement;
            string? Texto(string p_nombre) =>
                raiz.EnumerateObject().Where(p => p.Name.Equals(p_nombre, StringComparison.OrdinalIgnoreCase)).Select(p => p.Value.GetString()).FirstOrDefault();
            if (!Enum.TryParse<TipoDeOperacion>(Texto("op"), true, out var op))
                throw new JsonException("Operación JSON Patch no válida");
            var valor = raiz.EnumerateObject().FirstOrDefault(p => p.Name.Equals("value", StringComparison.OrdinalIgnoreCase));
            return new JsonPatchOperacion
            {
                Op = op,
                Path = Texto("path") ?? throw new JsonException("Falta 'path'"),
                From = Texto("from"),
                Value = valor.Value.ValueKind == JsonValueKind.Undefined ? null : Valor(valor.Value),
            };
        }

        public static object? Valor(JsonElement p_elemento) => p_elemento.ValueKind switch
        {
            JsonValueKind.String when Fecha.IsMatch(p_elemento.GetString()!) => DateTime.Parse(p_elemento.GetString()!, CultureInfo.InvariantCulture),
            JsonValueKind.String => p_elemento.GetString(),
            JsonValueKind.Number when p_elemento.TryGetInt32(out var entero) => entero,
            JsonValueKind.Number => p_elemento.GetDecimal(),
            JsonValueKind.True => true,
            JsonValueKind.False => false,
            JsonValueKind.Object => p_elemento.EnumerateObject().ToDictionary(p => p.Name, p => Valor(p.Value)!, StringComparer.OrdinalIgnoreCase) as IDictionary<string, object>,
            JsonValueKind.Array => p_elemento.EnumerateArray().Select(Valor).ToArray(),
            _ => null,
        };

        public override void Write(Utf8JsonWriter writer, JsonPatchOperacion value, JsonSerializerOptions options)
        {
            writer.WriteStartObject();
            writer.WriteString("op", value.Op.ToString());
            writer.WriteString("path", value.Path);
            if (value.From is not null) writer.WriteString("from", value.From);
            if (value.Op is not TipoDeOperacion.remove)
            {
                writer.WritePropertyName("value");
                JsonSerializer.Serialize(writer, value.Value, options);
            }
            writer.WriteEndObject();
        }
    }
}
