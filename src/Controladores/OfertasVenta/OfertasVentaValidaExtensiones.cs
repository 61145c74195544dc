using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;

namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta;

/// <summary>
/// Métodos de extensión de <see cref="IOfertasVentaValida"/>.
/// </summary>
public static class OfertasVentaValidaExtensiones
{
  #region Métodos públicos
  /// <summary>
  /// Util para las peticiones del front-end: la petición que nos envían como modificaciones las pasamos a un modelo
  /// de caso de uso y la respuesta del caso de uso la pasamos a un modelo de salida del controlador.
  /// </summary>
  /// <param name="p_casoDeUso">El caso de uso.</param>
  /// <param name="p_empgrupo_cod">Clave del grupo empresarial.</param>
  /// <param name="p_emp_cod">Clave de la empresa.</param>
  /// <param name="p_peticion">La petición de la llamada a la api.</param>
  /// <returns>La oferta enriquecida en función de los cambios y el contexto.</returns>
  /// <exception cref="ArgumentNullException">Si uno de los parámetros de entrada es nulo.</exception>
  /// <exception cref="CasosDeUso.Excepciones.ClienteNoEncontradoException">Si no se encuentran los datos del clientes.</exception>
  /// <exception cref="CasosDeUso.Excepciones.EmpresaGrupoNoEncontradaException">Si no se encuentran los datos de la empresa.</exception>
  /// <exception cref="CasosDeUso.Excepciones.OfertasVenta.OfertaNoEncontradaException">Si no se ha encontrado la oferta.</exception>
  /// <exception cref="CasosDeUso.Excepciones.OfertasVenta.OfertasTiposNoEncontradasException">Si no se ha encontrado el tipo de la oferta.</exception>
  /// <exception cref="CasosDeUso.Excepciones.ParametrosIncorrectosException">Si algún valor de los parámetros de entrada es incorrecto.</exception>
  public static IOfertasVentaValida.Oferta Ejecuta(
    this IOfertasVentaValida p_casoDeUso,
    string p_empgrupo_cod,
    string p_emp_cod,
    OfertasVentaValidaValidacion p_peticion)
    => p_casoDeUso.Ejecuta(
      p_empgrupo_cod,
      p_emp_cod,
      OfertasVentaValidaValidacion.OfertasVentaValidaValidacionOferta.AModeloDeCasoDeUso(p_peticion.Oferta),
      p_peticion.Operaciones?.Select(p_peticion_Operaciones_sub => p_peticion_Operaciones_sub).ToArray());

  /// <summary>
  /// Util para las peticiones del front-end: el caso de uso nos pasa las operaciones del JSON-Patch que hay que hacer a la oferta
  /// en función del "estado" de la oferta.
  /// </summary>
  /// <param name="p_casoDeUso">El caso de uso.</param>
  /// <param name="p_empgrupo_cod">Clave del grupo empresarial.</param>
  /// <param name="p_emp_cod">Clave de la empresa.</param>
  /// <param name="p_peticion">La petición de la llamada a la api.</param>
  /// <returns>Las operaciones del JSON-Patch que hay que hacer a la oferta en función del "estado" de la oferta.</returns>
  /// <exception cref="ArgumentNullException">Si uno de los parámetros de entrada es nulo.</exception>
  /// <exception cref="CasosDeUso.Excepciones.ClienteNoEncontradoException">Si no se encuentran los datos del clientes.</exception>
  /// <exception cref="CasosDeUso.Excepciones.EmpresaGrupoNoEncontradaException">Si no se encuentran los datos de la empresa.</exception>
  /// <exception cref="CasosDeUso.Excepciones.OfertasVenta.OfertaNoEncontradaException">Si no se ha encontrado la oferta.</exception>
  /// <exception cref="CasosDeUso.Excepciones.OfertasVenta.OfertasTiposNoEncontradasException">Si no se ha encontrado el tipo de la oferta.</exception>
  /// <exception cref="CasosDeUso.Excepciones.ParametrosIncorrectosException">Si algún valor de los parámetros de entrada es incorrecto.</exception>
  public static Dalrazo.Jsons.Modelos.JsonPatchOperacion[] EjecutaJsonPatch(
    this IOfertasVentaValida p_casoDeUso,
    string p_empgrupo_cod,
    string p_emp_cod,
    OfertasVentaValidaValidacion p_peticion)
    => p_casoDeUso.EjecutaJsonPatch(
      p_empgrupo_cod,
      p_emp_cod,
      OfertasVentaValidaValidacion.OfertasVentaValidaValidacionOferta.AModeloDeCasoDeUso(p_peticion.Oferta),
      p_peticion.Operaciones?.Select(p_peticion_Operaciones_sub => p_peticion_Operaciones_sub).ToArray());
  #endregion Métodos públicos
}
