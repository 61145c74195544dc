// Stand-in for the platform's sort order (Dalrazo.Filtros): "campo:asc,campo2:desc" or
// "-campo" (descending); later keys break ties of the earlier ones.
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Filtros;

public class Ordenacion
{
    public IReadOnlyList<(string Campo, bool Descendente)> Claves { get; }

    private Ordenacion(IReadOnlyList<(string, bool)> p_claves) => Claves = p_claves;

    public static Ordenacion Crea(string? p_texto = null)
    {
        if (string.IsNullOrWhiteSpace(p_texto)) return new Ordenacion([]);
        return new Ordenacion(p_texto.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
            .Select(p_clave =>
            {
                var partes = p_clave.Split(':');
                var campo = partes[0].TrimStart('-', '+');
                var sentido = partes.Length > 1 ? partes[1].ToLowerInvariant() : (p_clave.StartsWith('-') ? "desc" : "asc");
                if (campo.Length == 0 || sentido is not ("asc" or "desc"))
                    throw new ParametrosIncorrectosException($"Orden no válido: '{p_clave}'");
                return (campo, sentido == "desc");
            }).ToArray());
    }

    /// <summary>Sorts rows by their properties of the named fields, ignoring case.</summary>
    public IEnumerable<T> Ordena<T>(IEnumerable<T> p_filas)
    {
        IOrderedEnumerable<T>? ordenadas = null;
        foreach (var (campo, descendente) in Claves)
        {
            var propiedad = Condicion.Propiedad(typeof(T), campo)
                ?? throw new ParametrosIncorrectosException($"Campo de orden desconocido: '{campo}'");
            Func<T, object?> clave = p_fila => propiedad.GetValue(p_fila);
            var comparador = Comparer<object?>.Create((a, b) =>
                a is string sa && b is string sb ? string.Compare(sa, sb, StringComparison.OrdinalIgnoreCase) : Comparer<object?>.Default.Compare(a, b));
            ordenadas = ordenadas is null
                ? (descendente ? p_filas.OrderByDescending(clave, comparador) : p_filas.OrderBy(clave, comparador))
                : (descendente ? ordenadas.ThenByDescending(clave, comparador) : ordenadas.ThenBy(clave, comparador));
        }
        return ordenadas ?? p_filas;
    }
}
