// Stand-in for the platform's validation rule engine (Dalrazo.Validaciones): a builder of rules
// that route JSON Patch operations, by kind and path, to handlers that derive further operations
// (descriptions, prices …). Parchea returns only the derived operations, never the incoming ones.
using System.Collections;
using System.Globalization;
using System.Linq.Expressions;
using System.Reflection;
using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Validaciones;

/// <summary>A rule handler: the model as the client sent it and one operation; lazily yields the
/// operations it derives.</summary>
public delegate IEnumerable<JsonPatchOperacion> Manejador<in T>(T p_modelo, JsonPatchOperacion p_operacion);

/// <summary>A rule: its path from the model's root, and its handlers of the whole model; a check
/// (Comprobacion) sees only the operations the client sends, not the ones the rules derive.</summary>
internal sealed record ReglaDeParcheo(string[] Patron, Manejador<object>? Modifica, Manejador<object>? Crea, bool Comprobacion = false);

public static class Parcheador
{
    /// <summary>Starts the rules of a model of type T.</summary>
    public static CreadorDeParcheador<T> Para<T>() => new();
}

/// <summary>The rules of a model of type T.</summary>
public class CreadorDeParcheador<T> : CreadorDeParcheador<T, T>
{
    public CreadorDeParcheador() : base([])
    {
    }
}

/// <summary>
/// The rules of the parts TElemento of a model TRaiz (the model itself, or the items of one of its
/// collections). Paths are JSON pointers made of the lower-case property names; a `?` segment
/// matches one index segment (a number or `-`). `add` goes to the creation handler, `replace` to
/// the modification handler (to the one given when only one is given); `remove` and the rest reach
/// no handler. Every handler gets the whole model and the operation's whole path; a check given as
/// a function of the part gets the part the operation is in.
/// </summary>
public partial class CreadorDeParcheador<TRaiz, TElemento>
{
    /// <summary>Beyond this depth derived operations are no longer fed back (loop guard).</summary>
    private const int ProfundidadMaxima = 16;

    /// <summary>The path of the part from the root, `?` for the item's index.</summary>
    private readonly string[] prefijo;
    private readonly List<ReglaDeParcheo> reglas = [];
    private bool recursivo;

    internal CreadorDeParcheador(string[] p_prefijo)
    {
        prefijo = p_prefijo;
    }

    /// <summary>Derived operations go back through the rules, so a derived change can derive more.</summary>
    public CreadorDeParcheador<TRaiz, TElemento> Recursivo()
    {
        recursivo = true;
        return this;
    }

    /// <summary>
    /// Rules of the repeated parts: the builder it gets serves the same part (its `En` and `Trata`
    /// rules join these ones), or with `Para&lt;TItem&gt;()` the items of one of its collections.
    /// </summary>
    public CreadorDeParcheador<TRaiz, TElemento> Repite<TItem>(Func<CreadorDeParcheador<TRaiz, TElemento>, CreadorDeParcheador<TRaiz, TItem>> p_reglas)
    {
        var v_hijo = new CreadorDeParcheador<TRaiz, TElemento>(prefijo);
        var v_resultado = p_reglas(v_hijo);
        reglas.AddRange(v_hijo.reglas);
        recursivo |= v_hijo.recursivo;
        if (!ReferenceEquals(v_resultado, v_hijo))
        {
            reglas.AddRange(v_resultado.reglas);
            recursivo |= v_resultado.recursivo;
        }
        return this;
    }

    /// <summary>The items of the collection of TElemento whose items are TItem.</summary>
    public CreadorDeParcheador<TRaiz, TItem> Para<TItem>()
    {
        var v_coleccion = typeof(TElemento).GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .FirstOrDefault(p => TipoDeElemento(p.PropertyType) == typeof(TItem))
            ?? throw new InvalidOperationException($"{typeof(TElemento).Name} no tiene una colección de {typeof(TItem).Name}");
        return new CreadorDeParcheador<TRaiz, TItem>([.. prefijo, v_coleccion.Name.ToLowerInvariant(), "?"]);
    }

    /// <summary>One handler for every add or replace of the selected field; for a collection, of
    /// its items (`/lineas/?`, `/lineas/-`).</summary>
    public CreadorDeParcheador<TRaiz, TElemento> En<TCampo>(Expression<Func<TElemento, TCampo>> p_campo, Manejador<TRaiz> p_manejador) =>
        Trata(p_campo, p_manejador, p_manejador);

    /// <summary>One handler for every add or replace at a path below the part (`?` for any index).</summary>
    public CreadorDeParcheador<TRaiz, TElemento> En(string p_ruta, Manejador<TRaiz> p_manejador) =>
        Agrega(Segmentos(p_ruta), p_manejador, p_manejador);

    /// <summary>The selected field (for a collection, its items): replace → p_modifica, add →
    /// p_crea (p_modifica when there is none).</summary>
    public CreadorDeParcheador<TRaiz, TElemento> Trata<TCampo>(Expression<Func<TElemento, TCampo>> p_campo, Manejador<TRaiz> p_modifica, Manejador<TRaiz>? p_crea = null) =>
        Agrega(Campo(p_campo), p_modifica, p_crea ?? p_modifica);

    /// <summary>As Trata, where the change only needs a check on the part (a read-only field
    /// throws) and derives nothing.</summary>
    public CreadorDeParcheador<TRaiz, TElemento> Trata<TCampo>(Expression<Func<TElemento, TCampo>> p_campo, Func<TElemento, object?> p_modifica, Manejador<TRaiz>? p_crea = null) =>
        p_crea is null
            ? Agrega(Campo(p_campo), Comprueba(p_modifica), Comprueba(p_modifica), true)
            : Agrega(Campo(p_campo), Comprueba(p_modifica), null, true).Agrega(Campo(p_campo), null, p_crea);

    /// <summary>As Trata, where adding the field only needs a check on the part.</summary>
    public CreadorDeParcheador<TRaiz, TElemento> Trata<TCampo>(Expression<Func<TElemento, TCampo>> p_campo, Manejador<TRaiz> p_modifica, Func<TElemento, object?> p_crea) =>
        Agrega(Campo(p_campo), p_modifica, null).Agrega(Campo(p_campo), null, Comprueba(p_crea), true);

    /// <summary>As Trata by field, at an explicit path below the part.</summary>
    public CreadorDeParcheador<TRaiz, TElemento> Trata<TCampo>(Expression<Func<TElemento, TCampo>> p_campo, string p_ruta, Manejador<TRaiz> p_modifica, Manejador<TRaiz>? p_crea = null)
    {
        var v_segmentos = Segmentos(p_ruta);
        if (EsColeccion(typeof(TCampo)))
        {
            v_segmentos = [.. v_segmentos, "?"];
        }
        return Agrega(v_segmentos, p_modifica, p_crea ?? p_modifica);
    }

    /// <summary>Runs the operations through the rules and returns only the derived ones, in the
    /// order they were derived (each followed by what it derives when recursive).</summary>
    public JsonPatchOperacion[] Parchea(TRaiz p_modelo, IEnumerable<JsonPatchOperacion> p_operaciones)
    {
        var v_derivadas = new List<JsonPatchOperacion>();
        var v_vistas = new HashSet<string>();
        foreach (var v_operacion in p_operaciones)
        {
            Procesa(p_modelo!, v_operacion, 0, v_derivadas, v_vistas);
        }
        return [.. v_derivadas];
    }

    private void Procesa(object p_modelo, JsonPatchOperacion p_operacion, int p_profundidad, List<JsonPatchOperacion> p_derivadas, HashSet<string> p_vistas)
    {
        // Loop guard: an operation already seen (kind, path, value) is not handled again.
        if (p_profundidad > ProfundidadMaxima || !p_vistas.Add(Clave(p_operacion)))
        {
            return;
        }
        var v_ruta = Segmentos(p_operacion.Path);
        foreach (var v_regla in reglas)
        {
            var v_manejador = p_operacion.Op switch
            {
                TipoDeOperacion.add => v_regla.Crea,
                TipoDeOperacion.replace => v_regla.Modifica,
                _ => null,
            };
            // A derived operation is the rules' own: it goes back through the handlers, not the checks.
            if (v_manejador is null || (v_regla.Comprobacion && p_profundidad > 0) || !Coincide(v_regla.Patron, v_ruta))
            {
                continue;
            }
            foreach (var v_derivada in v_manejador(p_modelo, ConIndice(p_modelo, p_operacion, v_ruta)))
            {
                p_derivadas.Add(v_derivada);
                if (recursivo)
                {
                    Procesa(p_modelo, v_derivada, p_profundidad + 1, p_derivadas, p_vistas);
                }
            }
        }
    }

    private CreadorDeParcheador<TRaiz, TElemento> Agrega(string[] p_relativa, Manejador<TRaiz>? p_modifica, Manejador<TRaiz>? p_crea, bool p_comprobacion = false)
    {
        reglas.Add(new ReglaDeParcheo(
            [.. prefijo, .. p_relativa],
            p_modifica is null ? null : (m, o) => p_modifica((TRaiz)m, o),
            p_crea is null ? null : (m, o) => p_crea((TRaiz)m, o),
            p_comprobacion));
        return this;
    }

    /// <summary>A check of the part the operation is in, as a handler that derives nothing.</summary>
    private Manejador<TRaiz> Comprueba(Func<TElemento, object?> p_comprobacion) => (m, o) =>
    {
        p_comprobacion((TElemento)LeeRuta(m, Segmentos(o.Path).Take(prefijo.Length))!);
        return [];
    };

    /// <summary>An `add` that ends in `-` gets the index the item will take, so that the handler's
    /// paths point at the new item.</summary>
    private static JsonPatchOperacion ConIndice(object p_modelo, JsonPatchOperacion p_operacion, string[] p_ruta)
    {
        if (p_operacion.Op != TipoDeOperacion.add || p_ruta.Length == 0 || p_ruta[^1] != "-")
        {
            return p_operacion;
        }
        var v_lista = LeeRuta(p_modelo, p_ruta.Take(p_ruta.Length - 1)) as ICollection;
        return new JsonPatchOperacion
        {
            Op = p_operacion.Op,
            Path = Une([.. p_ruta.Take(p_ruta.Length - 1), (v_lista?.Count ?? 0).ToString(CultureInfo.InvariantCulture)]),
            Value = p_operacion.Value,
            From = p_operacion.From,
        };
    }

    private static bool Coincide(string[] p_patron, string[] p_ruta) =>
        p_patron.Length == p_ruta.Length
        && p_patron.Zip(p_ruta).All(p => p.First == "?"
            ? p.Second == "-" || int.TryParse(p.Second, NumberStyles.None, CultureInfo.InvariantCulture, out _)
            : string.Equals(p.First, p.Second, StringComparison.OrdinalIgnoreCase));

    private static object? LeeRuta(object? p_modelo, IEnumerable<string> p_segmentos)
    {
        var v_actual = p_modelo;
        foreach (var v_segmento in p_segmentos)
        {
            v_actual = v_actual switch
            {
                null => null,
                IDictionary<string, object> d => d.FirstOrDefault(p => string.Equals(p.Key, v_segmento, StringComparison.OrdinalIgnoreCase)).Value,
                IList l when int.TryParse(v_segmento, out var i) => i < l.Count ? l[i] : null,
                _ => v_actual.GetType().GetProperty(v_segmento, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase)?.GetValue(v_actual),
            };
        }
        return v_actual;
    }

    private static string Clave(JsonPatchOperacion p_operacion) =>
        $"{p_operacion.Op}|{p_operacion.Path.ToLowerInvariant()}|{Convert.ToString(p_operacion.Value, CultureInfo.InvariantCulture)}";

    private static string[] Segmentos(string? p_ruta) =>
        string.IsNullOrEmpty(p_ruta) || p_ruta == "/" ? [] : p_ruta.TrimStart('/').Split('/').Select(s => s.Replace("~1", "/").Replace("~0", "~")).ToArray();

    private static string Une(IEnumerable<string> p_segmentos) =>
        string.Concat(p_segmentos.Select(s => "/" + s.Replace("~", "~0").Replace("/", "~1")));

    private static Type? TipoDeElemento(Type p_tipo) =>
        p_tipo == typeof(string) ? null
        : p_tipo.IsArray ? p_tipo.GetElementType()
        : p_tipo.GetInterfaces().Append(p_tipo).FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>))?.GetGenericArguments()[0];

    private static bool EsColeccion(Type p_tipo) => TipoDeElemento(p_tipo) is not null;

    /// <summary>The path of a field of the part (`x => x.Campo`); a collection's path ends in `?`.</summary>
    private static string[] Campo<TCampo>(Expression<Func<TElemento, TCampo>> p_campo)
    {
        var v_cuerpo = p_campo.Body is UnaryExpression { NodeType: ExpressionType.Convert } u ? u.Operand : p_campo.Body;
        var v_nombres = new Stack<string>();
        while (v_cuerpo is MemberExpression m)
        {
            v_nombres.Push(m.Member.Name.ToLowerInvariant());
            v_cuerpo = m.Expression;
        }
        if (v_nombres.Count == 0)
        {
            throw new ArgumentException("Se espera un campo del modelo", nameof(p_campo));
        }
        string[] v_ruta = [.. v_nombres];
        return EsColeccion(typeof(TCampo)) ? [.. v_ruta, "?"] : v_ruta;
    }
}
