// Stand-in for the platform's use-case exceptions (Dalrazo.CasosDeUso.Excepciones); the host maps
// each to its HTTP status.
namespace Dalrazo.CasosDeUso.Excepciones;

public class ParametrosIncorrectosException(string? p_mensaje = null) : Exception(p_mensaje ?? "Parámetros incorrectos");

public class NoAutorizadoException(string? p_mensaje = null) : Exception(p_mensaje ?? "No autorizado");

public class NoPermitidoException(string? p_mensaje = null) : Exception(p_mensaje ?? "No permitido");

public class NoExisteException(string? p_mensaje = null) : Exception(p_mensaje ?? "No existe");

public class NoDisponibleException(string? p_mensaje = null) : Exception(p_mensaje ?? "No disponible");

/// <summary>The exception messages of the resources carry numbered placeholders ({0}, {1}…).</summary>
public static class Mensajes
{
    /// <summary>The message with its placeholders filled with the values, in order.</summary>
    public static string Sustituye(this string p_mensaje, params object?[] p_valores) =>
        string.Format(System.Globalization.CultureInfo.CurrentCulture, p_mensaje, p_valores);
}
