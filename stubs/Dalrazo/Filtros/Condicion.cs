// Stand-in for the platform's filter condition (Dalrazo.Filtros): parses the syntax the
// controllers document and tests rows against it by property name, ignoring case.
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Filtros;

public class Condicion
{
    // Each term: optional '!', a field name, an operator and a value; '-' joins terms with AND,
    // ',' with OR (AND binds first).
    private static readonly Regex Termino = new(@"^(?<neg>!)?(?<campo>[A-Za-z_][A-Za-z0-9_]*)(?<op>>=|<=|<>|>|<|=)(?<valor>.*)$");

    public record Termino_(bool Negado, string Campo, string Operador, string Valor);

    /// <summary>Alternatives (OR) of conjunctions (AND) of terms.</summary>
    public IReadOnlyList<IReadOnlyList<Termino_>> Alternativas { get; }

    private Condicion(IReadOnlyList<IReadOnlyList<Termino_>> p_alternativas) => Alternativas = p_alternativas;

    public bool EsVacia => Alternativas.Count == 0;

    public static Condicion Crea(string? p_texto = null)
    {
        if (string.IsNullOrWhiteSpace(p_texto)) return new Condicion([]);
        var alternativas = new List<IReadOnlyList<Termino_>>();
        foreach (var alternativa in p_texto.Split(','))
        {
            var terminos = new List<Termino_>();
            foreach (var trozo in DivideY(alternativa))
            {
                var m = Termino.Match(trozo.Trim());
                if (!m.Success) throw new ParametrosIncorrectosException($"Filtro no válido: '{trozo}'");
                terminos.Add(new Termino_(m.Groups["neg"].Success, m.Groups["campo"].Value, m.Groups["op"].Value, m.Groups["valor"].Value));
            }
            alternativas.Add(terminos);
        }
        return new Condicion(alternativas);
    }

    // A '-' starts a new term only when what follows it reads as "field operator"; otherwise it
    // belongs to the value (dates, negative numbers, codes such as SIN-DETERMINAR).
    private static IEnumerable<string> DivideY(string p_texto)
    {
        var inicio = 0;
        for (var i = 0; i < p_texto.Length; i++)
        {
            if (p_texto[i] == '-' && i > inicio && Regex.IsMatch(p_texto.Substring(i + 1), @"^!?[A-Za-z_][A-Za-z0-9_]*(>=|<=|<>|>|<|=)"))
            {
                yield return p_texto.Substring(inicio, i - inicio);
                inicio = i + 1;
            }
        }
        yield return p_texto.Substring(inicio);
    }

    /// <summary>True when the row meets the condition; a field the row lacks is a bad filter.</summary>
    public bool Cumple(object p_fila)
    {
        if (EsVacia) return true;
        return Alternativas.Any(y => y.All(t => CumpleTermino(p_fila, t)));
    }

    private static bool CumpleTermino(object p_fila, Termino_ p_termino)
    {
        var propiedad = Propiedad(p_fila.GetType(), p_termino.Campo)
            ?? throw new ParametrosIncorrectosException($"Campo de filtro desconocido: '{p_termino.Campo}'");
        var valorFila = propiedad.GetValue(p_fila);
        var comparacion = Compara(valorFila, p_termino.Valor, propiedad.PropertyType);
        var cumple = p_termino.Operador switch
        {
            "=" => comparacion == 0,
            "<>" => comparacion != 0,
            ">" => comparacion > 0,
            "<" => comparacion < 0,
            ">=" => comparacion >= 0,
            _ => comparacion <= 0,
        };
        return p_termino.Negado ? !cumple : cumple;
    }

    internal static PropertyInfo? Propiedad(Type p_tipo, string p_nombre) =>
        p_tipo.GetProperty(p_nombre, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);

    private static int Compara(object? p_valorFila, string p_texto, Type p_tipo)
    {
        var tipo = Nullable.GetUnderlyingType(p_tipo) ?? p_tipo;
        if (p_valorFila is null) return string.IsNullOrEmpty(p_texto) ? 0 : -1;
        if (tipo == typeof(string)) return string.Compare((string)p_valorFila, p_texto, StringComparison.OrdinalIgnoreCase);
        try
        {
            object valor = tipo == typeof(DateTime)
                ? DateTime.Parse(p_texto, CultureInfo.InvariantCulture)
                : tipo.IsEnum ? Enum.Parse(tipo, p_texto, true)
                : Convert.ChangeType(p_texto, tipo, CultureInfo.InvariantCulture);
            return ((IComparable)p_valorFila).CompareTo(valor);
        }
        catch (Exception e) when (e is FormatException or InvalidCastException or ArgumentException or OverflowException)
        {
            throw new ParametrosIncorrectosException($"Valor de filtro no válido: '{p_texto}'");
        }
    }
}
