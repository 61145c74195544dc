/*
 * Maps the controller's ValidacionesActualizaLineaPedidoVentaCampo to the use case's
 * IValidacionesActualizaLineaPedidoVenta.Campo by member name. It covers four members and throws
 * ParametrosIncorrectosException for any other value.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta;

/// <summary>
/// The class is not static and the method has no this parameter, so it is called through the class
/// name, not as an extension.
/// </summary>
public class ValidacionesActualizaLineaPedidoVentaCampoExtensiones
{
    public static IValidacionesActualizaLineaPedidoVenta.Campo AModeloDeCasoDeUso(ValidacionesActualizaLineaPedidoVentaCampo p_valor)
    {
        switch (p_valor)
        {
            //Gaart_cod:
            case ValidacionesActualizaLineaPedidoVentaCampo.Gaart_cod:
                return IValidacionesActualizaLineaPedidoVenta.Campo.Gaart_cod;

            //F_entrprev:
            case ValidacionesActualizaLineaPedidoVentaCampo.F_entrprev:
                return IValidacionesActualizaLineaPedidoVenta.Campo.F_entrprev;

            //C_uni1:
            case ValidacionesActualizaLineaPedidoVentaCampo.C_uni1:
                return IValidacionesActualizaLineaPedidoVenta.Campo.C_uni1;

            //Pr_precio:
            case ValidacionesActualizaLineaPedidoVentaCampo.Pr_precio:
                return IValidacionesActualizaLineaPedidoVenta.Campo.Pr_precio;

            // A value cast from an integer outside the four named members lands here.
            default:
                //Inválido (No contemplado en la generación límites del Enum):
                throw new ParametrosIncorrectosException();
        }
    }
}
