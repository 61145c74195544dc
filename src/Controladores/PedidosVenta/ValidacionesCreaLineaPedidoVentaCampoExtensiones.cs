/*
 * Maps ValidacionesCreaLineaPedidoVentaCampo to IValidacionesCreaLineaPedidoVenta.Campo by member
 * name for its four members. It throws ParametrosIncorrectosException on any other value.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta;

/// <summary>
/// Despite its name, this is neither static nor an extension; call it through the class.
/// </summary>
public class ValidacionesCreaLineaPedidoVentaCampoExtensiones
{
    public static IValidacionesCreaLineaPedidoVenta.Campo AModeloDeCasoDeUso(ValidacionesCreaLineaPedidoVentaCampo p_valor)
    {
        // Matching by name lets the two enums use different numeric values for the same member.
        switch (p_valor)
        {
            //Gaart_cod:
            case ValidacionesCreaLineaPedidoVentaCampo.Gaart_cod:
                return IValidacionesCreaLineaPedidoVenta.Campo.Gaart_cod;

            //F_entrprev:
            case ValidacionesCreaLineaPedidoVentaCampo.F_entrprev:
                return IValidacionesCreaLineaPedidoVenta.Campo.F_entrprev;

            //C_uni1:
            case ValidacionesCreaLineaPedidoVentaCampo.C_uni1:
                return IValidacionesCreaLineaPedidoVenta.Campo.C_uni1;

            //Pr_precio:
            case ValidacionesCreaLineaPedidoVentaCampo.Pr_precio:
                return IValidacionesCreaLineaPedidoVenta.Campo.Pr_precio;

            // Catches integer casts outside the named members; there is no fallback member.
            default:
                //Inválido (No contemplado en la generación límites del Enum):
                throw new ParametrosIncorrectosException();
        }
    }
}
