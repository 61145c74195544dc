// Stand-in for the platform's JSON Patch helpers (Dalrazo.Jsons.Modelos.JsonPatch): reading the
// value that a patch sets at a path.
using System.Globalization;

namespace Dalrazo.Jsons.Modelos;

public static class JsonPatch
{
    /// <summary>The last add or replace of the path (case ignored): whether there is one, the
    /// operation and its value as T (whole numbers arrive as int and become decimal …).</summary>
    public static (bool existe, JsonPatchOperacion? operacion, T? actual) Extrae<T>(IEnumerable<JsonPatchOperacion>? p_operaciones, string p_ruta)
    {
        var v_operacion = (p_operaciones ?? [])
            .LastOrDefault(o => o.Op is TipoDeOperacion.add or TipoDeOperacion.replace
                && string.Equals(o.Path, p_ruta, StringComparison.OrdinalIgnoreCase));
        if (v_operacion is null)
        {
            return (false, null, default);
        }
        var v_tipo = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
        var v_valor = v_operacion.Value is null || v_tipo.IsInstanceOfType(v_operacion.Value)
            ? v_operacion.Value
            : Convert.ChangeType(v_operacion.Value, v_tipo, CultureInfo.InvariantCulture);
        return (true, v_operacion, (T?)v_valor);
    }
}
