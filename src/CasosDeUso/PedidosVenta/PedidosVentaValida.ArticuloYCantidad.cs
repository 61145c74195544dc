/*
 * Validates JSON Patch operations that create a sales order line from an article, change a line's
 * article, or change its quantity, and returns further patch operations for the fields that follow
 * from the change. Each validator reads the changed field's sibling values from the model through
 * a path relative to the operation's parent. It then runs the repository checks inside the unit of
 * work and turns every verification result other than correct into a typed exception. Article
 * creation and article change both pass the resulting line to CompletaValidaPedidoArticulo, while
 * a quantity change emits at most a price replacement. All four methods are iterators, so the
 * checks and any exceptions only happen when the caller enumerates the result.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.DependencyInjection;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaValida;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.PedidosVenta
{
    public partial class PedidosVentaValida
    : IPedidosVentaValida
    {

        /// <summary>
        /// Valida entrada de línea-pedido
        /// </summary>
        /// <returns>
        /// Operaciones adicionales sobre el modelo
        /// </returns>
        private IEnumerable<JsonPatchOperacion> CreaPedidoArticulo(string p_empgrupo_cod, string p_emp_cod, ValidacionPedido p_modelo, JsonPatchOperacion p_operacion)
        {
            // The requested article code is the operation's value read as text, and it is used
            // both for the checks and in every error message.
            var v_gaartPeticion = Convert.ToString(p_operacion.Value);

            // The path is taken one level up so that sibling fields of the changed field, such as
            // the quantity, can be read from the same line of the model.
            RutaJsonRelativa v_ruta =
                new RutaJson(p_operacion.Path)
                    .Relativa(1);
            // This quantity is read outside the unit of work only to decide later which derived
            // fields are emitted; the read inside the lambda passes the same field to the
            // repository.
            var v_c_uni1Peticion = v_ruta.Evalua("/c_uni1").DameValor<decimal?>(p_modelo);

            // The article check and the line lookup run together inside the unit of work, and
            // whatever the lambda returns becomes the line that feeds the completion step.
            var linea = unidadDeTrabajo.Ejecuta(() =>
            {
                var verificaArticulo = repositorioDeArticulos.VerificaArticulo(p_empgrupo_cod, p_emp_cod, v_gaartPeticion);
                switch (verificaArticulo)
                {
                    // An article without stock control is refused on creation, with its own
                    // message that differs from the one used when the article is changed.
                    case IRepositorioDeArticulos.VerificacionArticulo.CorrectoSinControlStock:
                        throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.PedidosVenta.PedidosVentaValida.ArticuloNoPermitidoCrea, v_gaartPeticion));
                    case IRepositorioDeArticulos.VerificacionArticulo.NoExiste:
                        throw new NoExisteException(string.Format(Recursos.CasosDeUso.PedidosVenta.PedidosVentaValida.ArticuloNoExiste, v_gaartPeticion));
                    case IRepositorioDeArticulos.VerificacionArticulo.NoPermitido:
                        throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.PedidosVenta.PedidosVentaValida.ArticuloHistorico, v_gaartPeticion));
                    case IRepositorioDeArticulos.VerificacionArticulo.Correcto:
                        var v_c_uni1 = v_ruta.Evalua("/c_uni1").DameValor<decimal?>(p_modelo);
                        // The default line data depends on the customer, the order date, the
                        // article and the quantity, so a null quantity is passed through as it is.
                        return repositorioDePedidosVenta.DameDatosLinea(p_empgrupo_cod, p_emp_cod, p_modelo.Ggclipr_cod, p_modelo.F_pedido, v_gaartPeticion, v_c_uni1);
                    default:
                        // Any verification value not listed above fails instead of producing a
                        // partial line.
                        throw new NotSupportedException();
                }
            });

            // Derived operations are yielded one by one after the validated line, keeping the
            // whole method lazy.
            foreach (var v_operacion in CompletaValidaPedidoArticulo(v_gaartPeticion, v_c_uni1Peticion, linea, p_operacion))
            {
                yield return v_operacion;
            }
        }

        /// <summary>
        /// Valida modificación de artículo en línea de pedido de venta
        /// </summary>
        /// <returns>
        /// Operaciones adicionales sobre el modelo
        /// </returns>
        private IEnumerable<JsonPatchOperacion> ModificaPedidoArticulo(string p_empgrupo_cod, string p_emp_cod, ValidacionPedido p_modelo, JsonPatchOperacion p_operacion)
        {
            var v_gaartPeticion = Convert.ToString(p_operacion.Value);

            RutaJsonRelativa v_ruta =
                new RutaJson(p_operacion.Path)
                    .Relativa(1);
            // A null line number means the line is not stored yet, so the whole order is verified
            // instead of a single line.
            var v_n_lin = v_ruta.Evalua("/n_lin").DameValor<int?>(p_modelo);
            var v_c_uni1Peticion = v_ruta.Evalua("/c_uni1").DameValor<decimal?>(p_modelo);

            var lineaDeValidacion = unidadDeTrabajo.Ejecuta(() =>
            {
                // Both branches require the model's order number to have a value, because .Value
                // throws InvalidOperationException on an empty nullable.
                var verificaPedidoLineas = v_n_lin != null
                    ? repositorioDePedidosVenta.VerificaLinea(p_empgrupo_cod, p_emp_cod, p_modelo.Ggpedtip_cod, p_modelo.N_pedido.Value, v_n_lin.Value, IRepositorioDePedidosVenta.Permite.Todos)
                    : repositorioDePedidosVenta.Verificapedido(p_empgrupo_cod, p_emp_cod, p_modelo.Ggpedtip_cod, p_modelo.N_pedido.Value, IRepositorioDePedidosVenta.Permite.Todos);

                switch (verificaPedidoLineas)
                {
                    case IRepositorioDePedidosVenta.VerificacionPedido.NoExiste:
                        throw new NoExisteException("Pedido especificado no encontrado");
                    case IRepositorioDePedidosVenta.VerificacionPedido.Correcto:
                        // The article is checked only after the order or line is accepted, so a
                        // missing order is reported before a bad article.
                        var verificaArticulo = repositorioDeArticulos.VerificaArticulo(p_empgrupo_cod, p_emp_cod, v_gaartPeticion);
                        switch (verificaArticulo)
                        {
                            case IRepositorioDeArticulos.VerificacionArticulo.CorrectoSinControlStock:
                                throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.PedidosVenta.PedidosVentaValida.ArticuloNoPermitidoModif, v_gaartPeticion));
                            case IRepositorioDeArticulos.VerificacionArticulo.NoExiste:
                                throw new NoExisteException(string.Format(Recursos.CasosDeUso.PedidosVenta.PedidosVentaValida.ArticuloNoExiste, v_gaartPeticion));
                            case IRepositorioDeArticulos.VerificacionArticulo.NoPermitido:
                                throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.PedidosVenta.PedidosVentaValida.ArticuloHistorico, v_gaartPeticion));
                            case IRepositorioDeArticulos.VerificacionArticulo.Correcto:
                                var v_c_uni1 = v_ruta.Evalua("/c_uni1").DameValor<decimal?>(p_modelo);
                                var v_f_entrprev = v_ruta.Evalua("/f_entrprev").DameValor<DateTime?>(p_modelo);
                                var v_pr_precio = v_ruta.Evalua("/pr_precio").DameValor<decimal?>(p_modelo);
                                // The changed field is given as the article code, and the delivery
                                // date, quantity and price come from the model's current values
                                // for the line.
                                return repositorioDePedidosVenta.ActualizaLineaValidacion(p_empgrupo_cod, p_emp_cod, p_modelo.Ggpedtip_cod, p_modelo.N_pedido.Value,
                                                                                             v_n_lin,
                                                                                             IValidacionesActualizaLineaPedidoVenta.Campo.gaart_cod, v_gaartPeticion, null,
                                                                                             v_f_entrprev, v_c_uni1, v_pr_precio);
                            default:
                                throw new NotSupportedException();
                        }
                    // A refused order is checked after the correct case in source order, but the
                    // switch picks the case by value, so the order of cases has no effect.
                    case IRepositorioDePedidosVenta.VerificacionPedido.NoPermitido:
                        throw new NoPermitidoException("Acción no válida");
                    default:
                        throw new NotSupportedException();
                }
            });

            foreach (var v_operacion in CompletaValidaPedidoArticulo(v_gaartPeticion, v_c_uni1Peticion, lineaDeValidacion, p_operacion))
            {
                yield return v_operacion;
            }
        }

        /// <summary>
        /// Validates a quantity change: the value must be a positive decimal, so 0 or -2 throws
        /// ParametrosIncorrectosException. A null value also fails here, because Convert.ToDecimal
        /// turns null into 0.
        /// </summary>
        private IEnumerable<JsonPatchOperacion> ModificaPedidoCantidad(string p_empgrupo_cod, string p_emp_cod,
            ValidacionPedido p_modelo,
            JsonPatchOperacion p_operacion)
        {
            var v_c_uni1Peticion = Convert.ToDecimal(p_operacion.Value);

            if (v_c_uni1Peticion <= 0)
            {
                throw new ParametrosIncorrectosException();
            };

            RutaJsonRelativa v_ruta =
                new RutaJson(p_operacion.Path)
                    .Relativa(1);
            // As with the article change, a null line number makes the check cover the whole order
            // rather than one stored line.
            var v_n_lin =v_ruta.Evalua("/n_lin").DameValor<int?>(p_modelo);

            // completa modifica precio
            var lineaDevuelta = unidadDeTrabajo.Ejecuta(() =>
            (v_n_lin != null
                ? repositorioDePedidosVenta.VerificaLinea(p_empgrupo_cod, p_emp_cod, p_modelo.Ggpedtip_cod, p_modelo.N_pedido.Value, v_n_lin.Value, IRepositorioDePedidosVenta.Permite.Todos)
                : repositorioDePedidosVenta.Verificapedido(p_empgrupo_cod, p_emp_cod, p_modelo.Ggpedtip_cod, p_modelo.N_pedido.Value, IRepositorioDePedidosVenta.Permite.Todos)) switch
            {
                IRepositorioDePedidosVenta.VerificacionPedido.Correcto => repositorioDePedidosVenta.ActualizaLineaValidacion(p_empgrupo_cod, p_emp_cod, p_modelo.Ggpedtip_cod, p_modelo.N_pedido.Value,
                                                                v_n_lin,
                                                                IValidacionesActualizaLineaPedidoVenta.Campo.c_uni1, v_ruta.Evalua("/gaart_cod").DameValor<string>(p_modelo), null,
                                                                v_ruta.Evalua("/f_entrprev").DameValor<DateTime?>(p_modelo),
                                                                v_c_uni1Peticion, v_ruta.Evalua("/pr_precio").DameValor<decimal?>(p_modelo)),
                IRepositorioDePedidosVenta.VerificacionPedido.NoExiste => throw new NoExisteException(string.Format(Recursos.CasosDeUso.PedidosVenta.PedidosVentaValida.PedidoNoExiste, p_modelo.N_pedido)),
                IRepositorioDePedidosVenta.VerificacionPedido.NoPermitido => throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.PedidosVenta.PedidosVentaValida.PedidoNoPermitidoCant, p_modelo.N_pedido)),
                _ => throw new NotSupportedException(),
            });

            // The operation's value is overwritten with the parsed decimal, so a value such as the
            // string "5" is applied as the number 5.
            p_operacion.Value = v_c_uni1Peticion;

            // Only the price is completed here, and only when the repository returned one;
            // description, warehouse and discount are left as they are.
            if (lineaDevuelta.Pr_precio != null)
            {
                yield return JsonPatchOperacion.Replace(v_ruta.Evalua("/pr_precio").ToString(), lineaDevuelta.Pr_precio);
            }
        }
    
        /// <summary>
        /// The fields of the line that follow from its article: description, warehouse, price and
        /// discount for the quantity asked, and delivery date, each at the sibling path of the
        /// article's operation. A price is only derived once the line has a quantity.
        /// </summary>
        private static IEnumerable<JsonPatchOperacion> CompletaValidaPedidoArticulo(string p_gaart_cod, decimal? p_c_uni1, IRepositorioDeDocumentos.LineaValida p_linea, JsonPatchOperacion p_operacion)
        {
            // The path is rebuilt from the article operation, so every emitted path is a sibling
            // of the article code.
            RutaJsonRelativa v_ruta = new RutaJson(p_operacion.Path).Relativa(1);

            // Description, warehouse code and warehouse name are always replaced, even when the
            // line returns them as null.
            yield return JsonPatchOperacion.Replace(v_ruta.Evalua("/descrip").ToString(), p_linea.Descrip);
            yield return JsonPatchOperacion.Replace(v_ruta.Evalua("/gaalmnom_cod").ToString(), p_linea.Gaalmnom_cod);
            yield return JsonPatchOperacion.Replace(v_ruta.Evalua("/gaalmnom_des").ToString(), p_linea.Gaalmnom_des);

            // The pattern is false for null, so a quantity of 3 emits price and discount, while
            // null or 0 emits neither.
            if (p_c_uni1 is > 0)
            {
                yield return JsonPatchOperacion.Replace(v_ruta.Evalua("/pr_precio").ToString(), p_linea.Pr_precio);
                yield return JsonPatchOperacion.Replace(v_ruta.Evalua("/pj_dtomed").ToString(), p_linea.Pj_dtomed);
            }

            // The delivery date is replaced last and regardless of the quantity.
            yield return JsonPatchOperacion.Replace(v_ruta.Evalua("/f_entrprev").ToString(), p_linea.F_entrprev);
        }
    }
}
