/*
 * Converts Markdown text to HTML with a Markdig pipeline that enables emphasis extras, pipe
 * tables, citations, custom containers, generic attributes, figures, SmartyPants, emoji and
 * footnotes, and can optionally reduce that HTML to its text content with HtmlAgilityPack. The
 * pipeline is built anew on each call, so the singleton keeps no state between calls.
 */
using Markdig;
using Markdig.Extensions.AutoIdentifiers;
using Markdig.Extensions.EmphasisExtras;
using Markdig.Extensions.Tables;
using Markdig.Extensions.Yaml;
using Markdig.Renderers;
using Markdig.Syntax;
using HtmlAgilityPack;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Inyecciones.Atributos;
using System.IO;

namespace Dalrazo.Api.Modulo.B2B.Servicios;

[Servicio(typeof(IMarkdown), ServiceLifetime.Singleton)]
public class Markdown : IMarkdown
{
#region Funciones públicas
    public string DameTextoPlano(string p_markdown, bool p_textoSinFormatea = false)
    {
        string? vv_markdown = p_markdown;

        var pipelineMarkDig = new MarkdownPipelineBuilder()
            .UseEmphasisExtras(EmphasisExtraOptions.Default)
            .UsePipeTables()
            .UseCitations()
            .UseCustomContainers()
            .UseGenericAttributes()
            .UseFigures()
            .UseSmartyPants()
            .UseEmojiAndSmiley(true)
            .UseFootnotes()
            .Build();
        // A null input becomes an empty string, so parsing yields an empty document and the result
        // is an empty string.
        vv_markdown ??= "";
        var documentMarkdown = global::Markdig.Markdown.Parse(vv_markdown, pipelineMarkDig);

        StringWriter writer = new();
        var docHtmlMarkDig = new HtmlRenderer(writer);
        // Setup registers the pipeline's extension renderers on this HtmlRenderer, so that nodes
        // such as tables and footnotes render through the pipeline's extensions.
        pipelineMarkDig.Setup(docHtmlMarkDig);
        docHtmlMarkDig.Render(documentMarkdown);

        string htmlString = writer.ToString();
            
        // When true, InnerText joins the text of every node and drops the tags; otherwise the HTML
        // itself is returned.
        if (p_textoSinFormatea) {
            HtmlDocument doc = new();
            doc.LoadHtml(htmlString);
            return doc.DocumentNode.InnerText;
        }

        return htmlString;
    }
#endregion
}
