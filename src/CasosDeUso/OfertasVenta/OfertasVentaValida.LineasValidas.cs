/*
 * Validates the lines of a sales offer request, whose lines are grouped in chapters, and returns
 * the repository's data for each line. Every entry point flattens the chapters into (chapter,
 * chapter index, line, line index) tuples in chapter-then-line order, treating a null line list as
 * empty. Ejecuta computes line data from the offer date. EjecutaRevision first checks the
 * requested revision and throws if it fails, then computes line data in edit mode for that offer.
 * The third method streams one result per line that has an article code, after checking that
 * article.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IOfertasVentaValida;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IOfertasVentaValida.ValidacionOferta.ValidacionOfertaCapitulo;
using static Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeDocumentos;
using RecursosOfertasVentaValida = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.OfertasVenta.OfertasVentaValida;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.OfertasVenta
{
    [CasoDeUso(typeof(IOfertasVentaValida), ServiceLifetime.Scoped)]
    public partial class OfertasVentaValida : IOfertasVentaValida
    {
        /// <summary>
        /// The repository calls are synchronous, so they run inside Task.Run. Results keep the
        /// flattened order: chapters holding 3 and 2 lines give 5 results, the first chapter's
        /// lines first.
        /// </summary>
        async ValueTask<LineaValida[]> IOfertasVentaValida.Ejecuta(string p_empgrupo_cod, string p_emp_cod, ValidacionOferta p_modelo)
        {
            var v_f_ofePeticion = p_modelo.F_ofe;

            // ToArray must stay inside the lambda. Without it the lazy query would only run when
            // enumerated, moving every repository call out of Task.Run.
            var v_lineas = await Task.Run(() => p_modelo
                .Capitulos
                .SelectMany((capitulo, indiceCapitulo) => (capitulo.Lineas ?? []).Select((linea, indiceLinea) => (capitulo, indiceCapitulo, linea, indiceLinea)))
                .Select(p => (p.capitulo, p.indiceCapitulo, linea: repositorioDeOfertasVenta.DameDatosLineaFechaDocumento(p_empgrupo_cod, p_emp_cod, p_modelo.Ggclipr_cod, v_f_ofePeticion, p.linea), p.indiceLinea))
                .ToArray());

            // Only the line data is returned. The chapter and index values carried in the tuple
            // are dropped.
            return v_lineas.Select(p => p.linea).ToArray();
        }

        async ValueTask<LineaValida[]> IOfertasVentaValida.EjecutaRevision(string p_empgrupo_cod, string p_emp_cod, ValidacionOferta p_modelo)
        {
            var v_f_ofePeticion = p_modelo.F_ofe;

            var v_lineas = await Task.Run(() =>
            {
                // N_ofe and N_revision must be set here; reading .Value on a null one throws
                // InvalidOperationException before any line is processed.
                var verificaUltimaRevision = repositorioDeOfertasVenta.VerificaUltimaRevision(p_empgrupo_cod, p_emp_cod, p_modelo.Ggofetip_cod, p_modelo.N_ofe.Value, p_modelo.N_revision.Value, IRepositorioDeOfertasVenta.Permite.Ninguno);

                // Only Valido lets processing continue. NoExiste and FechaOferta become domain
                // exceptions with formatted messages, and any other result throws
                // NotSupportedException.
                Exception x_excepcion = verificaUltimaRevision switch 
                {
                    IRepositorioDeOfertasVenta.VerificacionOferta.NoExiste => new NoExisteException(string.Format(RecursosOfertasVentaValida.RevisionNoExiste, p_modelo.N_revision, p_modelo.N_ofe)),
                    IRepositorioDeOfertasVenta.VerificacionOferta.Valido => null,
                    IRepositorioDeOfertasVenta.VerificacionOferta.FechaOferta => new NoPermitidoException(string.Format(RecursosOfertasVentaValida.RevisionNoPermitidoFec, p_modelo.N_ofe, p_modelo.N_revision)),
                    _ => new NotSupportedException()
                };

                if (x_excepcion is not null) 
                {
                    throw x_excepcion;
                }

                // Each line is computed as an edit of an existing document, identified by the
                // "OFE" type code, the offer type and the offer number.
                return p_modelo
                  .Capitulos
                  .SelectMany((capitulo, indiceCapitulo) => (capitulo.Lineas ?? []).Select((linea, indiceLinea) => (capitulo, indiceCapitulo, linea, indiceLinea)))
                  .Select(p => (p.capitulo, p.indiceCapitulo, linea: repositorioDeOfertasVenta.DameDatosLineaEdicionFechaDocumento(p_empgrupo_cod, p_emp_cod, "OFE", p_modelo.Ggofetip_cod, p_modelo.N_ofe.Value, p_modelo.Ggclipr_cod, v_f_ofePeticion, p.linea), p.indiceLinea))
                  .ToArray();
            });

            return v_lineas.Select(p => p.linea).ToArray();
        }

        /// <summary>
        /// As an async iterator, this method validates each line only when the consumer asks for
        /// the next item. An invalid article throws at that point, after the earlier lines have
        /// already been yielded.
        /// </summary>
        async IAsyncEnumerable<LineaValida> IOfertasVentaValida.EjecutaDeLasLineasQueTenganArticulo(string p_empgrupo_cod, string p_emp_cod, ValidacionOferta p_modelo)
        {
            // Null lines and lines without an article code are skipped. Each route uses zero-based
            // indexes, so the first line of the second chapter becomes "/capitulos/1/lineas/0".
            var v_articulosPeticion = p_modelo
                .Capitulos
                .SelectMany((capitulo, indiceCapitulo) => (capitulo.Lineas ?? []).Select((linea, indiceLinea) => (capitulo, indiceCapitulo, linea, indiceLinea)))
                .Where(x => x.linea?.Gaart_cod != null)
                .Select(x => new
                {
                    capitulo = x.capitulo,
                    v_capitulo = (int?)(x.indiceCapitulo + 1),
                    v_n_lin = (int?)(x.indiceLinea + 1),
                    v_rutaLin = new RutaJsonRelativa($"/capitulos/{x.indiceCapitulo}/lineas/{x.indiceLinea}"),
                    v_gaartPeticion = x.linea?.Gaart_cod
                });

            LineaValida verificaLineaArticulo(string v_gaartPeticion, RutaJsonRelativa v_ruta)
            {
                var verificaArticulo = repositorioDeArticulos
                    .VerificaArticulo(p_empgrupo_cod, p_emp_cod, v_gaartPeticion);

                // SoloComentario and Historico are refused as not permitted, NoExiste as missing,
                // and any unlisted result as unsupported.
                Exception x_excepcion = verificaArticulo switch
                {
                    IRepositorioDeArticulos.VerificacionArticulo.SoloComentario => new NoPermitidoException(string.Format(RecursosOfertasVentaValida.ArticuloNoValido, v_gaartPeticion)),
                    IRepositorioDeArticulos.VerificacionArticulo.NoExiste => new NoExisteException(string.Format(RecursosOfertasVentaValida.ArticuloNoExiste, v_gaartPeticion)),
                    IRepositorioDeArticulos.VerificacionArticulo.Historico => new NoPermitidoException(string.Format(RecursosOfertasVentaValida.ArticuloHistorico, v_gaartPeticion)),
                    IRepositorioDeArticulos.VerificacionArticulo.Valido => null,
                    _ => new NotSupportedException()
                };

                if (x_excepcion is not null)
                {
                    throw x_excepcion;
                }

                // The quantity is read from the request by extending the line route, for example
                // to "/capitulos/1/lineas/0/c_uni1", and the value is unboxed as decimal?.
                var v_c_uni1Peticion = (decimal?)v_ruta.Evalua("/c_uni1").DameValor(p_modelo);

                return repositorioDeOfertasVenta.DameDatosLinea(p_empgrupo_cod, p_emp_cod, p_modelo.Ggclipr_cod, p_modelo.F_ofe, v_gaartPeticion, v_c_uni1Peticion);
            }

            foreach (var parametro in v_articulosPeticion)
            {
                // The null-forgiving operator is sound here because the earlier filter kept only
                // lines whose article code is non-null.
                yield return verificaLineaArticulo(parametro.v_gaartPeticion!, parametro.v_rutaLin);
            }
        }
    }
}
