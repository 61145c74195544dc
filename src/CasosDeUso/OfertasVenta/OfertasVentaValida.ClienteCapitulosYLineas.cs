/*
 * Handlers that check one JSON Patch operation against a sales offer model and return the
 * follow-up Replace operations to apply. Each handler reads the operation's value, finds the
 * chapter and line it targets from the operation's path through RutaJson, and checks that value
 * against the model or the repositories. A mismatch throws a domain exception; a value the
 * database would correct yields a Replace for that field. Repository calls run inside
 * unidadDeTrabajo.Ejecuta. All handlers are iterators, so no check, query or exception happens
 * until the caller enumerates the result.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Modelos;

using System;
using System.Collections.Generic;
using System.Linq;

using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IOfertasVentaValida;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.OfertasVenta
{
    public partial class OfertasVentaValida : IOfertasVentaValida
    {
        /// <summary>
        /// Checks the requested customer in two stages, loads the customer and the line data
        /// recomputed for that customer, then patches the name and every line field that differs.
        /// </summary>
        private IEnumerable<JsonPatchOperacion> CreaOfertaCliente(string p_empgrupo_cod, string p_emp_cod, ValidacionOferta p_modelo, JsonPatchOperacion p_operacion)
        {
            // The operation value is cast straight to int, so it must hold an int customer code.
            int v_ggcliprPeticion = (int)p_operacion.Value;

            (IRepositorioDeClientes.Cliente, (ValidacionOferta.ValidacionOfertaCapitulo, int, IRepositorioDeDocumentos.LineaValida, int)[]) v_clienteYLineas = unidadDeTrabajo.Ejecuta(() =>
            {

                // Only CLIENTE_VALIDO reaches the document-specific check for "OFE". Every other
                // result throws, and the outer and inner rejections use different messages
                // (ClienteNoPermitidoCrea against ClienteDocNoPermitido).
                switch (repositorioDeClientes.VerificaCliente(p_empgrupo_cod, p_emp_cod, v_ggcliprPeticion))
                {
                    case IRepositorioDeClientes.VerificacionCliente.CLIENTE_INEXISTENTE:
                        throw new NoExisteException(string.Format(Recursos.CasosDeUso.OfertasVenta.OfertasVentaValida.ClienteNoExiste, v_ggcliprPeticion));

                    case IRepositorioDeClientes.VerificacionCliente.CLIENTE_VALIDO:
                        switch (repositorioDeClientes.VerificaClienteDoc(p_empgrupo_cod, p_emp_cod, v_ggcliprPeticion, "OFE"))
                        {
                            case IRepositorioDeClientes.VerificacionCliente.CLIENTE_INEXISTENTE:
                                throw new NoExisteException(string.Format(Recursos.CasosDeUso.OfertasVenta.OfertasVentaValida.ClienteNoExiste, v_ggcliprPeticion));

                            case IRepositorioDeClientes.VerificacionCliente.CLIENTE_VALIDO:

                                var v_cliente = repositorioDeClientes.DameCliente(p_empgrupo_cod, p_emp_cod, v_ggcliprPeticion, usuario.Usrnom_cod, usuario.Perfil, usuario.Xxx_cod);

                                // Flattens chapters into (chapter, chapter index, line, line
                                // index) tuples, treating null Lineas as empty; two chapters with
                                // 2 and 0 lines give (0,0) and (0,1). Each tuple gets one
                                // DameDatosLinea call, and ToArray forces all of them to run
                                // inside the Ejecuta callback.
                                var capituloLineas = p_modelo.Capitulos
                                    .SelectMany(
                                        (capitulo, indiceCapitulo) => (capitulo.Lineas ?? Enumerable.Empty<ValidacionOferta.ValidacionOfertaCapitulo.ValidacionOfertaCapituloLinea>())
                                            .Select((linea, indiceLinea) => (capitulo, indiceCapitulo, linea, indiceLinea))
                                    )
                                    .Select(p => (p.capitulo, p.indiceCapitulo, linea: repositorioDeOfertasVenta.DameDatosLinea(p_empgrupo_cod, p_emp_cod, v_ggcliprPeticion, p_modelo.F_ofe, p.linea.Gaart_cod, p.linea.C_uni1), p.indiceLinea))
                                    .ToArray();

                                return (v_cliente, capituloLineas);

                            case IRepositorioDeClientes.VerificacionCliente.CLIENTE_INVALIDO:
                                throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.OfertasVenta.OfertasVentaValida.ClienteDocNoPermitido, v_ggcliprPeticion));

                            default:
                                throw new NotSupportedException();
                        }

                    case IRepositorioDeClientes.VerificacionCliente.CLIENTE_INVALIDO:
                        throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.OfertasVenta.OfertasVentaValida.ClienteNoPermitidoCrea, v_ggcliprPeticion));

                    default:
                        throw new NotSupportedException();
                }
            });

            var (v_cliente, capituloLineas) = v_clienteYLineas;

            // The name is replaced whether or not it changed.
            yield return JsonPatchOperacion.Replace("/ggclipr_nom", v_cliente.Ggclipr_nom);

            // The indices kept from the flattening map each database row back to its model
            // position, so line (1,0) patches /capitulos/1/lineas/0/...
            foreach (var (_, v_indiceCapitulo, v_linea, v_indiceLinea) in capituloLineas)
            {
                if (p_modelo.Capitulos[v_indiceCapitulo].Lineas[v_indiceLinea].Descrip != v_linea.Descrip)
                {
                    yield return JsonPatchOperacion.Replace($"/capitulos/{v_indiceCapitulo}/lineas/{v_indiceLinea}/descrip", v_linea.Descrip);
                }

                // A different warehouse code sends both code and description, so the two stay
                // paired; the description alone is never compared.
                if (p_modelo.Capitulos[v_indiceCapitulo].Lineas[v_indiceLinea].Gaalmnom_cod != v_linea.Gaalmnom_cod)
                {
                    yield return JsonPatchOperacion.Replace($"/capitulos/{v_indiceCapitulo}/lineas/{v_indiceLinea}/gaalmnom_cod", v_linea.Gaalmnom_cod);
                    yield return JsonPatchOperacion.Replace($"/capitulos/{v_indiceCapitulo}/lineas/{v_indiceLinea}/gaalmnom_des", v_linea.Gaalmnom_des);
                }

                if (p_modelo.Capitulos[v_indiceCapitulo].Lineas[v_indiceLinea].Pr_precio != v_linea.Pr_precio)
                {
                    yield return JsonPatchOperacion.Replace($"/capitulos/{v_indiceCapitulo}/lineas/{v_indiceLinea}/pr_precio", v_linea.Pr_precio);
                }

                if (p_modelo.Capitulos[v_indiceCapitulo].Lineas[v_indiceLinea].F_entrprev != v_linea.F_entrprev)
                {
                    yield return JsonPatchOperacion.Replace($"/capitulos/{v_indiceCapitulo}/lineas/{v_indiceLinea}/f_entrprev", v_linea.F_entrprev);
                }
            }
        }

        /// <summary>
        /// A customer change is accepted only when it equals the model's Ggclipr_cod; no patches
        /// follow.
        /// </summary>
        private IEnumerable<JsonPatchOperacion> ModificaOfertaCliente(string p_empgrupo_cod, string p_emp_cod, ValidacionOferta p_modelo, JsonPatchOperacion p_operacion)
        {
            var v_ggclipr_cod = (int)p_operacion.Value;

            if (p_modelo.Ggclipr_cod != v_ggclipr_cod)
            {
                throw new ParametrosIncorrectosException(Recursos.CasosDeUso.OfertasVenta.OfertasVentaValida.Cliente);
            }

            yield break;
        }

        private static IEnumerable<JsonPatchOperacion> ModificaOfertaCapitulo(string p_empgrupo_cod, string p_emp_cod, ValidacionOferta p_modelo, JsonPatchOperacion p_operacion)
        {
            var v_capituloPeticion = (int)p_operacion.Value;
            // The key one level above the path is used as the chapter index into Capitulos, and
            // the value must equal that chapter's Capitulo number.
            var v_rutaCapitulo = new RutaJson(p_operacion.Path).Relativa(1);
            var v_capitulo = (int)v_rutaCapitulo.EvaluaClave();

            if (p_modelo.Capitulos[v_capitulo].Capitulo != v_capituloPeticion)
            {
                throw new ParametrosIncorrectosException(Recursos.CasosDeUso.OfertasVenta.OfertasVentaValida.Capitulo);
            }

            yield break;
        }


        private static IEnumerable<JsonPatchOperacion> ModificaOfertaLinea(string p_empgrupo_cod, string p_emp_cod, ValidacionOferta p_modelo, JsonPatchOperacion p_operacion)
        {
            var v_lineaPeticion = (int)p_operacion.Value;
            // The key three levels up is taken as the chapter index and the key one level up as
            // the line index, matching paths shaped like /capitulos/{c}/lineas/{l}/field.
            var v_rutaLinCodCapitulo = new RutaJson(p_operacion.Path).Relativa(3);
            var v_capitulo = (int)v_rutaLinCodCapitulo.EvaluaClave();
            var v_rutaLinCod = new RutaJson(p_operacion.Path).Relativa(1);
            var v_n_lin = (int)v_rutaLinCod.EvaluaClave();

            // The comparison is with the line's N_lin number, not with its index in the array.
            if (p_modelo.Capitulos[v_capitulo].Lineas[v_n_lin].N_lin != v_lineaPeticion)
            {
                throw new ParametrosIncorrectosException(Recursos.CasosDeUso.OfertasVenta.OfertasVentaValida.Linea);
            }

            yield break;
        }

        /// <summary>
        /// Chapter creation passes with no checks and no follow-up patches.
        /// </summary>
        private static IEnumerable<JsonPatchOperacion> CreaOfertaCapitulo(string p_empgrupo_cod, string p_emp_cod, ValidacionOferta p_modelo, JsonPatchOperacion p_operacion)
        {
            yield break;
        }

        private IEnumerable<JsonPatchOperacion> CreaOfertaCantidad(string p_empgrupo_cod, string p_emp_cod, ValidacionOferta p_modelo, JsonPatchOperacion p_operacion)
        {
            // Convert.ToDecimal takes numeric or numeric-string values and turns null into 0.
            // Zero, including that null case, and negative quantities are rejected.
            decimal v_c_uni1Peticion = Convert.ToDecimal(p_operacion.Value);

            if (v_c_uni1Peticion <= 0)
            {
                throw new ParametrosIncorrectosException();
            }

            var v_rutaLin = new RutaJson(p_operacion.Path).Relativa(1);
            // The article code comes from the gaart_cod field of the same line the quantity
            // belongs to.
            string v_gaart_cod = (string)v_rutaLin.Evalua("/gaart_cod").DameValor(p_modelo);

            // The price depends on customer, offer date, article and this quantity; a null result
            // is still sent as the new pr_precio.
            decimal? v_pr_precio = unidadDeTrabajo.Ejecuta(() => repositorioDeOfertasVenta.DamePrecioLinea(p_empgrupo_cod, p_emp_cod, p_modelo.Ggclipr_cod, p_modelo.F_ofe, v_gaart_cod, v_c_uni1Peticion));

            // Rewrites the caller's operation so it carries the parsed decimal instead of its
            // original form. This happens only once enumeration reaches here.
            p_operacion.Value = v_c_uni1Peticion;

            yield return JsonPatchOperacion.Replace(v_rutaLin.Evalua("/pr_precio").ToString(), v_pr_precio);
        }

        private IEnumerable<JsonPatchOperacion> ModificaOfertaCantidad(string p_empgrupo_cod, string p_emp_cod, ValidacionOferta p_modelo, JsonPatchOperacion p_operacion)
        {

            decimal v_c_uni1Peticion = Convert.ToDecimal(p_operacion.Value);

            if (v_c_uni1Peticion <= 0)
            {
                throw new ParametrosIncorrectosException();
            }

            // Unlike the index-based handlers, this reads the chapter and line numbers stored in
            // the model, since DameLineaDeValidacion is queried by those numbers.
            var v_rutaCapitulo = new RutaJson(p_operacion.Path).Relativa(3);
            int? v_capitulo = (int?)v_rutaCapitulo.Evalua("/capitulo").DameValor(p_modelo);
            var v_rutaLin = new RutaJson(p_operacion.Path).Relativa(1);
            int? v_n_lin = (int?)v_rutaLin.Evalua("/n_lin").DameValor(p_modelo);

            IRepositorioDeOfertasVenta.LineaDeValidacion v_linea = unidadDeTrabajo.Ejecuta(() =>
            {
                return repositorioDeOfertasVenta.DameLineaDeValidacion(p_empgrupo_cod, p_emp_cod, p_modelo.Ggclipr_cod, p_modelo.F_ofe, v_capitulo, v_n_lin);
            });

            p_operacion.Value = v_c_uni1Peticion;

            // When no price comes back, the line's pr_precio is left untouched, whereas
            // CreaOfertaCantidad sends a null price.
            if (v_linea.Pr_precio != null)
            {
                yield return JsonPatchOperacion.Replace(v_rutaLin.Evalua("/pr_precio").ToString(), v_linea.Pr_precio);
            }
        }


        private IEnumerable<JsonPatchOperacion> CreaOfertaArticulo(string p_empgrupo_cod, string p_emp_cod, ValidacionOferta p_modelo, JsonPatchOperacion p_operacion)
        {
            yield break;
        }

        /// <summary>
        /// Reads the article code of the targeted line and yields no patches.
        /// </summary>
        private IEnumerable<JsonPatchOperacion> ModificaOfertaArticulo(string p_empgrupo_cod, string p_emp_cod, ValidacionOferta p_modelo, JsonPatchOperacion p_operacion)
        {
            var v_rutaArticulo = new RutaJson(p_operacion.Path).Relativa(3);
            var v_gaart_cod = (string)v_rutaArticulo.Evalua("/gaart_cod").DameValor(p_modelo);

            yield break;
        }
    }
}
