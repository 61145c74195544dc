// Stand-in for the platform's use-case exceptions (Dalrazo.CasosDeUso.Excepciones); the host maps
// each to its HTTP status.
namespace Dalrazo.CasosDeUso.Excepciones;

public class ParametrosIncorrectosException(string? descripcion = null) : Exception(descripcion ?? "Parámetros incorrectos");

public class NoAutorizadoException(string? p_mensaje = null) : Exception(p_mensaje ?? "No autorizado");

public class NoPermitidoException(string? p_mensaje = null) : Exception(p_mensaje ?? "No permitido");

public class NoExisteException(string? p_mensaje = null) : Exception(p_mensaje ?? "No existe");

public class NoDisponibleException(string? p_mensaje = null) : Exception(p_mensaje ?? "No disponible");

