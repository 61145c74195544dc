/*
 * Maps JSON Patch operations on a sales order to the order validator. The partial class builds one
 * patcher from a chain of rules. Each rule pairs an operation kind (Replace or Add) and a path
 * with a validator call, and passes along the operation, the model and the group and company codes
 * p_empgrupo_cod and p_emp_cod.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Jsons.Modelos;
using Dalrazo.Validaciones;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaValida;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.PedidosVenta
{
    [CasoDeUso(typeof(IPedidosVentaValida), ServiceLifetime.Scoped)]
    public partial class PedidosVentaValida : IPedidosVentaValida
    {
        /// <summary>
        /// Builds the order patcher from the creator p. Each path except /ggpedtip_cod is listed
        /// twice, once for Replace and once for Add, with the same validator, so setting a field
        /// for the first time and overwriting it are checked alike. A new path needs both entries
        /// to keep that rule.
        /// </summary>
        public Parcheador<ValidacionPedido> Parcheadores(CreadorDeParcheador<ValidacionPedido> p)
        { 
            // The order type takes only Replace, and PedidosVentaModo takes the operation first,
            // unlike the other calls. The paths with ? cover fields of an order line, and the
            // final rule handles adding a whole line at /lineas/?.
            return 
                p.Combina(p => p.Donde(Disparador.Replace("/ggpedtip_cod")).Lanza((p_modelo, p_operacion) => validador.PedidosVentaModo(p_operacion, p_empgrupo_cod, p_emp_cod, p_modelo)))
                .Y(p => p.Donde(Disparador.Replace("/ggmenvio_cod")).Lanza((p_modelo, p_operacion) => validador.CreaPedidoModoDeEnvio(p_empgrupo_cod, p_emp_cod, p_modelo, p_operacion)))
                .Y(p => p.Donde(Disparador.Add("/ggmenvio_cod")).Lanza((p_modelo, p_operacion) => validador.CreaPedidoModoDeEnvio(p_empgrupo_cod, p_emp_cod, p_modelo, p_operacion)))
                .Y(p => p.Donde(Disparador.Replace("/ggclipr_cod")).Lanza((p_modelo, p_operacion) => validador.ModificaPedidoCliente(p_empgrupo_cod, p_emp_cod, p_modelo, p_operacion)))
                .Y(p => p.Donde(Disparador.Add("/ggclipr_cod")).Lanza((p_modelo, p_operacion) => validador.ModificaPedidoCliente(p_empgrupo_cod, p_emp_cod, p_modelo, p_operacion)))
                .Y(p => p.Donde(Disparador.Replace("/lineas/?/n_lin")).Lanza((p_modelo, p_operacion) => validador.ModificaPedidoLinea(p_empgrupo_cod, p_emp_cod, p_modelo, p_operacion)))
                .Y(p => p.Donde(Disparador.Add("/lineas/?/n_lin")).Lanza((p_modelo, p_operacion) => validador.ModificaPedidoLinea(p_empgrupo_cod, p_emp_cod, p_modelo, p_operacion)))
                .Y(p => p.Donde(Disparador.Replace("/lineas/?/c_uni1")).Lanza((p_modelo, p_operacion) => validador.ModificaPedidoCantidad(p_empgrupo_cod, p_emp_cod, p_modelo, p_operacion)))
                .Y(p => p.Donde(Disparador.Add("/lineas/?/c_uni1")).Lanza((p_modelo, p_operacion) => validador.ModificaPedidoCantidad(p_empgrupo_cod, p_emp_cod, p_modelo, p_operacion)))
                .Y(p => p.Donde(Disparador.Replace("/lineas/?/gaart_cod")).Lanza((p_modelo, p_operacion) => validador.ModificaPedidoArticulo(p_empgrupo_cod, p_emp_cod, p_modelo, p_operacion)))
                .Y(p => p.Donde(Disparador.Add("/lineas/?/gaart_cod")).Lanza((p_modelo, p_operacion) => validador.ModificaPedidoArticulo(p_empgrupo_cod, p_emp_cod, p_modelo, p_operacion)))
                .Con(p => p.Donde(Disparador.Add("/lineas/?")).Lanza((p_modelo, p_operacion) => validador.ModificaPedidoCreacionLineaNueva(p_empgrupo_cod, p_emp_cod, p_modelo, p_operacion)));
        }
    }
}
