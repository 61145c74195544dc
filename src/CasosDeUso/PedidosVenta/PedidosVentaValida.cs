/*
 * Validates a sales order described by JSON Patch operations and works out further operations that
 * fill in or correct dependent values. Parchea picks a set of creation handlers or modification
 * handlers, depending on whether the order has a number yet, and runs the caller's operations
 * through it. Ejecuta appends the resulting operations to the caller's and applies the whole
 * sequence to a Pedido built from the validation model; EjecutaJsonPatch returns the combined
 * sequence without applying it. A handler that rejects a value throws
 * ParametrosIncorrectosException, and the repository lookups shown run through the unit of work.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons;
using Dalrazo.Jsons.Modelos;
using Dalrazo.Validaciones;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.PedidosVenta;

[CasoDeUso(typeof(IPedidosVentaValida), ServiceLifetime.Scoped)]
public partial class PedidosVentaValida : IPedidosVentaValida
{
    private readonly IRepositorioDePedidosVenta repositorioDePedidosVenta;

    private readonly IRepositorioDeClientes repositorioDeClientes;

    private readonly IRepositorioDeArticulos repositorioDeArticulos;

    /// <summary>
    /// Wraps repository reads: the lookups in CreaPedidoTipoPedido and CreaPedidoFechaDePedido run
    /// inside its Ejecuta.
    /// </summary>
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly UsuarioDePeticion usuario;

    public PedidosVentaValida(
        IUnidadDeTrabajo p_unidadDeTrabajo,
        IRepositorioDePedidosVenta repositorioPedidoVenta,
        IRepositorioDeClientes repositorioClientes,
        IRepositorioDeArticulos repositorioDeArticulos,
        UsuarioDePeticion usuario)
    {
        this.unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorioDePedidosVenta = repositorioPedidoVenta;
        this.repositorioDeClientes = repositorioClientes;
        this.repositorioDeArticulos = repositorioDeArticulos;
        this.usuario = usuario;
    }

    /// <summary>
    /// Returns the order as it stands once the caller's operations and then the derived ones have
    /// been applied. Parchea runs first, so a rejected value throws before any Pedido is built or
    /// patched.
    /// </summary>
    public IPedidosVentaValida.Pedido Ejecuta(
        string p_empgrupo_cod,
        string p_emp_cod,
        IPedidosVentaValida.ValidacionPedido p_pedido,
        JsonPatchOperacion[] p_operaciones)
    {
        var v_creacion = Parchea(
            p_empgrupo_cod,
            p_emp_cod,
            p_pedido,
            p_operaciones);

        // The derived operations come after the caller's, so they are later in the sequence passed
        // to Aplica.
        var v_operaciones = p_operaciones.Concat(v_creacion);

        // The null arguments are values the validation model does not carry, so on the result only
        // the applied operations can set them.
        var v_pedido = new IPedidosVentaValida.Pedido(
            p_pedido.Ggpedtip_cod,
            null,
            p_pedido.N_pedido,
            p_pedido.Ggclipr_cod,
            null,
            p_pedido.F_pedido,
            p_pedido.Ggestado_cod,
            null,
            p_pedido.Ggmenvio_cod,
            null,
            p_pedido.Portpag switch
            {
                IPedidosVentaValida.ValidacionPedido.PedidoPortPag.VERIFICADO => IPedidosVentaValida.Pedido.PedidoPortPag.VERIFICADO,
                IPedidosVentaValida.ValidacionPedido.PedidoPortPag.SC_PAGO_PREVIO => IPedidosVentaValida.Pedido.PedidoPortPag.SC_PAGO_PREVIO,
                IPedidosVentaValida.ValidacionPedido.PedidoPortPag.SC_COBRO_TARJETA => IPedidosVentaValida.Pedido.PedidoPortPag.SC_COBRO_TARJETA,
                IPedidosVentaValida.ValidacionPedido.PedidoPortPag.SC_IMPAGADO => IPedidosVentaValida.Pedido.PedidoPortPag.SC_IMPAGADO,
                _ => throw new NotSupportedException()
            },
            p_pedido.Atte,
            p_pedido.Su_ref_ped,
            p_pedido.Comentario,
            (p_pedido.Lineas ?? [])
                .Select(linea => new IPedidosVentaValida.Pedido.PedidoLinea(
                    linea.Gaart_cod,
                    linea.Descrip,
                    linea.Gaalmnom_cod,
                    null,
                    linea.C_uni1,
                    linea.Pr_precio,
                    linea.Pj_dtomed,
                    linea.F_entrprev))
                .ToArray());

        return v_operaciones.Aplica(v_pedido);
    }

    /// <summary>
    /// Runs the same validation and derivation as Ejecuta but returns the operations instead of
    /// applying them. For example, two incoming operations that yield one derived replace give a
    /// three-element array, with the caller's two operations first.
    /// </summary>
    public JsonPatchOperacion[] EjecutaJsonPatch(
        string p_empgrupo_cod,
        string p_emp_cod,
        IPedidosVentaValida.ValidacionPedido p_pedido,
        JsonPatchOperacion[] p_operaciones)
    {
        var v_creacion = Parchea(
            p_empgrupo_cod,
            p_emp_cod,
            p_pedido,
            p_operaciones);

        return p_operaciones.Concat(v_creacion).ToArray();
    }

    /// <summary>
    /// Both callers append this result to their input, so it stands for the extra operations. The
    /// modification set adds handlers for N_pedido and "/lineas/?/n_lin" that the creation set
    /// lacks, while shipping mode goes through CreaPedidoModoDeEnvio in both sets.
    /// </summary>
    private JsonPatchOperacion[] Parchea(
        string p_empgrupo_cod,
        string p_emp_cod,
        IPedidosVentaValida.ValidacionPedido p_pedido,
        JsonPatchOperacion[] p_operaciones)
    {
        // A missing order number means the order is being created, so each added line and header
        // field goes through the creation handlers; with a number it is an edit and goes through
        // the modification handlers. The parcheador is recursive, so operations it derives are themselves run
        // through the handlers.
        return (!p_pedido.N_pedido.HasValue
            ? Parcheador
                .Para<IPedidosVentaValida.ValidacionPedido>()
                .Recursivo()
                .Repite(x => x.En(
                    y => y.Lineas,
                    (p, op) => CreaPedidoCreacionLineaNueva(p_empgrupo_cod, p_emp_cod, p, op)))
                .Trata(y => y.Ggpedtip_cod, (p, op) => CreaPedidoTipoPedido(p_empgrupo_cod, p_emp_cod, p, op))
                .Trata(y => y.F_pedido, (p, op) => CreaPedidoFechaDePedido(p_empgrupo_cod, p_emp_cod, p, op))
                .Trata(y => y.Ggestado_cod, (p, op) => CreaPedidoEstado(p_empgrupo_cod, p_emp_cod, p, op))
                .Trata(y => y.Ggmenvio_cod, (p, op) => CreaPedidoModoDeEnvio(p_empgrupo_cod, p_emp_cod, p, op))
                .Trata(y => y.Ggclipr_cod, (p, op) => CreaPedidoCliente(p_empgrupo_cod, p_emp_cod, p, op))
                .En("/lineas/?/gaart_cod", (p, op) => CreaPedidoArticulo(p_empgrupo_cod, p_emp_cod, p, op))
                .En("/lineas/?/c_uni1", (p, op) => CreaPedidoCantidad(p_empgrupo_cod, p_emp_cod, p, op))
            : Parcheador
                .Para<IPedidosVentaValida.ValidacionPedido>()
                .Recursivo()
                .Repite(x => x.En(
                    y => y.Lineas,
                    (p, op) => ModificaPedidoCreacionLineaNueva(p_empgrupo_cod, p_emp_cod, p, op)))
                .Trata(y => y.Ggpedtip_cod, (p, op) => ModificaPedidoTipoDePedido(p_empgrupo_cod, p_emp_cod, p, op))
                .Trata(y => y.N_pedido, (p, op) => ModificaPedidoNumeroDePedido(p_empgrupo_cod, p_emp_cod, p, op))
                .Trata(y => y.F_pedido, (p, op) => ModificaPedidoFechaDePedido(p_empgrupo_cod, p_emp_cod, p, op))
                .Trata(y => y.Ggestado_cod, (p, op) => ModificaPedidoEstado(p_empgrupo_cod, p_emp_cod, p, op))
                .Trata(y => y.Ggmenvio_cod, (p, op) => CreaPedidoModoDeEnvio(p_empgrupo_cod, p_emp_cod, p, op))
                .Trata(y => y.Ggclipr_cod, (p, op) => ModificaPedidoCliente(p_empgrupo_cod, p_emp_cod, p, op))
                .En("/lineas/?/n_lin", (p, op) => ModificaPedidoLinea(p_empgrupo_cod, p_emp_cod, p, op))
                .En("/lineas/?/gaart_cod", (p, op) => ModificaPedidoArticulo(p_empgrupo_cod, p_emp_cod, p, op))
                .En("/lineas/?/c_uni1", (p, op) => ModificaPedidoCantidad(p_empgrupo_cod, p_emp_cod, p, op)))
            .Parchea(p_pedido, p_operaciones);
    }

    #region Pedidos Creacion Líneas

    /// <summary>
    /// Handles an operation that supplies a whole line while an existing order is being edited. The
    /// operation's value is copied into a line, and the article and quantity are replayed as
    /// replace operations under the same path through the modification handlers. For example, a
    /// line at "/lineas/2" with gaart_cod "A1" and c_uni1 5 produces replaces at
    /// "/lineas/2/gaart_cod" and "/lineas/2/c_uni1", which go to ModificaPedidoArticulo and
    /// ModificaPedidoCantidad.
    /// </summary>
    private IEnumerable<JsonPatchOperacion> ModificaPedidoCreacionLineaNueva(
        string p_empgrupo_cod,
        string p_emp_cod,
        IPedidosVentaValida.ValidacionPedido p_modelo,
        JsonPatchOperacion p_operacion)
    {
        // The operation's value must be dictionary-backed, or the cast inside
        // VuelcaObjetoDinamicoANuevoObjeto fails.
        var v_lineaPeticion = VuelcaObjetoDinamicoANuevoObjeto<
            IPedidosVentaValida.ValidacionPedido.ValidacionPedidoLinea>(p_operacion.Value!);

        // Starts empty, so a line with neither an article nor a quantity yields no operations.
        var v_operacionesRemontadas = Enumerable.Empty<JsonPatchOperacion>();

        // Si el artículo y la cantidad no están no hay nada que remontar
        var v_cantidad = v_lineaPeticion.C_uni1;
        var v_artcodPeticion = v_lineaPeticion.Gaart_cod;

        // Either field on its own is enough to trigger a replay, and a quantity of zero counts as
        // absent. For example, a line with no article and quantity 3 gets only the quantity
        // replay.
        if (!string.IsNullOrEmpty(v_artcodPeticion) || v_cantidad != 0)
        {
            // Creamos un parcheador para comprobar la línea en contexto pedido
            var v_lineasPeticion = (p_modelo.Lineas ?? [])
                .ToList();

            // The new line goes at the end of a copied list, so p_modelo is left as it was.
            v_lineasPeticion.Add(v_lineaPeticion);

            // The handlers receive this copy of the order, which holds the existing lines plus the
            // new one, so they can check the line in the context of the whole order.
            var v_pedidoPeticion = new IPedidosVentaValida.ValidacionPedido(
                p_modelo.Ggpedtip_cod,
                p_modelo.N_pedido,
                p_modelo.Ggclipr_cod,
                p_modelo.F_pedido,
                p_modelo.Ggestado_cod,
                p_modelo.Ggmenvio_cod,
                p_modelo.Portpag,
                p_modelo.Atte,
                p_modelo.Su_ref_ped,
                p_modelo.Comentario,
                v_lineasPeticion.ToArray());

            if (!string.IsNullOrEmpty(v_artcodPeticion))
            {
                // The replay path is the incoming operation's path with the field name appended.
                var v_operacionArticulo = JsonPatchOperacion.Replace(
                    p_operacion.Path + "/gaart_cod",
                    v_artcodPeticion);

                v_operacionesRemontadas = v_operacionesRemontadas.Concat(ModificaPedidoArticulo(
                    p_empgrupo_cod,
                    p_emp_cod,
                    v_pedidoPeticion,
                    v_operacionArticulo));
            }

            // The quantity replay is added after the article replay, so when both are present the
            // article operations come first.
            if (v_cantidad != 0)
            {
                var v_operacionCantidad = JsonPatchOperacion.Replace(
                    p_operacion.Path + "/c_uni1",
                    v_cantidad);

                v_operacionesRemontadas = v_operacionesRemontadas.Concat(ModificaPedidoCantidad(
                    p_empgrupo_cod,
                    p_emp_cod,
                    v_pedidoPeticion,
                    v_operacionCantidad));
            }
        }

        return v_operacionesRemontadas;
    }

    /// <summary>
    /// Builds a new T from a dictionary-backed dynamic value through reflection. T needs a public
    /// parameterless constructor, and keys with no matching public instance property are skipped.
    /// Matching ignores case, so "gaart_cod" sets Gaart_cod. Each value is assigned as it is,
    /// except that an int going to a decimal property is converted first; any other type mismatch
    /// makes SetValue throw.
    /// </summary>
    private static T VuelcaObjetoDinamicoANuevoObjeto<T>(dynamic p_dinamico)
    {
        var v_tipo = typeof(T);
        var v_campos = v_tipo.GetProperties();

        var v_objeto = Activator.CreateInstance(v_tipo)!;

        // The cast throws if the dynamic value is not an IDictionary<string, object>.
        foreach (var (p, v) in (IDictionary<string, object>)p_dinamico)
        {
            var v_campo = v_tipo.GetProperty(
                p,
                System.Reflection.BindingFlags.Public
                | System.Reflection.BindingFlags.Instance
                | System.Reflection.BindingFlags.IgnoreCase);

            if (v_campo != null)
            {
                var v_valor = v;

                // SetValue does not widen a boxed int to decimal, so without this conversion an
                // incoming 5 for a decimal property would throw; with it, it becomes 5m.
                if (v is int
                    && v_campo.PropertyType == typeof(decimal))
                {
                    v_valor = Convert.ToDecimal(v_valor);
                }

                // Se busca case insensitive (lambdas y CamelCase sí funciona, no asume que entra PascalCase siempre)
                v_campo.SetValue(v_objeto, v_valor);
            }
        }

        return (T)v_objeto;
    }

    /// <summary>
    /// Works the same way as ModificaPedidoCreacionLineaNueva, but replays the article and quantity
    /// through CreaPedidoArticulo and CreaPedidoCantidad, for an order that has no number yet.
    /// </summary>
    private IEnumerable<JsonPatchOperacion> CreaPedidoCreacionLineaNueva(
        string p_empgrupo_cod,
        string p_emp_cod,
        IPedidosVentaValida.ValidacionPedido p_modelo,
        JsonPatchOperacion p_operacion)
    {
        var v_lineaPeticion = VuelcaObjetoDinamicoANuevoObjeto<
            IPedidosVentaValida.ValidacionPedido.ValidacionPedidoLinea>(p_operacion.Value!);

        var v_operacionesRemontadas = Enumerable.Empty<JsonPatchOperacion>();

        // Si es una creación no tenemos que comprobar si las líneas cumplen porque la inserción las inicializa

        // Si el artículo y la cantidad no están no hay nada que remontar
        var v_cantidad = v_lineaPeticion.C_uni1;
        var v_artcodPeticion = v_lineaPeticion.Gaart_cod;

        if (!string.IsNullOrEmpty(v_artcodPeticion) || v_cantidad != 0)
        {
            // Creamos un parcheador para comprobar la línea en contexto pedido
            var v_lineasPeticion = (p_modelo.Lineas ?? [])
                .ToList();

            v_lineasPeticion.Add(v_lineaPeticion);

            var v_pedidoPeticion = new IPedidosVentaValida.ValidacionPedido(
                p_modelo.Ggpedtip_cod,
                p_modelo.N_pedido,
                p_modelo.Ggclipr_cod,
                p_modelo.F_pedido,
                p_modelo.Ggestado_cod,
                p_modelo.Ggmenvio_cod,
                p_modelo.Portpag,
                p_modelo.Atte,
                p_modelo.Su_ref_ped,
                p_modelo.Comentario,
                v_lineasPeticion.ToArray());

            if (!string.IsNullOrEmpty(v_artcodPeticion))
            {
                var v_operacionArticulo = JsonPatchOperacion.Replace(
                    p_operacion.Path + "/gaart_cod",
                    v_artcodPeticion);

                v_operacionesRemontadas = v_operacionesRemontadas.Concat(CreaPedidoArticulo(
                    p_empgrupo_cod,
                    p_emp_cod,
                    v_pedidoPeticion,
                    v_operacionArticulo));
            }

            if (v_cantidad != 0)
            {
                var v_operacionCantidad = JsonPatchOperacion.Replace(
                    p_operacion.Path + "/c_uni1",
                    v_cantidad);

                v_operacionesRemontadas = v_operacionesRemontadas.Concat(CreaPedidoCantidad(
                    p_empgrupo_cod,
                    p_emp_cod,
                    v_pedidoPeticion,
                    v_operacionCantidad));
            }
        }

        return v_operacionesRemontadas;
    }

    #endregion

    /// <summary>
    /// Looks up the requested order type under document class "PED" for the given group and
    /// company. If the lookup's Ok is false, the call throws with the returned Descrip as the
    /// message. Otherwise it yields a single replace that sets "/ggpedtip_des" to that description.
    /// </summary>
    private IEnumerable<JsonPatchOperacion> CreaPedidoTipoPedido(
        string p_empgrupo_cod,
        string p_emp_cod,
        IPedidosVentaValida.ValidacionPedido p_modelo,
        JsonPatchOperacion p_operacion)
    {
        // The cast throws if the operation's value is not a string.
        var v_ggpedtip_codPeticion = (string)p_operacion.Value!;

        var v_datosTipoDoc = unidadDeTrabajo.Ejecuta(() => repositorioDePedidosVenta
            .DameDatosTipoDocum(p_empgrupo_cod, p_emp_cod, "PED", v_ggpedtip_codPeticion));

        if(!v_datosTipoDoc.Ok)
        {
            throw new ParametrosIncorrectosException(v_datosTipoDoc.Descrip);
        }

        yield return JsonPatchOperacion
            .Replace("/ggpedtip_des", v_datosTipoDoc.Descrip);
    }

    /// <summary>
    /// On an existing order the type cannot change. A value that differs from the model's type
    /// throws, and an equal value yields nothing. Because this is an iterator, the check only runs
    /// when the result is enumerated.
    /// </summary>
    private static IEnumerable<JsonPatchOperacion> ModificaPedidoTipoDePedido(
        string p_empgrupo_cod,
        string p_emp_cod,
        IPedidosVentaValida.ValidacionPedido p_modelo,
        JsonPatchOperacion p_operacion)
    {
        var v_ggpedtip_codPeticion = (string)p_operacion.Value!;

        if (p_modelo.Ggpedtip_cod != v_ggpedtip_codPeticion)
        {
            throw new ParametrosIncorrectosException(Recursos.CasosDeUso.PedidosVenta.PedidosVentaValida.TipoPedido);
        }

        yield break;
    }

    private IEnumerable<JsonPatchOperacion> ModificaPedidoNumeroDePedido(
        string p_empgrupo_cod,
        string p_emp_cod,
        IPedidosVentaValida.ValidacionPedido p_modelo,
        JsonPatchOperacion p_operacion)
    {
        // Unboxing to int throws if the value is null or any other numeric type, such as long.
        var v_n_pedidoPeticion = (int)p_operacion.Value!;

        // The order number is fixed once assigned, so a differing value is rejected, in the same
        // way as the type check above.
        if (p_modelo.N_pedido != v_n_pedidoPeticion)
        {
            throw new ParametrosIncorrectosException(Recursos.CasosDeUso.PedidosVenta.PedidosVentaValida.NPedido);
        }

        yield break;
    }

    /// <summary>
    /// For a new order's date, asks the repository what each line should look like for this client
    /// on the requested date, then reconciles the lines. A returned line with no article is
    /// removed. Otherwise the article (together with its description), the price and the expected
    /// delivery date are each replaced only where they differ.
    /// </summary>
    private IEnumerable<JsonPatchOperacion> CreaPedidoFechaDePedido(
        string p_empgrupo_cod,
        string p_emp_cod,
        IPedidosVentaValida.ValidacionPedido p_modelo,
        JsonPatchOperacion p_operacion)
    {
        var v_fechaPeticion = (DateTime)p_operacion.Value!;

        // ToArray forces the lazy Select, so every per-line query runs inside the unit of work's
        // Ejecuta rather than later. When there are no lines, there are no queries and no
        // operations.
        var v_lineasPedidos = unidadDeTrabajo.Ejecuta(() => (p_modelo.Lineas ?? []).Select(
            p => repositorioDePedidosVenta.DameDatosLineaFechaDocumento(
                p_empgrupo_cod,
                p_emp_cod,
                p_modelo.Ggclipr_cod,
                v_fechaPeticion,
                p))
            .ToArray());

        foreach (var (v_linea, v_indice) in v_lineasPedidos.Select((p_linea, p_indice) => (p_linea, p_indice)).Reverse())
        {
            if (string.IsNullOrEmpty(v_linea.Gaart_cod))
            {
                yield return JsonPatchOperacion.Remove($"/lineas/{v_indice}");
            }
            else
            {
                // v_indice indexes both the repository results and p_modelo.Lineas, since the
                // results were built from those lines in the same order.
                if (p_modelo.Lineas![v_indice].Gaart_cod != v_linea.Gaart_cod)
                {
                    yield return JsonPatchOperacion
                        .Replace($"/lineas/{v_indice}/gaart_cod", v_linea.Gaart_cod);
                    // The description is replaced only together with a changed article; if the
                    // article is unchanged, the existing description is kept.
                    yield return JsonPatchOperacion
                        .Replace($"/lineas/{v_indice}/descrip", v_linea.Descrip);
                }

                // The price comparison is independent of the article check, so a line whose
                // article stays the same can still get a new price for the new date.
                if (p_modelo.Lineas![v_indice].Pr_precio != v_linea.Pr_precio)
                {
                    yield return JsonPatchOperacion
                        .Replace($"/lineas/{v_indice}/pr_precio", v_linea.Pr_precio);
                }

                if (p_modelo.Lineas![v_indice].F_entrprev != v_linea.F_entrprev)
                {
                    yield return JsonPatchOperacion
                        .Replace($"/lineas/{v_indice}/f_entrprev", v_linea.F_entrprev);
                }
            }
        }
    }
}
