/*
 * Maps the API's address-kind enum onto the use case's Tipo enum, so that Fac becomes Fac and Env
 * becomes Env.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta;

public class DireccionesPedidosVentaCreaTipoExtensiones
{
    /// <summary>
    /// Any other value, such as an integer cast to the enum that matches no member, throws
    /// ParametrosIncorrectosException.
    /// </summary>
    public static IDireccionesPedidosVentaCrea.Tipo AModeloDeCasoDeUso(
        DireccionesPedidosVentaCreaTipo p_valor
    ) =>
        p_valor switch
        {
            DireccionesPedidosVentaCreaTipo.Fac => IDireccionesPedidosVentaCrea.Tipo.Fac,
            DireccionesPedidosVentaCreaTipo.Env => IDireccionesPedidosVentaCrea.Tipo.Env,
            _ => throw new ParametrosIncorrectosException()
        };

    /// <summary>
    /// Nullable overload in which null maps to null, so an optional kind can be left out. Non-null
    /// values follow the same rules as above.
    /// </summary>
    public static IDireccionesPedidosVentaCrea.Tipo? AModeloDeCasoDeUso(
        DireccionesPedidosVentaCreaTipo? p_valor
    ) =>
        p_valor switch
        {
            null => null,
            DireccionesPedidosVentaCreaTipo.Fac => IDireccionesPedidosVentaCrea.Tipo.Fac,
            DireccionesPedidosVentaCreaTipo.Env => IDireccionesPedidosVentaCrea.Tipo.Env,
            _ => throw new ParametrosIncorrectosException()
        };
}
