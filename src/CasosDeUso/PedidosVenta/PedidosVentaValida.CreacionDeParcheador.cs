/*
 * Turns JSON Patch edits of a sales order under validation into the follow-up patch operations
 * sent back to the client. CreacionDeParcheador pairs each trigger, a replace or add on one path,
 * with a handler. Each handler reads the order model and the incoming operation and yields further
 * operations. Handlers fetch stored headers, lines, clients, warehouses and numbering through the
 * injected unit of work, and every repository call is wrapped in Ejecuta. Line handlers take the
 * line index from the operation path and emit replaces only where the model differs from stored
 * data, while header handlers emit fixed groups. Every handler is an iterator, so no lookup, cast
 * or repository failure happens until the caller enumerates the result.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.Repositorios;
using Dalrazo.Api.Abstracciones.Repositorios.Paginaciones;
using Dalrazo.Api.Modulo.B2B.CasosDeUso.Clientes;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Jsons.Modelos;

using Dalrazo.Unidades;
using Dalrazo.Validaciones;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.PedidosVenta;

using IValidaPedidos = IPedidosVentaValida;

[CasoDeUso(typeof(IValidaPedidos), ServiceLifetime.Scoped)]
public partial class PedidosVentaValida(
      IUnidadDeTrabajoHttp unidadDeTrabajo
    )
    :
    IValidaPedidos
{
    /// <summary>
    /// Returns one factory per trigger. Each factory narrows the given CreadorDeParcheador with
    /// Donde to one operation kind and path, then attaches a handler with Lanza. The handler's
    /// closure holds the two company codes passed here. Replace and add are registered separately
    /// for every field, so the same handler runs whether a field is overwritten or set for the
    /// first time. Only the bare "/lineas/?" add reaches the new-line handler; it has no replace
    /// counterpart.
    /// </summary>
    public IEnumerable<Func<CreadorDeParcheador<IValidaPedidos.ValidacionPedido>, Parcheador<IValidaPedidos.ValidacionPedido>>> CreacionDeParcheador(string p_empgrupo_cod
                                                                                                                                                 , string p_emp_cod
                                                                                                                                                 )
    {
        // A new array is built on each call, so every set of handlers is bound only to the codes
        // of that call and shares no state with other calls.
        return new Func<CreadorDeParcheador<IValidaPedidos.ValidacionPedido>, Parcheador<IValidaPedidos.ValidacionPedido>>[]
        {
            p => p.Donde(Disparador.Replace("/ggpedtip_cod"))
                  .Lanza((p_modelo, p_operacion) => this.CreaPedidoTipoPedido(p_empgrupo_cod
                                                                               , p_emp_cod
                                                                               , p_modelo
                                                                               , p_operacion
                                                                               )
                        ),
            p => p.Donde(Disparador.Add("/ggpedtip_cod"))
                  .Lanza((p_modelo, p_operacion) => this.CreaPedidoTipoPedido(p_empgrupo_cod
                                                                               , p_emp_cod
                                                                               , p_modelo
                                                                               , p_operacion
                                                                               )
                        ),
            p => p.Donde(Disparador.Replace("/f_pedido"))
                  .Lanza((p_modelo, p_operacion) => this.CreaPedidoFechaDePedido(p_empgrupo_cod
                                                                                  , p_emp_cod
                                                                                  , p_modelo
                                                                                  , p_operacion
                                                                                  )
                        ),
            p => p.Donde(Disparador.Add("/f_pedido"))
                  .Lanza((p_modelo, p_operacion) => this.CreaPedidoFechaDePedido(p_empgrupo_cod
                                                                                  , p_emp_cod
                                                                                  , p_modelo
                                                                                  , p_operacion
                                                                                  )
                        ),
            p => p.Donde(Disparador.Replace("/ggestado_cod"))
                  .Lanza((p_modelo, p_operacion) => this.CreaPedidoEstado(p_empgrupo_cod
                                                                           , p_emp_cod
                                                                           , p_modelo
                                                                           , p_operacion
                                                                           )
                        ),
            p => p.Donde(Disparador.Add("/ggestado_cod"))
                  .Lanza((p_modelo, p_operacion) => this.CreaPedidoEstado(p_empgrupo_cod
                                                                           , p_emp_cod
                                                                           , p_modelo
                                                                           , p_operacion
                                                                           )
                        ),
            p => p.Donde(Disparador.Replace("/ggmenvio_cod"))
                  .Lanza((p_modelo, p_operacion) => this.CreaPedidoModoDeEnvio(p_empgrupo_cod
                                                                                , p_emp_cod
                                                                                , p_modelo
                                                                                , p_operacion
                                                                                )
                        ),
            p => p.Donde(Disparador.Add("/ggmenvio_cod"))
                  .Lanza((p_modelo, p_operacion) => this.CreaPedidoModoDeEnvio(p_empgrupo_cod
                                                                                , p_emp_cod
                                                                                , p_modelo
                                                                                , p_operacion
                                                                                )
                        ),
            p => p.Donde(Disparador.Replace("/ggclipr_cod"))
                  .Lanza((p_modelo, p_operacion) => this.CreaPedidoCliente(p_empgrupo_cod
                                                                            , p_emp_cod
                                                                            , p_modelo
                                                                            , p_operacion
                                                                            )
                        ),
            p => p.Donde(Disparador.Add("/ggclipr_cod"))
                  .Lanza((p_modelo, p_operacion) => this.CreaPedidoCliente(p_empgrupo_cod
                                                                            , p_emp_cod
                                                                            , p_modelo
                                                                            , p_operacion
                                                                            )
                        ),
            p => p.Donde(Disparador.Replace("/lineas/?/c_uni1"))
                  .Lanza((p_modelo, p_operacion) => this.CreaPedidoCantidad(p_empgrupo_cod
                                                                             , p_emp_cod
                                                                             , p_modelo
                                                                             , p_operacion
                                                                             )
                        ),
            p => p.Donde(Disparador.Add("/lineas/?/c_uni1"))
                  .Lanza((p_modelo, p_operacion) => this.CreaPedidoCantidad(p_empgrupo_cod
                                                                             , p_emp_cod
                                                                             , p_modelo
                                                                             , p_operacion
                                                                             )
                        ),
            p => p.Donde(Disparador.Replace("/lineas/?/gaart_cod"))
                  .Lanza((p_modelo, p_operacion) => this.CreaPedidoArticulo(p_empgrupo_cod
                                                                             , p_emp_cod
                                                                             , p_modelo
                                                                             , p_operacion
                                                                             )
                        ),
            p => p.Donde(Disparador.Add("/lineas/?/gaart_cod"))
                  .Lanza((p_modelo, p_operacion) => this.CreaPedidoArticulo(p_empgrupo_cod
                                                                             , p_emp_cod
                                                                             , p_modelo
                                                                             , p_operacion
                                                                             )
                        ),
            p => p.Donde(Disparador.Add("/lineas/?"))
                  .Lanza((p_modelo, p_operacion) => this.CreaPedidoCreacionLineaNueva(p_empgrupo_cod
                                                                                       , p_emp_cod
                                                                                       , p_modelo
                                                                                       , p_operacion
                                                                                       )
                        ),
        };
    }

    /// <summary>
    /// Handles a whole new line by re-reading the stored validated line at the same index. It emits
    /// a replace for each of description, expected delivery date, warehouse description, warehouse
    /// code and price whose model value differs, in that order. If everything already matches, the
    /// sequence is empty. LineasValidadas must return at least one row for the index, or the [0]
    /// indexer throws during enumeration.
    /// </summary>
    private IEnumerable<JsonPatchOperacion> CreaPedidoCreacionLineaNueva(string p_empgrupo_cod
                                                                       , string p_emp_cod
                                                                       , IValidaPedidos.ValidacionPedido p_modelo
                                                                       , JsonPatchOperacion p_operacion
                                                                       )
    {
        RutaJson v_ruta;
        string v_gaartPeticion = p_operacion.Value as string;
        // The raw operation path is used here, unlike the article handler, which applies
        // Relativa(1) first.
        v_ruta = new RutaJson(p_operacion.Path);
        // The key from the path is cast to int and used both as the repository line number and as
        // the index into p_modelo.Lineas, so both must refer to the same line; a key outside
        // Lineas throws ArgumentOutOfRangeException or IndexOutOfRangeException.
        int v_indiceLineaPeticion = (int) v_ruta.EvaluaClave();
        // Only the first validated row returned for this index is compared; here it is typed as
        // IRepositorioDePedidosVenta.LineaDeValidacion.
        IRepositorioDePedidosVenta.LineaDeValidacion v_linea 
            = unidadDeTrabajo.Ejecuta(()=>unidadDeTrabajo.RepLinDoc.LineasValidadas(p_empgrupo_cod, p_emp_cod, p_modelo.Gaempd_cod, p_modelo.Datcabd_num, v_indiceLineaPeticion))[0];

        // For strings, != compares content, so null and an empty description count as different
        // and produce a replace.
        if (p_modelo.Lineas[v_indiceLineaPeticion].Descrip != v_linea.Descrip)
            yield return JsonPatchOperacion.Replace((v_ruta.Evalua("/descrip")).ToString(), v_linea.Descrip);

        // Each target path is built by evaluating the field name against v_ruta, so all replaces
        // address the same line as the triggering operation.
        if (p_modelo.Lineas[v_indiceLineaPeticion].F_entrprev != v_linea.F_entrprev)
            yield return JsonPatchOperacion.Replace((v_ruta.Evalua("/f_entrprev")).ToString(), v_linea.F_entrprev);

        if (p_modelo.Lineas[v_indiceLineaPeticion].Gaalmnom_des != v_linea.Gaalmnom_des)
            yield return JsonPatchOperacion.Replace((v_ruta.Evalua("/gaalmnom_des")).ToString(), v_linea.Gaalmnom_des);

        // Warehouse code and description are checked independently here, so either one can be
        // emitted without the other.
        if (p_modelo.Lineas[v_indiceLineaPeticion].Gaalmnom_cod != v_linea.Gaalmnom_cod)
            yield return JsonPatchOperacion.Replace((v_ruta.Evalua("/gaalmnom_cod")).ToString(), v_linea.Gaalmnom_cod);

        // Price is compared last, so when it differs its replace is always the final operation.
        if (p_modelo.Lineas[v_indiceLineaPeticion].Pr_precio != v_linea.Pr_precio)
            yield return JsonPatchOperacion.Replace((v_ruta.Evalua("/pr_precio")).ToString(), v_linea.Pr_precio);
    }

    /// <summary>
    /// Runs when a line's article code is set or replaced, using the same comparison against the
    /// stored validated line as the new-line handler. The difference is that warehouse code and
    /// description are emitted together and only when the code differs, so a description change
    /// alone produces nothing. This method is public, unlike the new-line handler.
    /// </summary>
    public IEnumerable<JsonPatchOperacion> CreaPedidoArticulo(string p_empgrupo_cod
                                                            , string p_emp_cod
                                                            , IValidaPedidos.ValidacionPedido p_modelo
                                                            , JsonPatchOperacion p_operacion
                                                            )
    {
        RutaJson v_ruta;
               // The (string) cast throws InvalidCastException on enumeration if Value is not a
               // string; a null Value passes.
               string v_gaartPeticion = (string) p_operacion.Value;

            // Relativa(1) adjusts the path before the key is read and before field paths are
            // derived, so both come from the adjusted path, not from the raw ".../gaart_cod".
            v_ruta = new RutaJson(p_operacion.Path).Relativa(1);
            int v_indiceLineaPeticion = (int) v_ruta.EvaluaClave();
            // Here the [0] indexer runs inside the Ejecuta lambda, and the row is read as
            // IRepositorioDeDocumentos.LineaValida.
            IRepositorioDeDocumentos.LineaValida v_linea = unidadDeTrabajo.Ejecuta(()=>unidadDeTrabajo.RepLinDoc.LineasValidadas(p_empgrupo_cod, p_emp_cod, p_modelo.Gaempd_cod, p_modelo.Datcabd_num, v_indiceLineaPeticion)[0]);

            if (p_modelo.Lineas[v_indiceLineaPeticion].Descrip != v_linea.Descrip)
                yield return JsonPatchOperacion.Replace((v_ruta.Evalua("/descrip")).ToString(), v_linea.Descrip);

            if (p_modelo.Lineas[v_indiceLineaPeticion].F_entrprev != v_linea.F_entrprev)
                yield return JsonPatchOperacion.Replace((v_ruta.Evalua("/f_entrprev")).ToString(), v_linea.F_entrprev);

            // The warehouse code decides whether both warehouse fields are sent. A line whose code
            // matches but whose description is stale keeps that description.
            if (p_modelo.Lineas[v_indiceLineaPeticion].Gaalmnom_cod != v_linea.Gaalmnom_cod)
            {
                yield return JsonPatchOperacion.Replace((v_ruta.Evalua("/gaalmnom_cod")).ToString(), v_linea.Gaalmnom_cod);
                // The description goes right after the code, so a consumer applying operations in
                // order sees both change together.
                yield return JsonPatchOperacion.Replace((v_ruta.Evalua("/gaalmnom_des")).ToString(), v_linea.Gaalmnom_des);
            }

            // Price is compared as in the other line handlers.
            if (p_modelo.Lineas[v_indiceLineaPeticion].Pr_precio != v_linea.Pr_precio)
                yield return JsonPatchOperacion.Replace((v_ruta.Evalua("/pr_precio")).ToString(), v_linea.Pr_precio);
    }

    /// <summary>
    /// Reacts to a change in a line's first-unit quantity without reading stored data. It copies
    /// the order-level description onto the line when they differ. When the line has a non-default
    /// second-unit quantity, it also rewrites c_uni2 as that quantity divided by the factor derived
    /// from the line's Can_dec_fac.
    /// </summary>
    public IEnumerable<JsonPatchOperacion> CreaPedidoCantidad(string p_empgrupo_cod
                                                            , string p_emp_cod
                                                            , IValidaPedidos.ValidacionPedido p_modelo
                                                            , JsonPatchOperacion p_operacion
                                                            )
    {
        RutaJson v_ruta;
               // Unboxing with (decimal) needs the boxed value to be exactly decimal; a boxed int
               // or double throws InvalidCastException when the sequence is enumerated.
               decimal v_c_uni1Peticion = (decimal) p_operacion.Value;
            
            // The raw path is used, so EvaluaClave works on the full ".../c_uni1" path, and field
            // paths are derived from it directly.
            v_ruta = new RutaJson(p_operacion.Path);
            int v_indiceLineaPeticion = (int) v_ruta.EvaluaClave();

            // The comparison is against the header's Descrip, not a stored line, so the line ends
            // up with the order description.
            if (p_modelo.Lineas[v_indiceLineaPeticion].Descrip != p_modelo.Descrip)
                yield return JsonPatchOperacion.Replace((v_ruta.Evalua("/descrip")).ToString(),
                                                     p_modelo.Descrip);

            // A C_uni2 equal to its type's default (zero for a number) is left alone, so nothing
            // is divided when no second-unit quantity is present.
            if (p_modelo.Lineas[v_indiceLineaPeticion].C_uni2 != default)
                yield return JsonPatchOperacion.Replace((v_ruta.Evalua("/c_uni2")).ToString(),
                                                     p_modelo.Lineas[v_indiceLineaPeticion].C_uni2 / (p_modelo.Lineas[v_indiceLineaPeticion].Can_dec_fac).Factor());
    }

    /// <summary>
    /// Looks up the requested client by group code and client code; the company code is not passed
    /// to the lookup. It then replaces commercial name, shipping name, address, address type and
    /// both delivery-note discount fields without comparing, so all six are sent even when
    /// unchanged. The client's default order type and shipping mode are applied only when the
    /// lookup returns them non-null; otherwise the order keeps its current values.
    /// </summary>
    private IEnumerable<JsonPatchOperacion> CreaPedidoCliente(string p_empgrupo_cod
                                                            , string p_emp_cod
                                                            , IValidaPedidos.ValidacionPedido p_modelo
                                                            , JsonPatchOperacion p_operacion
                                                            )
    {
        string v_clipr_cod = p_modelo.Clipr_cod;
        IRepositorioDeDocumentos.ClienteValido v_cliente;

            RutaJson v_ruta;
            // The (string) cast throws on enumeration if the new client code is not a string,
            // before any lookup runs.
            string v_clipr_codPeticion = (string) p_operacion.Value;
            v_ruta = new RutaJson(p_operacion.Path);
            // The lookup runs once per enumeration, and all eight replaces below read from this
            // single result.
            v_cliente = unidadDeTrabajo.Ejecuta(
                            () => unidadDeTrabajo.DaoBuscadorDeClientes.Valida(p_empgrupo_cod
                                                                             , v_clipr_codPeticion
                                                                             )
                                               );

            // Every target path is built from v_ruta.SubePadre(), so all fields are placed
            // relative to the same base as the client code.
            yield return JsonPatchOperacion.Replace((v_ruta.SubePadre().Evalua("/razoncom")).ToString(),
                                                 v_cliente.Razoncom);
            yield return JsonPatchOperacion.Replace((v_ruta.SubePadre().Evalua("/razoncomenv")).ToString(),
                                                 v_cliente.Razoncomenv);
            yield return JsonPatchOperacion.Replace((v_ruta.SubePadre().Evalua("/dircli")).ToString(),
                                                 v_cliente.Dircli);
            yield return JsonPatchOperacion.Replace((v_ruta.SubePadre().Evalua("/dirclitip")).ToString(),
                                                 v_cliente.Dirclitip);

            // The two delivery-note discount fields are always sent together, straight from the
            // client record.
            yield return JsonPatchOperacion.Replace((v_ruta.SubePadre().Evalua("/descalbaran")).ToString(),
                                                 v_cliente.Descalbaran);
            yield return JsonPatchOperacion.Replace((v_ruta.SubePadre().Evalua("/descalbarani")).ToString(),
                                                 v_cliente.Descalbarani);

            // A null default order type emits no operation, so the order type already on the order
            // stays as it is.
            if (v_cliente.Orden_Ggpedtip_cod is not null)
                yield return JsonPatchOperacion.Replace(
                                                     (v_ruta.SubePadre().Evalua("/ggpedtip_cod")).ToString(),
                                                     v_cliente.Orden_Ggpedtip_cod);

            // As with the order type, a null default shipping mode leaves the order's current mode
            // unchanged.
            if (v_cliente.Orden_ggmenvio_cod is not null)
                yield return JsonPatchOperacion.Replace(
                                                     (v_ruta.SubePadre().Evalua("/ggmenvio_cod")).ToString(),
                                                     v_cliente.Orden_ggmenvio_cod);
    }

    /// <summary>
    /// For the requested shipping mode, emits a single replace of gaalmnom_cod carrying the
    /// warehouse that BuscaAlmacenPeticion returns for that mode. The loop runs over a one-element
    /// array, so the result is exactly one operation.
    /// </summary>
    private IEnumerable<JsonPatchOperacion> CreaPedidoModoDeEnvio(string p_empgrupo_cod
                                                                , string p_emp_cod
                                                                , IValidaPedidos.ValidacionPedido p_modelo
                                                                , JsonPatchOperacion p_operacion
                                                                )
    {
        string v_clipr_cod = p_modelo.Clipr_cod;
        int v_ggmenvio_cod = p_modelo.Ggmenvio_cod;

        // The requested mode arrives as a string and is passed unchanged to the warehouse lookup;
        // a non-string Value throws on enumeration.
        string v_ggmenvio_codPeticion = (string) p_operacion.Value;
        // Each path added to this array would emit one more warehouse replace, built from that
        // path by _cambiaModoEnvio.
        foreach (var i in new[] { "/lineas/*/importe_bruto", })
        {
            // The warehouse lookup runs once per path, inside _cambiaModoEnvio.
            yield return _cambiaModoEnvio(i, v_ggmenvio_codPeticion);
        }
    }

    /// <summary>
    /// Reads the status stored on the order header rather than the one in the model. Unless the
    /// caller is a web admin, it yields nothing when SoyComercialPorEstado is true for that stored
    /// status. Otherwise it passes on the operations _cambiaEstado builds for the requested status.
    /// An empty patch, not an exception, is how a refused change shows.
    /// </summary>
    private IEnumerable<JsonPatchOperacion> CreaPedidoEstado(string p_empgrupo_cod
                                                           , string p_emp_cod
                                                           , IValidaPedidos.ValidacionPedido p_modelo
                                                           , JsonPatchOperacion p_operacion
                                                           )
    {   
        // NOTE: 1 Comprobar si el usuario puede modificar este movimiento (en función de Ggestado_cod inicial), sino devolveremos un parche vacío.
        int v_ggestado_cod =  unidadDeTrabajo.Ejecuta(
                                () => unidadDeTrabajo.RepCabDoc.Cabecera(p_empgrupo_cod, p_emp_cod, p_modelo.Gaempd_cod, p_modelo.Datcabd_num)
                              ).ggestado_cod;
                              
        // The header was already read above for every caller, so a failing header lookup stops
        // admins too; admins skip only the SoyComercialPorEstado call.
        if (!Utilidad.SoyAdminWeb())
            if (unidadDeTrabajo.Ejecuta(() => unidadDeTrabajo.DaoThis.SoyComercialPorEstado(p_empgrupo_cod, p_emp_cod, v_ggestado_cod)))
                yield break;

        // The cast follows the permission check, so a refused change never reaches it and cannot
        // throw on a non-string Value.
        string v_ggestado_codPeticion = (string) p_operacion.Value;

        // Operations are forwarded in the order _cambiaEstado yields them, with nothing added or
        // filtered.
        foreach (var op in _cambiaEstado(v_ggestado_codPeticion))
        {
            yield return op;
        }
    }

    /// <summary>
    /// Turns the requested date into the integer year-month-day form and emits a replace of
    /// /f_entrega with it converted back to DateTime. Next come one operation per listed path from
    /// _cambiaFecha, carrying pending quantities, then the operations from _recorrePax for pax and
    /// pax2. Since /f_entrega is in both the first replace and the path list, it gets two
    /// operations, and the later one comes from _cambiaFecha.
    /// </summary>
    private IEnumerable<JsonPatchOperacion> CreaPedidoFechaDePedido(string p_empgrupo_cod
                                                                  , string p_emp_cod
                                                                  , IValidaPedidos.ValidacionPedido p_modelo
                                                                  , JsonPatchOperacion p_operacion
                                                                  )
    {
        DateTime v_f_liq = p_modelo.F_pedido;

        // Only a DateTime is converted; a boxed int passes through unchanged.
        if (p_operacion.Value is DateTime)
        {
            // The incoming operation's Value is overwritten in place, so after enumeration the
            // caller's operation object holds the integer form, not the DateTime.
            p_operacion.Value = ((DateTime) p_operacion.Value).AñoMesDia();
        }

        // Unboxing to int throws for any value that is not exactly a boxed int, such as a string
        // or a long.
        var v_fLiqPeticion = (int) p_operacion.Value;
        // The path is a fixed root-level literal, not derived from the operation path.
        yield return JsonPatchOperacion.Replace("/f_entrega", v_fLiqPeticion.AñoMesDiaToDateTime());
        // Neither query inside the loop uses the loop variable, so each of the four iterations
        // repeats the header read and the pending-quantity read with the same inputs. The header's
        // albaran flag, order type and warehouse feed the line query.
        foreach (var i in new[] { "/c_uni1_stock", "/c_uni2_stock", "/f_entrega", "/importe_bruto"
                                })
        {
            // NOTE: Cuando cambie la fecha de entrega habrá que actualizar las cantidad1_pendiente y cantidad2_pendiente de las lineas del pedido
            (int v_esAlbaran
           , int v_ggpedtip_cod
           , int? v_gaalmnom_cod
            ) = unidadDeTrabajo.Ejecuta(
                        () => unidadDeTrabajo.RepCabDoc.ConsultaCabeceraEnPedidosVenta(p_empgrupo_cod
                                                                                     , p_emp_cod
                                                                                     , p_modelo.Gaempd_cod
                                                                                     , p_modelo.Datcabd_num
                                                                                     )
                                       );

            (decimal v_c_uni1_pendiente
           , decimal v_c_uni2_pendiente
            ) = unidadDeTrabajo.Ejecuta(
                    () => unidadDeTrabajo.RepLinDoc.ConsultaLineasEnPedidosVenta(p_empgrupo_cod
                                                                               , p_emp_cod
                                                                               , p_modelo.Gaempd_cod
                                                                               , p_modelo.Datcabd_num
                                                                               , v_esAlbaran
                                                                               , v_ggpedtip_cod
                                                                               , v_gaalmnom_cod
                                                                               )
                                       );

            // One operation per listed path, built from that path, the integer date and both
            // pending quantities.
            yield return _cambiaFecha(i, v_fLiqPeticion, v_c_uni1_pendiente, v_c_uni2_pendiente);
        }

        // pax and pax2 are processed with the same three name fields, pax first.
        foreach (var operacion in _recorrePax(p_modelo, "pax", "nombre", "apellido1", "apellido2"))
            yield return operacion;

        foreach (var operacion in _recorrePax(p_modelo, "pax2", "nombre", "apellido1", "apellido2"))
            yield return operacion;
    }

    /// <summary>
    /// Looks up the tariff warehouse configured for the requested order type. A result of 0 means
    /// none is set, and the model's current warehouse is used instead. It then emits one price
    /// replace for the wildcard line path through _buscaClientesExisteRemplaza.
    /// </summary>
    private IEnumerable<JsonPatchOperacion> CreaPedidoTipoPedido(string p_empgrupo_cod
                                                               , string p_emp_cod
                                                               , IValidaPedidos.ValidacionPedido p_modelo
                                                               , JsonPatchOperacion p_operacion
                                                               )
    {
        string v_ggpedtip_cod = p_modelo.Ggpedtip_cod;
        int v_gaalmnom_cod = p_modelo.Gaalmnom_cod;
        // The (string) cast throws on enumeration if the requested order type is not a string,
        // before the tariff lookup runs.
        string v_ggpedtip_codPeticion = (string) p_operacion.Value;

        // NOTE: Cuando cambie el tipo de pedido habrá que volver a realizar esta operación
        int v_gaalmnom_codOperacion = unidadDeTrabajo.Ejecuta(
                                        () => unidadDeTrabajo.RepLinDoc.ConsultaPedidoTarifaEnTipoDePedido(p_empgrupo_cod
                                                                                                         , p_emp_cod
                                                                                                         , v_ggpedtip_codPeticion
                                                                                                         )
                                                             );

        // For example, if the requested type returns 0 and the model's Gaalmnom_cod is 5, then 5
        // is passed on; if it returns 12, then 12 is used.
        if (v_gaalmnom_codOperacion == 0)
            v_gaalmnom_codOperacion = p_modelo.Gaalmnom_cod;

        // A one-element array, so exactly one operation is yielded per order-type change.
        foreach (string c_ruta in new[] { "/lineas/*/importe_bruto" })
        {
            yield return _buscaClientesExisteRemplaza(c_ruta
                                                     , v_ggpedtip_cod
                                                     , v_ggpedtip_codPeticion
                                                     , v_gaalmnom_cod
                                                     , v_gaalmnom_codOperacion
                                                     );
        }
    }

    /// <summary>
    /// A public entry point not listed among the registered triggers. It performs the same
    /// five-field comparison as CreaPedidoCreacionLineaNueva, but takes model and operation first
    /// and the company codes last. As in the new-line handler, the raw operation path provides the
    /// line index, and LineasValidadas must return a row for it.
    /// </summary>
    public IEnumerable<JsonPatchOperacion> RevisaPeticion(IValidaPedidos.ValidacionPedido p_modelo
                                                        , JsonPatchOperacion               p_operacion
                                                        , string                           p_empgrupo_cod
                                                        , string                           p_emp_cod
                                                        )
    {
        RutaJson v_ruta;
        // Unlike the as-cast in the new-line handler, which yields null for a non-string, this
        // (string) cast throws InvalidCastException on enumeration.
        string v_gaartPeticion = (string) p_operacion.Value;

            v_ruta = new RutaJson(p_operacion.Path);
            // The same key serves as repository line number and model index, so a key beyond
            // p_modelo.Lineas throws.
            int v_indiceLineaPeticion = (int) v_ruta.EvaluaClave();
            
            IRepositorioDeDocumentos.LineaValida v_linea = unidadDeTrabajo.Ejecuta(()=>unidadDeTrabajo.RepLinDoc.LineasValidadas(p_empgrupo_cod, p_emp_cod, p_modelo.Gaempd_cod, p_modelo.Datcabd_num, v_indiceLineaPeticion))[0];

            if (p_modelo.Lineas[v_indiceLineaPeticion].Descrip != v_linea.Descrip)
                yield return JsonPatchOperacion.Replace((v_ruta.Evalua("/descrip")).ToString(), v_linea.Descrip);

            if (p_modelo.Lineas[v_indiceLineaPeticion].F_entrprev != v_linea.F_entrprev)
                yield return JsonPatchOperacion.Replace((v_ruta.Evalua("/f_entrprev")).ToString(), v_linea.F_entrprev);

            // Warehouse description and code are compared separately here, as in the new-line
            // handler, not as a pair as in the article handler.
            if (p_modelo.Lineas[v_indiceLineaPeticion].Gaalmnom_des != v_linea.Gaalmnom_des)
                yield return JsonPatchOperacion.Replace((v_ruta.Evalua("/gaalmnom_des")).ToString(), v_linea.Gaalmnom_des);

            if (p_modelo.Lineas[v_indiceLineaPeticion].Gaalmnom_cod != v_linea.Gaalmnom_cod)
                yield return JsonPatchOperacion.Replace((v_ruta.Evalua("/gaalmnom_cod")).ToString(), v_linea.Gaalmnom_cod);

            // Price is compared last, so its replace, when emitted, closes the sequence.
            if (p_modelo.Lineas[v_indiceLineaPeticion].Pr_precio != v_linea.Pr_precio)
                yield return JsonPatchOperacion.Replace((v_ruta.Evalua("/pr_precio")).ToString(), v_linea.Pr_precio);
    }

    /// <summary>
    /// The price path is the line path with its last segment replaced by aftarlit_pre. The lookup
    /// receives both the old and the requested order type together with the warehouse recomputed
    /// above.
    /// </summary>
    private JsonPatchOperacion _buscaClientesExisteRemplaza(string                 p_ruta
                                                          , string                 p_ggpedtip_cod
                                                          , string                 p_ggpedtip_codPeticion
                                                          , int                    p_gaalmnom_cod
                                                          , int                    p_gaalmnom_codOperacion
                                                          )
    => JsonPatchOperacion.Replace((new RutaJson(p_ruta)).Evalua("/aftarlit_pre")
           .ToString(),
          unidadDeTrabajo.Ejecuta(
               () => unidadDeTrabajo.DaoBuscadorDeLineasDePedido.BuscaDetalleLineaPorTarifaTipoDePedido(
                                                                                                        p_ggpedtip_cod
                                                                                                      , p_ggpedtip_codPeticion
                                                                                                      , p_gaalmnom_codOperacion)));

    /// <summary>
    /// The target is gaalmnom_cod evaluated against the parent of c_ruta, not against the operation
    /// path, so it does not depend on which field triggered the change. The warehouse is looked up
    /// again on every call.
    /// </summary>
    private JsonPatchOperacion _cambiaModoEnvio(string c_ruta, string v_ggmenvio_codPeticion)
    { return JsonPatchOperacion.Replace((new RutaJson(c_ruta)).SubePadre().Evalua("/gaalmnom_cod").ToString(),
                                     unidadDeTrabajo.Ejecuta(() => unidadDeTrabajo.DaoBuscadorDeDocumentos.BuscaAlmacenPeticion(v_ggmenvio_codPeticion))
                                    ); }

    /// <summary>
    /// Builds the status-change patch in three fixed steps: invoice numbering, then delivery-note
    /// numbering, then the billing address. In each numbering lookup, a zero series suppresses that
    /// whole group. The address replace is always emitted last, whatever the lookup returns.
    /// Numbering fields use JSON Patch add, which under RFC 6902 sets an object member whether or
    /// not it already exists.
    /// </summary>
    private IEnumerable<JsonPatchOperacion> _cambiaEstado(string v_ggestado_codPeticion)
    {
        // Declared ahead so the deconstruction below fills them by position: series, invoice
        // number, external minimum, external maximum.
        int v_franexmax;
        int v_franexmin;
        int v_nrofra;
        int v_serie;
        (v_serie
       , v_nrofra
       , v_franexmin
       , v_franexmax
       ) = unidadDeTrabajo.Ejecuta(
                    () => unidadDeTrabajo.DaoBuscadorEstadosFactura.BuscaNumeroDeFactura(v_ggestado_codPeticion));

        // For example, a lookup returning (0, 57, 1, 9) yields no invoice operations, while (3,
        // 57, 1, 9) yields all four adds.
        if (v_serie != 0)
        {
            // The four adds go to fixed root paths, always in this order.
            yield return JsonPatchOperacion.Add("/serieDocumento"     , v_serie);
            yield return JsonPatchOperacion.Add("/nroFactura"         , v_nrofra);
            yield return JsonPatchOperacion.Add("/nroFacturaExternoMin", v_franexmin);
            yield return JsonPatchOperacion.Add("/nroFacturaExternoMax", v_franexmax);
        }

        (int v_albaran
       , int v_serieAlbaran
       , int v_nroAlbaranCom
       , int v_nroAlbaranEnv
       ) = unidadDeTrabajo.Ejecuta(
                    () => unidadDeTrabajo.DaoBuscadorEstadosFactura.BuscaNumeroDeAlbaran(v_ggestado_codPeticion));

        // Only the delivery-note series decides this group; the first tuple element, v_albaran, is
        // not tested.
        if (v_serieAlbaran != 0)
        {
            // Series, commercial number and shipping number are emitted together or not at all.
            yield return JsonPatchOperacion.Add("/serieAlbaran"  , v_serieAlbaran);
            yield return JsonPatchOperacion.Add("/nroAlbaranCom" , v_nroAlbaranCom);
            yield return JsonPatchOperacion.Add("/nroAlbaranEnv" , v_nroAlbaranEnv);
        }

        // The address is resolved from the requested status alone, with no client or company code.
        string v_dirclifac =  unidadDeTrabajo.Ejecuta(() => unidadDeTrabajo.DaoBuscadorEstadosFactura.BuscaDireccionPorEstado(v_ggestado_codPeticion));

        // This replace targets the same /dircli field the client handler sets from client data, so
        // a later status change overwrites it, even with a null result.
        yield return JsonPatchOperacion.Replace("/dircli", v_dirclifac);
    }
}
