namespace Dalrazo.Api.Abstracciones.B2B.Servicios;

public interface IMarkdown
{
    /// <summary>The Markdown as HTML, or as plain text when asked.</summary>
    string DameTextoPlano(string p_markdown, bool p_textoSinFormatea = false);
}
