namespace Dalrazo.Api.Modulo.B2B.Controladores.Poblaciones;

/// <summary>
/// Métodos de extensión de la clase <see cref="PoblacionesDameListaOkPoblacion"/>.
/// </summary>
public static class Extensiones
{
    /// <summary>
    /// Convierte el valor proveniente del caso de uso a este modelo de respuesta.
    /// </summary>
    /// <param name="p_valor">Valor a convertir.</param>
    public static PoblacionesDameListaOkPoblacion AModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Poblaciones.IPoblacionesDameLista.Poblacion p_valor)
    {
        // Qualified with the class name because an unqualified call here would bind to this
        // extension itself and recurse without end.
        return PoblacionesDameListaOkPoblacion.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// Convierte el valor proveniente del caso de uso a este modelo de respuesta.
    /// </summary>
    /// <param name="p_valor">Valor a convertir.</param>
    public static PoblacionesDameListaOkPoblacion ModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Poblaciones.IPoblacionesDameLista.Poblacion p_valor)
    {
        // Same conversion under a second name. A null receiver is allowed and returns null.
        return PoblacionesDameListaOkPoblacion.AModeloDeRespuesta(p_valor);
    }
}
