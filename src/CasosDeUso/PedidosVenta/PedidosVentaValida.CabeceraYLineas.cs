/*
 * Checks single JSON Patch operations on a sales order, covering header fields and lines, and
 * answers each with further patch operations that bring derived fields into line with repository
 * data. Each private method takes the company group, the company, the current order model and the
 * incoming operation, and casts the operation's value. It runs its lookups inside
 * unidadDeTrabajo.Ejecuta and throws a use-case exception when the order, client or value is
 * rejected. Every method is an iterator, so neither the cast nor any repository call runs until
 * the caller enumerates the returned sequence. The Modifica variants first verify that the order
 * exists and accepts changes, while the Crea variants look values up directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.PedidosVenta;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Modelos;

using static Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDePedidosVenta;
using static Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeClientes;

using Permite = Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDePedidosVenta.Permite;
using Textos = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.PedidosVenta.PedidosVentaValida;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.PedidosVenta
{
  public partial class PedidosVentaValida : IPedidosVentaValida
  {

    /// <summary>
    /// Handles a change of order date by re-reading every line against the new date, then emitting
    /// removals for lines that no longer resolve and replacements for fields whose values moved.
    /// </summary>
    private IEnumerable<JsonPatchOperacion> ModificaPedidoFechaDePedido(string p_empgrupo_cod,
                                                                        string p_emp_cod,
                                                                        IPedidosVentaValida.ValidacionPedido p_modelo,
                                                                        JsonPatchOperacion p_operacion)
    {

      // Unboxing needs the value to already hold a DateTime, so a date sent as text fails here
      // with an InvalidCastException.
      DateTime v_f_pedidoPeticion = (DateTime)p_operacion.Value!;

      // The order check and all line lookups run in one Ejecuta call, so they share the same unit
      // of work.
      IRepositorioDeDocumentos.LineaValida[] lineas = unidadDeTrabajo.Ejecuta<IRepositorioDeDocumentos.LineaValida[]>(() =>
      {

        VerificacionPedido verificacion = repositorioDePedidosVenta.Verificapedido(p_empgrupo_cod,
                                                                                   p_emp_cod,
                                                                                   p_modelo.Ggpedtip_cod,
                                                                                   p_modelo.N_pedido!.Value);

        // Only Ok goes on to the lookups. NoExiste and NoPermiteInsercion map to their own
        // exceptions with the order number, and any other result becomes NotSupportedException.
        if (verificacion == VerificacionPedido.Ok)
        {

          // A null Lineas is treated as empty, which yields an empty array and no line operations.
          // Results keep the model's line order, so element i of the array describes model line i.
          // "PED" is passed as the document type.
          return (p_modelo.Lineas ?? Enumerable.Empty<IPedidosVentaValida.ValidacionPedido.ValidacionPedidoLinea>())
                   .Select(p => repositorioDePedidosVenta.DameDatosLineaEdicionFechaDocumento(p_empgrupo_cod,
                                                                                              p_emp_cod,
                                                                                              "PED",
                                                                                              p_modelo.Ggpedtip_cod,
                                                                                              p_modelo.N_pedido.Value,
                                                                                              p_modelo.Ggclipr_cod,
                                                                                              v_f_pedidoPeticion,
                                                                                              p)).ToArray();

        }

        Exception excepcion = verificacion switch
        {
          VerificacionPedido.NoExiste => new NoExisteException(string.Format(Textos.PedidoNoExiste, p_modelo.N_pedido)),
          VerificacionPedido.NoPermiteInsercion => new NoPermitidoException(string.Format(Textos.PedidoNoPermitidoFec, p_modelo.N_pedido)),
          _ => new NotSupportedException()
        };
    
        throw excepcion;      

      });

      // Each line is paired with its position before Reverse, so indexes still match the model.
      // With three lines the loop visits 2, then 1, then 0.
      foreach ((IRepositorioDeDocumentos.LineaValida p_linea, int p_indice) in lineas.Select((p_linea, p_indice) => (p_linea, p_indice)).Reverse())
      {

        IRepositorioDeDocumentos.LineaValida v_linea = p_linea;
        int v_indice = p_indice;

        // An empty article code coming back from the repository marks the line for removal, and
        // the checks below are skipped for it.
        if (string.IsNullOrEmpty (v_linea.Gaart_cod))
        {

          // Lines are walked from last to first, so a removal never shifts the indexes of the
          // lines still to be handled when the patch is applied in order.
          yield return JsonPatchOperacion.Remove($"/lineas/{v_indice}");
          continue;

        }

        // A changed article code is always emitted together with its description, so the two stay
        // consistent.
        if (p_modelo.Lineas![v_indice].Gaart_cod != v_linea.Gaart_cod)
        {

          yield return JsonPatchOperacion.Replace($"/lineas/{v_indice}/gaart_cod", v_linea.Gaart_cod);
          yield return JsonPatchOperacion.Replace($"/lineas/{v_indice}/descrip", v_linea.Descrip);

        }

        // Price and expected delivery date are only emitted when they differ, so a line whose data
        // is unchanged produces no operations.
        if (p_modelo.Lineas![v_indice].Pr_precio != v_linea.Pr_precio)
        {
          
          yield return JsonPatchOperacion.Replace($"/lineas/{v_indice}/pr_precio", v_linea.Pr_precio);
          
        }

        if (p_modelo.Lineas![v_indice].F_entrprev != v_linea.F_entrprev)
        {
          
          yield return JsonPatchOperacion.Replace($"/lineas/{v_indice}/f_entrprev", v_linea.F_entrprev);

        }

      }

    }

    /// <summary>
    /// Fills the state description for a new order from the requested state type. Unlike
    /// ModificaPedidoEstado, no order verification is done.
    /// </summary>
    private IEnumerable<JsonPatchOperacion> CreaPedidoEstado(string p_empgrupo_cod,
                                                             string p_emp_cod,
                                                             IPedidosVentaValida.ValidacionPedido p_modelo,
                                                             JsonPatchOperacion p_operacion)
    {
      
      // The value must be a string. A non-string value fails this cast.
      string v_tipoEstadoPeticion = (string)p_operacion.Value!;

      IRepositorioDeDocumentos.ResultadoValidacion v_tipoEstado = unidadDeTrabajo.Ejecuta<IRepositorioDeDocumentos.ResultadoValidacion>(
        () => repositorioDePedidosVenta.DameDatosTipoEstado (p_empgrupo_cod, p_emp_cod, v_tipoEstadoPeticion)
      );

      // On failure Descrip carries the error text, which becomes the exception's description
      // instead of a state name.
      if (!v_tipoEstado.Ok)
      {

        throw new ParametrosIncorrectosException(descripcion: v_tipoEstado.Descrip);

      }

      // On success the state's description is written to the header field ggestado_des.
      yield return JsonPatchOperacion.Replace("/ggestado_des", v_tipoEstado.Descrip);

    }

    /// <summary>
    /// Works like CreaPedidoEstado, but the state lookup runs only after the existing order passes
    /// verification. The rejection message for this case is PedidoNoPermitidoEstd.
    /// </summary>
    private IEnumerable<JsonPatchOperacion> ModificaPedidoEstado(string p_empgrupo_cod,
                                                                 string p_emp_cod,
                                                                 IPedidosVentaValida.ValidacionPedido p_modelo,
                                                                 JsonPatchOperacion p_operacion)
    {
      
      string v_tipoEstadoPeticion = (string)p_operacion.Value!;

      IRepositorioDeDocumentos.ResultadoValidacion v_tipoEstado = unidadDeTrabajo.Ejecuta<IRepositorioDeDocumentos.ResultadoValidacion>(() =>
      {

        VerificacionPedido verificacion = repositorioDePedidosVenta.Verificapedido(p_empgrupo_cod,
                                                                                   p_emp_cod,
                                                                                   p_modelo.Ggpedtip_cod,
                                                                                   p_modelo.N_pedido!.Value);

        // An unknown order or one that refuses changes throws before the state type is looked up
        // at all.
        if (verificacion == VerificacionPedido.Ok)
        {

          return repositorioDePedidosVenta.DameDatosTipoEstado (p_empgrupo_cod, p_emp_cod, v_tipoEstadoPeticion);

        }

        Exception excepcion = verificacion switch
        {
          VerificacionPedido.NoExiste => new NoExisteException(string.Format(Textos.PedidoNoExiste, p_modelo.N_pedido)),
          VerificacionPedido.NoPermiteInsercion => new NoPermitidoException(string.Format(Textos.PedidoNoPermitidoEstd, p_modelo.N_pedido)),
          _ => new NotSupportedException()
        };
    
        throw excepcion;      

      });

      // This check is reached only when the order itself was accepted, so here Descrip describes a
      // problem with the state type.
      if (!v_tipoEstado.Ok)
      {

        throw new ParametrosIncorrectosException(descripcion: v_tipoEstado.Descrip);

      }

      yield return JsonPatchOperacion.Replace("/ggestado_des", v_tipoEstado.Descrip);

    }

    /// <summary>
    /// Fills the shipping-mode description for a new order. A failed lookup throws with the
    /// repository's text as the description.
    /// </summary>
    private IEnumerable<JsonPatchOperacion> CreaPedidoModoDeEnvio(string p_empgrupo_cod,
                                                                  string p_emp_cod,
                                                                  IPedidosVentaValida.ValidacionPedido p_modelo,
                                                                  JsonPatchOperacion p_operacion)
    {
      
      // The value must be a string code. A non-string value fails this cast.
      string v_modoEnvioPeticion = (string)p_operacion.Value!;

      IRepositorioDeDocumentos.ResultadoValidacion v_modoEnvio = unidadDeTrabajo.Ejecuta<IRepositorioDeDocumentos.ResultadoValidacion>(
        () => repositorioDePedidosVenta.DameDatosModoEnvio (p_empgrupo_cod, p_emp_cod, v_modoEnvioPeticion)
      );

      if (!v_modoEnvio.Ok)
      {

        throw new ParametrosIncorrectosException(descripcion: v_modoEnvio.Descrip);

      }

      // The resolved description goes to the header field ggmenvio_des.
      yield return JsonPatchOperacion.Replace("/ggmenvio_des", v_modoEnvio.Descrip);    

    }

    /// <summary>
    /// Sets up a new order for the requested client. It emits the client's name, then recalculates
    /// every line for that client.
    /// </summary>
    private IEnumerable<JsonPatchOperacion> CreaPedidoCliente(string p_empgrupo_cod,
                                                              string p_emp_cod,
                                                              IPedidosVentaValida.ValidacionPedido p_modelo,
                                                              JsonPatchOperacion p_operacion)
    {
      
      // Unboxing requires exactly an int. A boxed long or decimal fails this cast even when the
      // number would fit.
      int v_ggcliprPeticion = (int)p_operacion.Value!;

      (IRepositorioDeClientes.Cliente clienteDatos, IRepositorioDeDocumentos.LineaValida[] lineas) = 
        unidadDeTrabajo.Ejecuta<(IRepositorioDeClientes.Cliente clienteDatos, IRepositorioDeDocumentos.LineaValida[] lineas)>(() =>
      {

        // The client is checked twice: first in general, then for "PED" documents. The two checks
        // give different not-permitted messages, ClienteNoPermitido and ClienteNoPermitidoDoc.
        VerificacionCliente verificacionCliente = repositorioDeClientes.VerificaCliente(p_empgrupo_cod,
                                                                                        p_emp_cod,
                                                                                        v_ggcliprPeticion);

        if (verificacionCliente == VerificacionCliente.Ok)
        {

          VerificacionCliente verificacionClienteDoc = repositorioDeClientes.VerificaClienteDoc (p_empgrupo_cod, 
                                                                                                 p_emp_cod, 
                                                                                                 v_ggcliprPeticion, 
                                                                                                 "PED");

          if (verificacionClienteDoc == VerificacionCliente.Ok)
          {

            // Client data is read with the current user's name, profile and Xxx_cod. Each line is
            // re-read for the new client using the order's date, the line's article and its
            // quantity C_uni1.
            return (repositorioDeClientes.DameCliente (p_empgrupo_cod, 
                                                       p_emp_cod, 
                                                       v_ggcliprPeticion, 
                                                       usuario.Usrnom_cod,
                                                       usuario.Perfil, 
                                                       usuario.Xxx_cod), 
                    (p_modelo.Lineas ?? Enumerable.Empty<IPedidosVentaValida.ValidacionPedido.ValidacionPedidoLinea>())
                      .Select (p => repositorioDePedidosVenta.DameDatosLinea(p_empgrupo_cod, 
                                                                             p_emp_cod, 
                                                                             v_ggcliprPeticion, 
                                                                             p_modelo.F_pedido,
                                                                             p.Gaart_cod, 
                                                                             p.C_uni1)).ToArray ());

          }

          Exception excepcionDoc = verificacionClienteDoc switch
          { 
            VerificacionCliente.NoExiste => new NoExisteException(string.Format(Textos.ClienteNoExiste, v_ggcliprPeticion)),
            VerificacionCliente.NoPermiteInsercion => new NoPermitidoException(string.Format(Textos.ClienteNoPermitidoDoc, v_ggcliprPeticion)),
            _ => new NotSupportedException()
          };

          throw excepcionDoc;

        }

        Exception excepcion = verificacionCliente switch
        {
          VerificacionCliente.NoExiste => new NoExisteException(string.Format(Textos.ClienteNoExiste, v_ggcliprPeticion)),
          VerificacionCliente.NoPermiteInsercion => new NoPermitidoException(string.Format(Textos.ClienteNoPermitido, v_ggcliprPeticion)),
          _ => new NotSupportedException()
        };
    
        throw excepcion;      

      });

      // The client name is yielded before any line operation, so it comes first in the result.
      yield return JsonPatchOperacion.Replace("/ggclipr_nom", clienteDatos.Ggclipr_nom);

      // Lines are walked forward here because this method never removes a line, so indexes cannot
      // shift.
      foreach ((IRepositorioDeDocumentos.LineaValida p_linea, int p_indice) in lineas.Select ((p_linea, p_indice) => (p_linea, p_indice)))
      {

        IRepositorioDeDocumentos.LineaValida v_linea = p_linea;
        int v_indice = p_indice;

        if (p_modelo.Lineas![v_indice].Descrip != v_linea.Descrip)
        {

          yield return JsonPatchOperacion.Replace($"/lineas/{v_indice}/descrip", v_linea.Descrip);

        }

        // A changed warehouse code always brings its description along in the same pair of
        // operations.
        if (p_modelo.Lineas![v_indice].Gaalmnom_cod != v_linea.Gaalmnom_cod)
        {

          yield return JsonPatchOperacion.Replace($"/lineas/{v_indice}/gaalmnom_cod", v_linea.Gaalmnom_cod);
          yield return JsonPatchOperacion.Replace($"/lineas/{v_indice}/gaalmnom_des", v_linea.Gaalmnom_des);

        }

        if (p_modelo.Lineas![v_indice].Pr_precio != v_linea.Pr_precio)
        {
          
          yield return JsonPatchOperacion.Replace($"/lineas/{v_indice}/pr_precio", v_linea.Pr_precio);
          
        }

        if (p_modelo.Lineas![v_indice].F_entrprev != v_linea.F_entrprev)
        {
          
          yield return JsonPatchOperacion.Replace($"/lineas/{v_indice}/f_entrprev", v_linea.F_entrprev);

        }

      }

    }

    /// <summary>
    /// An existing order keeps its client. The requested value must equal the current one, and on
    /// success nothing is emitted.
    /// </summary>
    private IEnumerable<JsonPatchOperacion> ModificaPedidoCliente(string p_empgrupo_cod,
                                                                  string p_emp_cod,
                                                                  IPedidosVentaValida.ValidacionPedido p_modelo,
                                                                  JsonPatchOperacion p_operacion)
    {

      int v_ggcliprPeticion = (int)p_operacion.Value!;

      // For example, a model with client 10 and a request for 12 throws with the Cliente message.
      if (p_modelo.Ggclipr_cod != v_ggcliprPeticion)
      {

        throw new ParametrosIncorrectosException(Textos.Cliente);
        
      }

      // Because of yield break the method is an iterator, so the comparison only runs when the
      // result is enumerated, and the sequence is always empty.
      yield break;

    }

    /// <summary>
    /// A line's number cannot be changed. The request must repeat the number already stored at that
    /// position, and on success no operations are emitted.
    /// </summary>
    private IEnumerable<JsonPatchOperacion> ModificaPedidoLinea(string p_empgrupo_cod,
                                                                string p_emp_cod,
                                                                IPedidosVentaValida.ValidacionPedido p_modelo,
                                                                JsonPatchOperacion p_operacion)
    {

      int v_n_linPeticion = (int)p_operacion.Value!;
      // The key of the line that owns the field is used as the index into Lineas, so a path such
      // as /lineas/2/n_lin checks Lineas[2].
      int v_indice = (int)new RutaJson(p_operacion.Path).Relativa(1).EvaluaClave();

      if (p_modelo.Lineas![v_indice].N_lin != v_n_linPeticion)
      {

        throw new ParametrosIncorrectosException(Textos.Linea);

      }

      yield break;

    }

    /// <summary>
    /// Checks a new line quantity and returns the line price that the repository computes for that
    /// quantity.
    /// </summary>
    private IEnumerable<JsonPatchOperacion> CreaPedidoCantidad(string p_empgrupo_cod,
                                                               string p_emp_cod,
                                                               IPedidosVentaValida.ValidacionPedido p_modelo,
                                                               JsonPatchOperacion p_operacion)
    {
      
      // Convert.ToDecimal accepts any numeric type or a numeric string. A null value becomes 0,
      // which the next check rejects.
      decimal v_c_uni1Peticion = Convert.ToDecimal (p_operacion.Value);

      // Zero and negative quantities are both rejected, with no message.
      if (v_c_uni1Peticion <= 0)
      {

        throw new ParametrosIncorrectosException ();
        
      }

      // The relative route points at the line that owns the quantity, so the article code is read
      // from that same line of the model.
      RutaJsonRelativa ruta = new RutaJson(p_operacion.Path).Relativa(1);
      string v_gaart_cod = (string)ruta.Evalua("/gaart_cod").DameValor (p_modelo)!;

      // The price may come back null, and a null price is then emitted as the replacement value.
      decimal? v_preciolinea = unidadDeTrabajo.Ejecuta<decimal?>(() =>
      {

        return repositorioDePedidosVenta.DamePrecioLinea (p_empgrupo_cod, 
                                                          p_emp_cod, 
                                                          p_modelo.Ggclipr_cod, 
                                                          p_modelo.F_pedido,
                                                          v_gaart_cod, 
                                                          v_c_uni1Peticion);

      }
      );

      // Writes the converted decimal back into the incoming operation, so whoever applies it
      // stores a decimal even if an integer or a string was sent. This only happens once the
      // sequence is enumerated.
      p_operacion.Value = v_c_uni1Peticion;

      // The price path is built from the same line route, so a quantity at /lineas/0/c_uni1
      // produces a replacement at /lineas/0/pr_precio.
      yield return JsonPatchOperacion.Replace (ruta.Evalua ("/pr_precio").ToString ()!, v_preciolinea);

    }

  }

}
