/*
 * Deserializes a polymorphic JSON object of base type T by reading up to two named discriminator
 * properties and looking up a concrete type, falling back to a default type when no entry matches.
 * Read parses a copy of the reader into a JsonDocument to inspect the discriminators, then
 * deserializes the original reader into the chosen type so that the whole object is consumed. Only
 * string discriminator values are supported, and writing throws.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Modelos;
public class ConversorVariosDiscriminadores<T, TDiscriminadores> : JsonConverter<T> where T : class
{
  private readonly string discriminador1;
  private readonly string discriminador2;
  /// <summary>
  /// Each key is an array of (property name, value) pairs, in discriminator 1 then 2 order, holding
  /// only the properties present in the JSON; whether a key matches depends on the equality
  /// comparer of the dictionary passed in.
  /// </summary>
  private readonly IDictionary<(string, TDiscriminadores)[], Type> tiposPorValor;
  private readonly Type tipoPredeterminado;

  private readonly Func<JsonElement, Object> dameValorDiscriminador1;
  private readonly Func<JsonElement, Object> dameValorDiscriminador2;

  private readonly Dictionary<Type, Func<JsonElement, Object>> valoresDiscriminadorPorTipo =
      new()
      {
        { typeof(string),
          p_discriminador => p_discriminador.GetString() }
      };

  public ConversorVariosDiscriminadores(
      string p_discriminador1,
      string p_discriminador2,
      IDictionary<(string, TDiscriminadores)[], Type> p_tiposPorValor,
      Type p_tipoPredeterminado)
  {
    discriminador1 = p_discriminador1;
    discriminador2 = p_discriminador2;
    tiposPorValor = p_tiposPorValor;
    tipoPredeterminado = p_tipoPredeterminado;

    // Only string has a value reader, so any other TDiscriminadores fails here at construction;
    // both discriminators get the same reader.
    if (!valoresDiscriminadorPorTipo.TryGetValue(typeof(TDiscriminadores), out var v_valor))
    {
      throw new NotSupportedException("Tipo de discriminador no soportado");
    }
    else
    {
      dameValorDiscriminador1 = v_valor;
    }

    if (!valoresDiscriminadorPorTipo.TryGetValue(typeof(TDiscriminadores), out v_valor))
    {
      throw new NotSupportedException("Tipo de discriminador no soportado");
    }
    else
    {
      dameValorDiscriminador2 = v_valor;
    }
  }

  public override T Read(
      ref Utf8JsonReader reader,
      Type typeToConvert,
      JsonSerializerOptions options)
  {
    if (reader.TokenType == JsonTokenType.Null) return null;

    // Utf8JsonReader is a struct, so parsing this copy leaves reader at the start of the object
    // for the final Deserialize call.
    Utf8JsonReader v_lector = reader;

    using JsonDocument v_documentoJson = JsonDocument.ParseValue(ref v_lector);
    JsonElement v_objetoJson = v_documentoJson.RootElement;

    (string, TDiscriminadores)[] v_cadenasDiscriminadores =
      new (string, Func<JsonElement, Object>)[]
      {
        (discriminador1, dameValorDiscriminador1), (discriminador2, dameValorDiscriminador2)
      }
      .Where(p_par => v_objetoJson.TryGetProperty(p_par.Item1, out _))
      .Select(p_par =>
      {
        var v_nombre = p_par.Item1;
        // GetString throws for a value that is neither a string nor null.
        var v_valor = (TDiscriminadores)p_par.Item2(v_objetoJson.GetProperty(v_nombre));
        return (v_nombre, v_valor);
      })
      .ToArray();

    // When no entry matches and there is no default type, NotSupportedException is thrown.
    return tiposPorValor.TryGetValue(v_cadenasDiscriminadores, out var v_tipoDeterminado)
            ? (T)JsonSerializer.Deserialize(ref reader, v_tipoDeterminado, options)
            : tipoPredeterminado != null
             ? (T)JsonSerializer.Deserialize(ref reader, tipoPredeterminado, options)
             : throw new NotSupportedException("No puede ser deserializado");
  }

  public override void Write(
      Utf8JsonWriter writer,
      T value,
      JsonSerializerOptions options)
  {
    throw new NotSupportedException();
  }
}
