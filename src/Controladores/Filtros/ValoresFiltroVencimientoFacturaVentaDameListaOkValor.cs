using Dalrazo.CasosDeUso.Excepciones;
using System.ComponentModel.DataAnnotations;

using SdkModelo = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroVencimientoFacturaVentaDameLista;
using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros {
  /// <summary>
  /// Modelo de respuesta Ok de la operación ValoresFiltroVencimientoFacturaVentaDameLista
  /// </summary>
  [DataContract(Name="ValoresFiltroVencimientoFacturaVentaDameListaOkValor")]
  public class ValoresFiltroVencimientoFacturaVentaDameListaOkValor {

    /// <summary>
    /// Construye un ValoresFiltroVencimientoFacturaVentaDameListaOkValor
    /// </summary>
    /// <param name="p_cod">Cod</param>
    /// <param name="p_descrip">Descrip</param>
    /// <param name="p_padre">Padre</param>
    public ValoresFiltroVencimientoFacturaVentaDameListaOkValor(
      string p_cod,
      string p_descrip,
      string p_padre
    ) {
      // Stored as given. Null or empty strings are not checked here.
      Cod = p_cod;
      Descrip = p_descrip;
      Padre = p_padre;
    }


    /// <summary>
    /// Cod
    /// </summary>
    /// <remarks>
    ///   Visibilidad: Si.
    /// </remarks>
    public string Cod { get; init; }


    /// <summary>
    /// Descrip
    /// </summary>
    /// <remarks>
    ///   Visibilidad: Recomendado.
    /// </remarks>
    public string Descrip { get; init; }


    /// <summary>
    /// Padre
    /// </summary>
    /// <remarks>
    ///   Visibilidad: Si.
    /// </remarks>
    public string Padre { get; init; }

    /// <summary>
    /// Convierte un Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroVencimientoFacturaVentaDameLista.Valor en un valoresFiltroVencimientoFacturaVentaDameListaOkValor
    /// </summary>
    /// <param name="p_valor">Valor</param>
    public static ValoresFiltroVencimientoFacturaVentaDameListaOkValor AModeloDeRespuesta( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroVencimientoFacturaVentaDameLista.Valor p_valor ) {
      // A null use-case value gives a null response item rather than an exception, so a null entry
      // mapped from a list stays null instead of stopping the whole mapping.
      if( p_valor == null ) { return( null ); }
      return( new ValoresFiltroVencimientoFacturaVentaDameListaOkValor(p_valor.Cod, p_valor.Descrip, p_valor.Padre) );
    }

    /// <summary>
    /// Convierte un Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroVencimientoFacturaVentaDameLista.Valor en un valoresFiltroVencimientoFacturaVentaDameListaOkValor
    /// </summary>
    /// <param name="p_valor">Valor</param>
    public static ValoresFiltroVencimientoFacturaVentaDameListaOkValor DeModeloDeCasoDeUso( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroVencimientoFacturaVentaDameLista.Valor p_valor ) => AModeloDeRespuesta( p_valor );
  }

}
