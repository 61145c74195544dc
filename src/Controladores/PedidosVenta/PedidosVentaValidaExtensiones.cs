/*
 * Extension methods that take the HTTP request body for order validation, convert its order to the
 * use-case model and call one of the two IPedidosVentaValida operations with the same arguments.
 */
using Dalrazo.Jsons.Modelos;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta
{
    [SuppressMessage("ReSharper", "MemberCanBePrivate.Global")]
    public static class PedidosVentaValidaExtensiones
    {
        /// <summary>
        /// Returns the order produced by the use case. A null Pedido becomes null through
        /// AModeloDeCasoDeUso, and a null Operaciones array is passed as null because ?. skips both
        /// Select and ToArray.
        /// </summary>
        public static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaValida.Pedido Ejecuta(
            this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaValida p_casoDeUso,
            string p_empgrupo_cod,
            string p_emp_cod,
            PedidosVentaValidaValidacion p_peticion)
        {
            return p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod,
                PedidosVentaValidaValidacion.PedidosVentaValidaValidacionPedido.AModeloDeCasoDeUso(p_peticion.Pedido),
                p_peticion.Operaciones?.Select(p_peticion_Operaciones_sub => {
                    // Identity projection: the use case receives a new array holding the same
                    // operation objects, not the request's own array.
                    return p_peticion_Operaciones_sub;
                }).ToArray());
        }

        /// <summary>
        /// Takes the same inputs and conversions as Ejecuta, but returns the use case's JSON Patch
        /// operations instead of an order.
        /// </summary>
        public static JsonPatchOperacion[] EjecutaJsonPatch(
            this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaValida p_casoDeUso,
            string p_empgrupo_cod,
            string p_emp_cod,
            PedidosVentaValidaValidacion p_peticion)
        {
            return p_casoDeUso.EjecutaJsonPatch(p_empgrupo_cod, p_emp_cod,
                PedidosVentaValidaValidacion.PedidosVentaValidaValidacionPedido.AModeloDeCasoDeUso(p_peticion.Pedido),
                p_peticion.Operaciones?.Select(p_peticion_Operaciones_sub => p_peticion_Operaciones_sub).
                    ToArray());
        }
    }
}
