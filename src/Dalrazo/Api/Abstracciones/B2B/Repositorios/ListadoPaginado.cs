namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

/// <summary>One page of a list and the numbers of the first, previous, next and last pages (null
/// where there is none).</summary>
public record ListadoPaginado<T>(IEnumerable<T> Elementos, int? PaginaPrimera, int? PaginaAnterior, int? PaginaSiguiente, int? PaginaUltima);
