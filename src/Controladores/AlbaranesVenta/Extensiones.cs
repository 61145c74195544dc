using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesVenta;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Conversores;

namespace Dalrazo.Api.Modulo.B2B.Controladores.AlbaranesVenta;

#region Extensiones
/// <summary>
/// Métodos de extensión.
/// </summary>
public static class Extensiones
{
    #region DameFicha
    /// <summary>
    /// Convierte el modelo del caso de uso en un modelo del controlador.
    /// </summary>
    /// <param name="p_valor"> Modelo de casos de uso.</param>
    /// <returns>Modelo del controlador.</returns>
    public static AlbaranesVentaDameFichaOkAlbaran? AModeloDeRespuesta(this
        IAlbaranesVentaDameFicha.Albaran? p_valor)
    {
        // Extension form of the static conversion. Because it extends a nullable type, it can be
        // called on a null reference and then returns null instead of throwing.
        return AlbaranesVentaDameFichaOkAlbaran.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// Convierte el modelo del caso de uso en un modelo del controlador.
    /// </summary>
    /// <param name="p_valor"> Modelo de casos de uso.</param>
    /// <returns>Modelo del controlador.</returns>
    public static AlbaranesVentaDameFichaOkAlbaran? ModeloDeRespuesta(this
        IAlbaranesVentaDameFicha.Albaran? p_valor)
    {
        // This has the same behaviour as AModeloDeRespuesta above. Both names lead to one static
        // method, so they cannot drift apart.
        return AlbaranesVentaDameFichaOkAlbaran.AModeloDeRespuesta(p_valor);
    }
    #endregion
    #region DameLista
    /// <summary>
    /// Convierte el modelo del caso de uso en un modelo del controlador.
    /// </summary>
    /// <param name="p_valor"> Modelo de casos de uso.</param>
    /// <returns>Modelo del controlador.</returns>
    public static AlbaranesVentaDameListaOkAlbaran? AModeloDeRespuesta(this
        IAlbaranesVentaDameLista.Resultados.ResultadosAlbaran? p_valor)
    {
        // Called on a null list row, this returns null. Enum values outside the four named members
        // still throw ParametrosIncorrectosException from the nested mapping.
        return AlbaranesVentaDameListaOkAlbaran.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// Convierte el modelo del caso de uso en un modelo del controlador.
    /// </summary>
    /// <param name="p_valor"> Modelo de casos de uso.</param>
    /// <returns>Modelo del controlador.</returns>
    public static AlbaranesVentaDameListaOkAlbaran? ModeloDeRespuesta(this
        IAlbaranesVentaDameLista.Resultados.ResultadosAlbaran? p_valor)
    {
        // An alias of the method above that always gives the same result.
        return AlbaranesVentaDameListaOkAlbaran.AModeloDeRespuesta(p_valor);
    }
    #endregion
    #region DescuentosDameLista
    /// <summary>
    /// Convierte el modelo del caso de uso en un modelo del controlador.
    /// </summary>
    /// <param name="p_valor"> Modelo de casos de uso.</param>
    /// <returns>Modelo del controlador.</returns>
    public static DescuentosAlbaranVentaDameListaOkDescuento? AModeloDeRespuesta(this
        IDescuentosAlbaranVentaDameLista.Descuento? p_valor)
    {
        // Extension form of the discount conversion. A null receiver gives null.
        return DescuentosAlbaranVentaDameListaOkDescuento.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// Convierte el modelo del caso de uso en un modelo del controlador.
    /// </summary>
    /// <param name="p_valor"> Modelo de casos de uso.</param>
    /// <returns>Modelo del controlador.</returns>
    public static DescuentosAlbaranVentaDameListaOkDescuento? ModeloDeRespuesta(this
        IDescuentosAlbaranVentaDameLista.Descuento? p_valor)
    {
        // An alias of the method above that always gives the same result.
        return DescuentosAlbaranVentaDameListaOkDescuento.AModeloDeRespuesta(p_valor);
    }
    #endregion
    #region DireccionesDameFicha
    /// <summary>
    /// Convierte el modelo del caso de uso en un modelo del controlador.
    /// </summary>
    /// <param name="p_valor"> Modelo de casos de uso.</param>
    /// <returns>Modelo del controlador.</returns>
    public static DireccionesAlbaranVentaDameFichaOkDireccion? AModeloDeRespuesta(this
        IDireccionesAlbaranVentaDameFicha.Direccion? p_valor)
    {
        // Passes the address conversion to its response model. Null handling follows that model's
        // AModeloDeRespuesta.
        return DireccionesAlbaranVentaDameFichaOkDireccion.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// Convierte el modelo del caso de uso en un modelo del controlador.
    /// </summary>
    /// <param name="p_valor"> Modelo de casos de uso.</param>
    /// <returns>Modelo del controlador.</returns>
    public static DireccionesAlbaranVentaDameFichaOkDireccion? ModeloDeRespuesta(this
        IDireccionesAlbaranVentaDameFicha.Direccion? p_valor)
    {
        // An alias of the method above, routed to the same static method.
        return DireccionesAlbaranVentaDameFichaOkDireccion.AModeloDeRespuesta(p_valor);
    }
    #endregion
    #region DireccionesDameLista
    /// <summary>
    /// Convierte el modelo del caso de uso en un modelo del controlador.
    /// </summary>
    /// <param name="p_valor"> Modelo de casos de uso.</param>
    /// <returns>Modelo del controlador.</returns>
    public static DireccionesAlbaranVentaDameListaOkDireccion? AModeloDeRespuesta(this
        IDireccionesAlbaranVentaDameLista.Direccion? p_valor)
    {
        // Passes the list-address conversion to its response model, with the same null handling as
        // that model.
        return DireccionesAlbaranVentaDameListaOkDireccion.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// Convierte el modelo del caso de uso en un modelo del controlador.
    /// </summary>
    /// <param name="p_valor"> Modelo de casos de uso.</param>
    /// <returns>Modelo del controlador.</returns>
    public static DireccionesAlbaranVentaDameListaOkDireccion? ModeloDeRespuesta(this
        IDireccionesAlbaranVentaDameLista.Direccion? p_valor)
    {
        // An alias of the method above, routed to the same static method.
        return DireccionesAlbaranVentaDameListaOkDireccion.AModeloDeRespuesta(p_valor);
    }
    #endregion
    #region LineasDameFicha
    /// <summary>
    /// Convierte el modelo del caso de uso en un modelo del controlador.
    /// </summary>
    /// <param name="p_valor"> Modelo de casos de uso.</param>
    /// <returns>Modelo del controlador.</returns>
    public static LineasAlbaranVentaDameFichaOkLinea? AModeloDeRespuesta(this
        ILineasAlbaranVentaDameFicha.Linea? p_valor)
    {
        // Passes the line-detail conversion to its response model. Exceptions and null results
        // come from that method.
        return LineasAlbaranVentaDameFichaOkLinea.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// Convierte el modelo del caso de uso en un modelo del controlador.
    /// </summary>
    /// <param name="p_valor"> Modelo de casos de uso.</param>
    /// <returns>Modelo del controlador.</returns>
    public static LineasAlbaranVentaDameFichaOkLinea? ModeloDeRespuesta(this
        ILineasAlbaranVentaDameFicha.Linea? p_valor)
    {
        // An alias of the method above, routed to the same static method.
        return LineasAlbaranVentaDameFichaOkLinea.AModeloDeRespuesta(p_valor);
    }
    #endregion
    #region LineasDameLista
    /// <summary>
    /// Convierte el modelo del caso de uso en un modelo del controlador.
    /// </summary>
    /// <param name="p_valor"> Modelo de casos de uso.</param>
    /// <returns>Modelo del controlador.</returns>
    public static LineasAlbaranVentaDameListaOkLinea? AModeloDeRespuesta(this
        ILineasAlbaranVentaDameLista.Linea? p_valor)
    {
        // Passes the line-list conversion to its response model.
        return LineasAlbaranVentaDameListaOkLinea.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// Convierte el modelo del caso de uso en un modelo del controlador.
    /// </summary>
    /// <param name="p_valor"> Modelo de casos de uso.</param>
    /// <returns>Modelo del controlador.</returns>
    public static LineasAlbaranVentaDameListaOkLinea? ModeloDeRespuesta(this
        ILineasAlbaranVentaDameLista.Linea? p_valor)
    {
        // An alias of the method above, routed to the same static method.
        return LineasAlbaranVentaDameListaOkLinea.AModeloDeRespuesta(p_valor);
    }
    #endregion
    #region RecargosDameLista
    /// <summary>
    /// Convierte el modelo del caso de uso en un modelo del controlador.
    /// </summary>
    /// <param name="p_valor"> Modelo de casos de uso.</param>
    /// <returns>Modelo del controlador.</returns>
    public static RecargosAlbaranVentaDameListaOkRecargo? AModeloDeRespuesta(this
        IRecargosAlbaranVentaDameLista.Recargo? p_valor)
    {
        // Passes the surcharge conversion to its response model.
        return RecargosAlbaranVentaDameListaOkRecargo.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// Convierte el modelo del caso de uso en un modelo del controlador.
    /// </summary>
    /// <param name="p_valor"> Modelo de casos de uso.</param>
    /// <returns>Modelo del controlador.</returns>
    public static RecargosAlbaranVentaDameListaOkRecargo? ModeloDeRespuesta(this
        IRecargosAlbaranVentaDameLista.Recargo? p_valor)
    {
        // An alias of the method above, routed to the same static method.
        return RecargosAlbaranVentaDameListaOkRecargo.AModeloDeRespuesta(p_valor);
    }
    #endregion
}
#endregion
