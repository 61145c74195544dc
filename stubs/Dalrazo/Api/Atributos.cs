// Stand-in for the platform's OpenAPI attributes (Dalrazo.Api.Atributos).
namespace Dalrazo.Api.Atributos;

/// <summary>An OpenAPI extension (x-…) of the class or action.</summary>
[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
public class ExtensionOpenApiAttribute(string Clave, string Valor) : Attribute
{
    public string Clave { get; } = Clave;

    public string Valor { get; } = Valor;
}
