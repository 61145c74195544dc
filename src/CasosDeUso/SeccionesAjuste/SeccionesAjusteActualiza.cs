/*
 * Validates and stores the values of one settings section. The request object is serialized to
 * JSON and checked against an embedded JSON schema chosen by the section id; a missing schema or a
 * failed validation throws before anything is written. For the DOCUMENTOS section, the settings
 * then go through three cross-checks against the cart, the offer and order types held in the
 * repositories, and the rejection settings, each throwing ParametrosIncorrectosException on its
 * first problem. The repository update runs only after all checks have passed.
 */
using System.Reflection;
using System.Text;
using System.Text.Json;
using Json.Schema;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.SeccionesAjuste;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Api.Modulo.B2B.Excepciones;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Utilidades;
using static Dalrazo.Api.Abstracciones.B2B.Servicios.IServicioDeAjustes;
using static Dalrazo.Api.Abstracciones.B2B.Servicios.IServicioDeAjustes.AjustesDocumentos;
using TextosSeccionesAjuste = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.SeccionesAjuste.SeccionesAjusteActualiza;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.SeccionesAjuste
{
    /// <summary>
    /// Caso de uso para actualizar los valores de una sección de los ajustes.
    /// </summary>
    [CasoDeUso(typeof(ISeccionesAjusteActualiza), ServiceLifetime.Scoped)]
    public class SeccionesAjusteActualiza : ISeccionesAjusteActualiza
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeSeccionesAjustes repositorio;
        /// <summary>
        /// Both type repositories are read only by the DOCUMENTOS cross-checks, to look up each
        /// offer or order type by group and code.
        /// </summary>
        private readonly IRepositorioDeTiposOfertaVenta repositorioTiposOfertas;
        private readonly IRepositorioDeTiposPedidoVenta repositorioTiposPedidos;

        /// <summary>
        /// Constructor de <see cref="SeccionesAjusteActualiza"/>.
        /// </summary>
        /// <param name="p_unidadDeTrabajo">Servicio de unidad de trabajo.</param>
        /// <param name="repositorio">Repositorio de las secciones de ajuste.</param>
        /// <param name="repositorioOfertas">Repositorio de las ofertas.</param>
        /// <param name="repositorioTiposPedidos">Repositorio de los tipos de pedido.</param>
        public SeccionesAjusteActualiza(
            IUnidadDeTrabajo p_unidadDeTrabajo,
            IRepositorioDeSeccionesAjustes repositorio,
            IRepositorioDeTiposOfertaVenta repositorioOfertas,
            IRepositorioDeTiposPedidoVenta repositorioTiposPedidos
        )
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
            this.repositorioTiposOfertas = repositorioOfertas;
            this.repositorioTiposPedidos = repositorioTiposPedidos;
        }

        /// <inheritdoc/>
        public void Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_id, object p_peticion)
        {
            // The request arrives as an untyped object, so it is turned into JSON text once; that
            // text is used for schema validation and, for DOCUMENTOS, for deserializing into
            // AjustesDocumentos.
            var peticionJson = JsonSerializer.Serialize(p_peticion);
            var documento = JsonDocument.Parse(peticionJson);


            Assembly Ensamblado = typeof(SeccionesAjusteActualiza).Assembly;

            // The schema is the first embedded resource whose name ends with Esquemas.<id>.json,
            // compared without regard to case; an id of Documentos matches a resource ending in
            // Esquemas.documentos.json.
            var nombreEsquemaRecurso = Ensamblado.GetManifestResourceNames().Where(p_nombreDeRecurso =>
                p_nombreDeRecurso.EndsWith("Esquemas." + p_id + ".json", StringComparison.OrdinalIgnoreCase)
            ).FirstOrDefault();

            if (nombreEsquemaRecurso != null)
            {
                using (var stream = Ensamblado.GetManifestResourceStream(nombreEsquemaRecurso))
                {
                    if (stream != null)
                    {
                        using var reader = new StreamReader(stream, Encoding.UTF8);
                        string contenidoEsquema = reader.ReadToEnd();

                        if (contenidoEsquema != null)
                        {
                            JsonSchema esquema = JsonSchema.FromText(contenidoEsquema);
                            // Hierarchical output keeps the nested results that ExtraeErrores walks to
                            // build the error tree returned to the caller.
                            var resultado = esquema.Validate(
                                documento.RootElement,
                                new EvaluationOptions
                                {
                                    OutputFormat = OutputFormat.Hierarchical
                                }
                            );

                            if (!resultado.IsValid)
                            {
                                // The error tree from ExtraeErrores travels in the exception
                                // together with the schema text, so the caller gets both the
                                // expected structure and where the request failed it.
                                object errores = ExtraeErrores(resultado);
                                throw new EsquemaNoValidoException(
                                    string.Format(TextosSeccionesAjuste.EsquemaNoValido, p_id),
                                    contenidoEsquema,
                                    errores
                                );
                            }
                        }
                    }
                }
            }
            else
            {
                // An id with no matching schema is rejected before any lookup or write, so only
                // sections with an embedded schema can be updated.
                throw new ParametrosIncorrectosException();
            }

            // This comparison ignores case, like the schema lookup, so any casing of
            // "documentos" runs the cross-checks.
            if (string.Equals(p_id, "DOCUMENTOS", StringComparison.OrdinalIgnoreCase))
            {
                // Cross-checks run only after the request has passed its schema, and they receive
                // the JSON text rather than the parsed document.
                ValidaDatosDocumentos(p_empgrupo_cod, p_emp_cod, peticionJson);
            }

            // The repository receives the original request object, not the parsed JsonDocument;
            // this is the only write, and it is reached only when no check threw.
            unidadDeTrabajo.Ejecuta(() => repositorio.ActualizaValores(p_empgrupo_cod, p_emp_cod, p_id, p_peticion));
        }

        /// <summary>
        /// Turns a hierarchical validation result into a nested anonymous object. A node with its
        /// own errors yields its location and its errors and is not descended further; otherwise it
        /// yields its location and the results of its invalid children, built recursively. For
        /// example, a root with no errors of its own whose child at /Estados has errors gives Error
        /// for the root location and Nested holding one entry with Error /Estados and Mensaje set
        /// to that child's errors.
        /// </summary>
        private static object ExtraeErrores(EvaluationResults p_resultado)
        {
            if (p_resultado.HasErrors)
            {
                return new { Error = p_resultado.InstanceLocation.ToString(), Mensaje = p_resultado.Errors };
            }

            return new
            {
                Error = p_resultado.InstanceLocation.ToString(),
                Nested = p_resultado.Details.Where(p_resultadoAnidado => !p_resultadoAnidado.IsValid).Select(p_resultadoAnidado => ExtraeErrores(p_resultadoAnidado)).ToArray()
            };
        }

        private void ValidaDatosDocumentos(string p_empgrupo_cod, string p_emp_cod, string p_peticionJson)
        {
            // The JSON text produced from the request is read back into AjustesDocumentos;
            // properties whose names do not match that type's members stay at their defaults.
            AjustesDocumentos documentoEntrada = JsonSerializer.Deserialize<AjustesDocumentos>(p_peticionJson);

            // The checks run in this order, and each throws on its first problem, so a request
            // with several problems reports only the first one found.
            ControlCarrito(p_empgrupo_cod, p_emp_cod, documentoEntrada);
            ControlDocumentosEstados(p_empgrupo_cod, p_emp_cod, documentoEntrada);
            ControlRechazoOfertas(p_empgrupo_cod, p_emp_cod, documentoEntrada);
        }

        /// <summary>
        /// Runs only when EstadoRech or Clatip is set. EstadoOfer must then be present, a set
        /// EstadoRech must be one of the EstadoOfer values, and Clatip must be set. As a result,
        /// EstadoRech without Clatip is rejected, while Clatip without EstadoRech passes as long as
        /// EstadoOfer is present.
        /// </summary>
        private void ControlRechazoOfertas(string p_empgrupo_cod, string p_emp_cod, AjustesDocumentos p_documentos)
        {
            if (!p_documentos.MotivosRechazo.EstadoRech.IsNullOrEmpty() || !p_documentos.MotivosRechazo.Clatip.IsNullOrEmpty())
            {
                if (p_documentos.Estados.EstadoOfer == null)
                {
                    throw new ParametrosIncorrectosException(
                        string.Format(TextosSeccionesAjuste.EstadosPerm)
                    );
                }

                if (!p_documentos.MotivosRechazo.EstadoRech.IsNullOrEmpty() && !p_documentos.Estados.EstadoOfer.Contains(p_documentos.MotivosRechazo.EstadoRech))
                {
                    throw new ParametrosIncorrectosException(
                        string.Format(TextosSeccionesAjuste.EstadoRech)
                    );
                }

                if (p_documentos.MotivosRechazo.Clatip.IsNullOrEmpty())
                {
                    throw new ParametrosIncorrectosException(
                        string.Format(TextosSeccionesAjuste.RechazoClatip)
                    );
                }
            }
        }

        /// <summary>
        /// Checks that every offer type and order type listed in Documentos exists and that its
        /// Ggestado_cod is one of the EstadoOfer values. An unknown type throws from DameTipoOferta
        /// or DameTipoPedido, and all types in a state that is not allowed are listed together in
        /// one message.
        /// </summary>
        private void ControlDocumentosEstados(string p_empgrupo_cod, string p_emp_cod, AjustesDocumentos p_documentos)
        {
            if (!p_documentos.Documentos.TipoOferta.IsNullOrEmpty())
            {
                if (p_documentos.Estados.EstadoOfer == null)
                {
                    throw new ParametrosIncorrectosException(
                        string.Format(TextosSeccionesAjuste.EstadosPerm)
                    );
                }

                // The query is lazy: Any enumerates it up to the first invalid entry, and building
                // the message enumerates it again, so the type lookups run again on that pass,
                // each in its own unit of work call.
                var ofertasInv = p_documentos.Documentos.TipoOferta.Select(
                    p_documento => unidadDeTrabajo.Ejecuta(() => DameTipoOferta(p_empgrupo_cod, p_documento))
                ).
                Select(
                    p_oferta => new { Oferta = p_oferta, Existe = p_documentos.Estados.EstadoOfer.Contains(p_oferta.Ggestado_cod) }
                ).
                Where(p => !p.Existe);

                if (ofertasInv.Any())
                {
                    // Each invalid type appears as Cod-Ggestado_cod, one per line; with types B in
                    // state 20 and C in state 30 both invalid, the text appended is B-20, a
                    // newline, then C-30.
                    throw new ParametrosIncorrectosException(
                        TextosSeccionesAjuste.OfertaEstadoNoValido +
                        ofertasInv.Select(p => p.Oferta.Cod + "-" + p.Oferta.Ggestado_cod).
                            Aggregate((a, b) => a + "\n" + b)
                    );
                }
            }

            if (!p_documentos.Documentos.TipoPedido.IsNullOrEmpty())
            {
                if (p_documentos.Estados.EstadoOfer == null)
                {
                    throw new ParametrosIncorrectosException(
                        string.Format(TextosSeccionesAjuste.EstadosPerm)
                    );
                }

                // Order types go through the same lookup and state check as offer types, using
                // DameTipoPedido and the PedidosEstadoNoValido message.
                var pedidosInv = p_documentos.Documentos.TipoPedido.Select(
                    p_documento => unidadDeTrabajo.Ejecuta(() => DameTipoPedido(p_empgrupo_cod, p_documento))
                ).
                Select(
                    p_pedido => new { Pedido = p_pedido, Existe = p_documentos.Estados.EstadoOfer.Contains(p_pedido.Ggestado_cod) }
                ).
                Where(p => !p.Existe);

                if (pedidosInv.Any())
                {
                    throw new ParametrosIncorrectosException(
                        TextosSeccionesAjuste.PedidosEstadoNoValido +
                        pedidosInv.Select(p => p.Pedido.Cod + "-" + p.Pedido.Ggestado_cod).
                            Aggregate((a, b) => a + "\n" + b)
                    );
                }
            }
        }

        /// <summary>
        /// Fetches an offer type by group and code; a missing type throws TipoOfertaNoValido with
        /// that code, which ends the enumeration in ControlDocumentosEstados.
        /// </summary>
        private IRepositorioDeTiposOfertaVenta.TipoOfertaVenta DameTipoOferta(string p_empgrupo_cod, string p_documento)
        {
            var tipoOferta = repositorioTiposOfertas.DameFicha(p_empgrupo_cod, p_documento);

            if (tipoOferta == null)
            {
                throw new ParametrosIncorrectosException(
                    string.Format(TextosSeccionesAjuste.TipoOfertaNoValido, p_documento)
                );
            }

            return tipoOferta;
        }

        private IRepositorioDeTiposPedidoVenta.TipoPedidoVenta DameTipoPedido(string p_empgrupo_cod, string p_documento)
        {
            var tipoPedido = repositorioTiposPedidos.DameFicha(p_empgrupo_cod, p_documento);

            if (tipoPedido == null)
            {
                throw new ParametrosIncorrectosException(
                    string.Format(TextosSeccionesAjuste.TipoPedidoNoValido, p_documento)
                );
            }

            return tipoPedido;
        }

        /// <summary>
        /// Applies only when a cart offer type is set. That type must not also be among the offer
        /// types in Documentos, the repository must return for it, by group and company, a value
        /// found in Documentos.TipoPedido, and when an order download option is set, the repository
        /// must report Ok for that option against that value.
        /// </summary>
        private void ControlCarrito(string p_empgrupo_cod, string p_emp_cod, AjustesDocumentos p_documentos)
        {
            bool existe;

            if (!p_documentos.Carrito.TipoOferta.IsNullOrEmpty())
            {
                existe = p_documentos.Documentos.TipoOferta.Contains(p_documentos.Carrito.TipoOferta);

                if (existe)
                {
                    throw new ParametrosIncorrectosException(
                        string.Format(TextosSeccionesAjuste.OfertaCarritoNoValida, p_documentos.Carrito.TipoOferta)
                    );
                }

                // Both repository calls share one unit of work call, and the captured existe local
                // is reused inside the lambda.
                unidadDeTrabajo.Ejecuta(() =>
                {
                    var pedidos_carrito = repositorio.VerificaCarritoOferta(p_empgrupo_cod, p_emp_cod, p_documentos.Carrito.TipoOferta);
                    if (pedidos_carrito == null)
                    {
                        throw new ParametrosIncorrectosException(
                            string.Format(TextosSeccionesAjuste.OfertaCarritoNoPedido, p_documentos.Carrito.TipoOferta)
                        );
                    }

                    // For example, cart offer type X for which the repository returns P passes
                    // this check only if P appears in Documentos.TipoPedido.
                    existe = p_documentos.Documentos.TipoPedido.Contains(pedidos_carrito);

                    if (!existe)
                    {
                        throw new ParametrosIncorrectosException(
                            string.Format(TextosSeccionesAjuste.PedidoCarritoNoEnLista, pedidos_carrito)
                        );
                    }

                    if (!string.IsNullOrEmpty(p_documentos.DescargaDocumentos.Pedido))
                    {
                        if (repositorio.VerificaCarritoImp(p_empgrupo_cod, p_emp_cod, pedidos_carrito, p_documentos.DescargaDocumentos.Pedido) != IRepositorioDeSeccionesAjustes.VerificacionCarrito.Ok)
                        {
                            throw new ParametrosIncorrectosException(
                                string.Format(TextosSeccionesAjuste.PedidoOpcImpNoValida, p_documentos.DescargaDocumentos.Pedido, pedidos_carrito)
                            );
                        }
                    }
                });
            }
        }
    }
}
