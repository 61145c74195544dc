// Stand-in for the platform's string and enum helpers (Dalrazo.Utilidades).
using System.Reflection;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;

namespace Dalrazo.Utilidades;

public static class InterpolacionDeCadenas
{
    /// <summary>Replaces each {Nombre} with the value of the pair of that name, ignoring case;
    /// an unknown name is left empty, so that one template serves callers that name their values
    /// differently (the cart and the offer confirmations).</summary>
    public static string Interpola(string p_texto, IEnumerable<(string Nombre, object Valor)> p_valores)
    {
        var valores = p_valores.GroupBy(p => p.Nombre, StringComparer.OrdinalIgnoreCase)
            .ToDictionary(g => g.Key, g => g.First().Valor, StringComparer.OrdinalIgnoreCase);
        return Regex.Replace(p_texto, @"\{([A-Za-z_][A-Za-z0-9_]*)\}",
            m => valores.TryGetValue(m.Groups[1].Value, out var v) ? Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture) ?? "" : "");
    }

    /// <summary>The pairs are the public properties of the object.</summary>
    public static string Interpola(string p_texto, object p_valores) => Interpola(p_texto, Pares(p_valores));

    public static (string, string) Interpola(object p_valores, string p_asunto, string p_cuerpo)
    {
        var pares = Pares(p_valores).ToArray();
        return (Interpola(p_asunto, pares), Interpola(p_cuerpo, pares));
    }

    private static IEnumerable<(string, object)> Pares(object p_valores) =>
        p_valores.GetType().GetProperties().Select(p => (p.Name, p.GetValue(p_valores)!));
}

public static class Enumeradores
{
    /// <summary>The [EnumMember(Value)] of the member, else its name.</summary>
    public static string ValorEnum(this Enum p_valor) =>
        p_valor.GetType().GetField(p_valor.ToString())?.GetCustomAttribute<EnumMemberAttribute>()?.Value ?? p_valor.ToString();

    /// <summary>The same, called by its simple name through <c>using static</c>.</summary>
    public static string ValorEnum<T>(T p_valor) where T : Enum => ValorEnum((Enum)p_valor);
}

public static class StringExtensiones
{
    /// <summary>True for null or for a text or sequence with no elements.</summary>
    public static bool IsNullOrEmpty<T>(this IEnumerable<T>? p_valores) => p_valores is null || !p_valores.Any();
}
