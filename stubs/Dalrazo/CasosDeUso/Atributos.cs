// Stand-in for the platform's use-case attributes (Dalrazo.CasosDeUso.Atributos).
using System.Net;
using Microsoft.Extensions.DependencyInjection;

namespace Dalrazo.CasosDeUso.Atributos;

/// <summary>Registers the class under the interface and lifetime given; it may stand on several
/// partial declarations of one class.</summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
public class CasoDeUsoAttribute(Type p_tipo, ServiceLifetime p_duracion = ServiceLifetime.Scoped) : Attribute
{
    public Type Tipo { get; } = p_tipo;

    public ServiceLifetime Duracion { get; } = p_duracion;
}

/// <summary>The HTTP status and title an exception answers with.</summary>
[AttributeUsage(AttributeTargets.Class)]
public class RespuestaAttribute(HttpStatusCode p_codigo, string p_titulo, bool p_incluyeDatos) : Attribute
{
    public HttpStatusCode Codigo { get; } = p_codigo;

    public string Titulo { get; } = p_titulo;

    public bool IncluyeDatos { get; } = p_incluyeDatos;
}
