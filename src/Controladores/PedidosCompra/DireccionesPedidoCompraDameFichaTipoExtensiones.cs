using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosCompra;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosCompra;

/// <summary>
/// Provee funcionalidades de extensión para <see cref="DireccionesPedidoCompraDameFichaTipo"/>.
/// </summary>
public class DireccionesPedidoCompraDameFichaTipoExtensiones
{
    #region Métodos de extensión

    /// <summary>
    /// Convierte un <see cref="DireccionesPedidoCompraDameFichaTipo"/> a su modelo
    /// correspondiente en el caso de uso.
    /// </summary>
    /// <param name="p_valor">
    /// Valor a convertir.
    /// </param>
    /// <returns>
    /// El valor correspondiente a <paramref name="p_valor"/> en el modelo del caso de uso.
    /// </returns>
    /// <exception cref="ParametrosIncorrectosException">
    /// <paramref name="p_valor"/> no es válido.
    /// </exception>
    public static IDireccionesPedidoCompraDameFicha.Tipo AModeloDeCasoDeUso(
        DireccionesPedidoCompraDameFichaTipo p_valor)
    {
        // Enum parameters accept any value of the underlying integer type, including numbers with
        // no declared member. The default branch turns those into ParametrosIncorrectosException,
        // so a cast value never reaches the use case. Each member added to
        // DireccionesPedidoCompraDameFichaTipo needs its own case here, or it will throw as well.
        switch (p_valor)
        {
            case DireccionesPedidoCompraDameFichaTipo.Fac:
                // The mapping is by name, not by numeric value, so reordering either enum does not
                // change the result.
                return IDireccionesPedidoCompraDameFicha.Tipo.Fac;
            case DireccionesPedidoCompraDameFichaTipo.Env:
                return IDireccionesPedidoCompraDameFicha.Tipo.Env;
            default:
                throw new ParametrosIncorrectosException();
        }
    }

    /// <summary>
    /// Convierte un <see cref="DireccionesPedidoCompraDameFichaTipo"/> a su modelo
    /// correspondiente en el caso de uso.
    /// </summary>
    /// <param name="p_valor">
    /// Valor a convertir.
    /// </param>
    /// <returns>
    /// El valor correspondiente a <paramref name="p_valor"/> en el modelo del caso de uso.
    /// <c>null</c> si <paramref name="p_valor"/> es <c>null</c>.
    /// </returns>
    /// <exception cref="ParametrosIncorrectosException">
    /// <paramref name="p_valor"/> no es válido.
    /// </exception>
    public static IDireccionesPedidoCompraDameFicha.Tipo? AModeloDeCasoDeUso(
        DireccionesPedidoCompraDameFichaTipo? p_valor)
    {
        // Null has to be handled before the switch. Otherwise it would fall to the default branch
        // and throw, when it should come back as null.
        if (p_valor is null) return null;
        // After the null check, this switch maps the same members as the non-nullable overload.
        // The two must stay in step so that a value gives the same result either way.
        switch (p_valor)
        {
            case DireccionesPedidoCompraDameFichaTipo.Fac:
                return IDireccionesPedidoCompraDameFicha.Tipo.Fac;
            case DireccionesPedidoCompraDameFichaTipo.Env:
                return IDireccionesPedidoCompraDameFicha.Tipo.Env;
            default:
                // Out-of-range values are rejected here just as in the non-nullable overload, so
                // only null is given special treatment.
                throw new ParametrosIncorrectosException();
        }
    }

    #endregion
}
