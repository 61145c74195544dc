using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosCompra;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosCompra;

/// <summary>
/// Provee funcionalidades de extensión para <see cref="IDireccionesPedidoCompraDameFicha"/>.
/// </summary>
public static class DireccionesPedidoCompraDameFichaExtensiones
{
    #region Métodos de extensión

    /// <inheritdoc cref="IDireccionesPedidoCompraDameFicha.Ejecuta(string, string, string, int, IDireccionesPedidoCompraDameFicha.Tipo?)"/>
    /// <param name="p_casoDeUso">
    /// Caso de uso.
    /// </param>
    /// <param name="p_empgrupo_cod">
    /// Valor para el parámetro <paramref name="p_empgrupo_cod"/>.
    /// </param>
    /// <param name="p_emp_cod">
    /// Valor para el parámetro <paramref name="p_emp_cod"/>.
    /// </param>
    /// <param name="p_ggpedtip_cod">
    /// Valor para el parámetro <paramref name="p_ggpedtip_cod"/>.
    /// </param>
    /// <param name="p_n_pedido">
    /// Valor para el parámetro <paramref name="p_n_pedido"/>.
    /// </param>
    /// <param name="p_tipo">
    /// Valor para el parámetro <paramref name="p_tipo"/>.
    /// </param>
    public static IDireccionesPedidoCompraDameFicha.Direccion Ejecuta(
        this IDireccionesPedidoCompraDameFicha p_casoDeUso,
        string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, DireccionesPedidoCompraDameFichaTipo p_tipo)
    {
        // The type is converted before the use case is called. An unknown value throws
        // ParametrosIncorrectosException, and in that case the use case never runs. A valid value
        // is passed on as a nullable use-case type, which this overload never sets to null.
        return p_casoDeUso.Ejecuta(
            p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, DireccionesPedidoCompraDameFichaTipoExtensiones.AModeloDeCasoDeUso(p_tipo));
    }

    #endregion
}
