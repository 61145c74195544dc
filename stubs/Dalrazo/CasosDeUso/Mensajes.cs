// Stand-in for the platform's message helper (Dalrazo.CasosDeUso.Excepciones): fills the {0}, {1} …
// placeholders of a resource message.
namespace Dalrazo.CasosDeUso.Excepciones;

public static class Mensajes
{
    public static string Sustituye(this string p_mensaje, params object?[] p_valores) => string.Format(p_mensaje, p_valores);
}
