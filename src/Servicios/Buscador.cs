/*
 * Keeps a full-text Lucene index of articles for one company group, company and culture, and
 * answers paged searches over it. The constructor opens the index folder for that combination and
 * holds one writer for the instance's lifetime. Indexar rebuilds the whole index from the article
 * repository in pages, and Busca reads through a reader taken from that same writer.
 * GeneraVistaPrevia builds highlighted snippets for each hit, and Dispose releases the analyzer
 * and the writer.
 */
using Lucene.Net.Analysis.Es;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.QueryParsers.Classic;
using Lucene.Net.Search;
using Lucene.Net.Store;
using Lucene.Net.Util;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Api.Modulo.B2B.Configuracion;
using Dalrazo.Bd.Servicios;
using Dalrazo.Filtros;
using System.Linq;
using Lucene.Net.Search.Highlight;
using Lucene.Net.Analysis;
using System.IO;

namespace Dalrazo.Api.Modulo.B2B.Servicios;

public class Buscador: IBuscador, IDisposable
{
    private readonly LuceneVersion version;
    private readonly SpanishAnalyzer analizador;
    private readonly IndexWriter indexWriter;
    private readonly IRepositorioDeArticulos repositorioDeArticulos;
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly string empgrupo_cod;
    private readonly string emp_cod;
    private readonly string cultureInfo;
    private readonly IMarkdown markdown;

    public Buscador(
        IRepositorioDeArticulos p_repositorioDeArticulos, 
        string p_empgrupo_cod,
        string p_emp_cod, 
        string p_cultureInfo,
        IUnidadDeTrabajo p_unidadDeTrabajo, 
        OpcionesBuscador p_opcionesBuscador,
        IMarkdown p_markdown)
    {
        repositorioDeArticulos = p_repositorioDeArticulos;
        unidadDeTrabajo = p_unidadDeTrabajo;
        empgrupo_cod = p_empgrupo_cod;
        emp_cod = p_emp_cod;
        cultureInfo = p_cultureInfo;

        version = LuceneVersion.LUCENE_48;
        var analyzer = new SpanishAnalyzer(version);
        // Each group, company and culture gets its own folder under the configured root, e.g.
        // Ruta/G1/E1/es-ES, and OpenMode.CREATE makes the writer start a new index there,
        // replacing any existing one.
        var directory = FSDirectory.Open(Path.Combine(p_opcionesBuscador.Ruta, p_empgrupo_cod, p_emp_cod, p_cultureInfo));
        var config = new IndexWriterConfig(version, analyzer) { OpenMode = OpenMode.CREATE };
        var indexWriter = new IndexWriter(directory, config);

        this.analizador = analyzer;
        this.indexWriter = indexWriter;
        this.markdown = p_markdown;
    }

    public void Dispose()
    {
        this.analizador.Dispose();
        this.indexWriter.Dispose();
    }

    public void Indexar()
    {
        // One rebuild at a time: the start-up rebuild and a requested one share this writer.
        lock (indexWriter) IndexarArticulos(empgrupo_cod, emp_cod, cultureInfo);
    }

    private void IndexarArticulos(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_cultureInfo)
    {
        // The rebuild starts from an empty index, so articles no longer returned by the repository
        // drop out.
        indexWriter.DeleteAll();

        var paginaActual = 1;
        IEnumerable<IRepositorioDeArticulos.ArticuloIndexa> datos;
        do
         {
            // Pages of 100 articles ordered by description, starting at page 1, each fetched
            // through its own unit-of-work call; the loop stops on the first empty page, so the
            // final query always returns nothing.
            datos = unidadDeTrabajo.Ejecuta(() => repositorioDeArticulos.DameListaArticuloIndexa(
                                               p_empgrupo_cod,
                                               p_emp_cod,
                                               p_cultureInfo,
                                               "L",
                                               Condicion.Crea(null),
                                               Ordenacion.Crea("gaart_des:asc"),
                                               paginaActual,
                                               100));
            foreach (var a in datos)
            {
                IndexaArticulo(a);
            }

            paginaActual++;
        } while (datos.Any());

        // Nothing is committed until every page has been added.
        indexWriter.Commit();
    }

    void IndexaArticulo(IRepositorioDeArticulos.ArticuloIndexa p_articulo)
    {
        var doc = new Document();
        // The code is always indexed and weighted double the name and detail.
        doc.Add(
            new TextField("Codigo", p_articulo.Gaart_cod, Field.Store.YES)
            {
                Boost = 2
            });
        if(p_articulo.Gaart_des != null)
        {
            doc.Add(
                new TextField("Nombre", p_articulo.Gaart_des , Field.Store.YES)
                {
                    Boost = 1
                });
        }
        if (p_articulo.Gaartdes_des != null || p_articulo.Gaartdes_des_md != null)
        {
            // The markdown variant wins when both exist, and either one is converted to plain text
            // before indexing.
            var texto = p_articulo.Gaartdes_des_md is not null 
                ? markdown.DameTextoPlano(p_articulo.Gaartdes_des_md, true)
                : markdown.DameTextoPlano(p_articulo.Gaartdes_des, true);
            doc.Add(
                new TextField("Detalle", texto, Field.Store.YES)
                {
                    Boost = 1
                });
        }
        if (p_articulo.Imagen != null)
        {
            // StoredField keeps the image for results without making it searchable.
            doc.Add(
                new StoredField("Imagen", p_articulo.Imagen)
                );
        }

        indexWriter.AddDocument(doc);
    }

    public IEnumerable<IBuscador.IResultadoDeBusqueda> Busca(
        string p_textoBusca, 
        int? p_pagina, 
        int? p_elementos)
    {
        var campos = new string[]
        {
            "Codigo",
            "Nombre",
            "Detalle",
        };
        var parser = new MultiFieldQueryParser(version, campos, analizador) 
        { 
            AllowLeadingWildcard = true 
        };
        // Busca is an iterator, so parsing, searching and paging run only when the caller
        // enumerates, any parse error surfaces then, and the reader is disposed when enumeration
        // ends.
        var query = parser.Parse(p_textoBusca);
        using var lector = indexWriter.GetReader(true);
        var busqueda = new IndexSearcher(lector);
        // Only the top 300 hits are kept. With 100 items per page, page 3 skips 200 and returns
        // hits 201 to 300, while page 4 skips 300 and yields nothing.
        var resultados = busqueda.Search(query, 300).ScoreDocs;
        var totalDeCoincidencias = resultados.Length;
        var pagina = p_pagina ?? 1;
        var elementos = p_elementos ?? 100;
        var saltos = (pagina - 1) * elementos;
        if (saltos >= totalDeCoincidencias)
        {
            yield break;
        }
        foreach (var resultado in resultados.Skip(saltos).Take(elementos))
        {
            var documentoConDatos = busqueda.Doc(resultado.Doc);
            var codigoDeArticulo = documentoConDatos.Get("Codigo");
            var nombreDelArticulo = documentoConDatos.Get("Nombre");
            var detalleDelArticulo = documentoConDatos.Get("Detalle");
            var imagen = documentoConDatos.Get("Imagen");

            // The preview text joins code, name and detail with spaces; a null field adds only its
            // space.
            var vistaPrevia = GeneraVistaPrevia(
                query,
                "Descripcion",
                codigoDeArticulo + " " + nombreDelArticulo + " " + detalleDelArticulo);

            yield return new IBuscador.ResultadoDeBusqueda(
                codigoDeArticulo,
                nombreDelArticulo,
                detalleDelArticulo,
                imagen,
                vistaPrevia);
        }
    }

    public string GeneraVistaPrevia(Query q, string p_campo, string text)
    {
        var scorer = new QueryScorer(q);
        // Matches are wrapped in mark and strong tags, the text is cut into fragments of about 200
        // characters, and up to three of the best are joined with an ellipsis span.
        var highlighter = new Highlighter(new SimpleHTMLFormatter("<mark><strong>", "</strong></mark>"), scorer)
        {
            TextFragmenter = new SimpleFragmenter(200)
        };
        var stream = analizador.GetTokenStream(p_campo, new StringReader(text));
        return highlighter.GetBestFragments(stream, text, 3, "<span style=\"margin: 0 1rem;\">...</span>");
    }
}
