using Dalrazo.CasosDeUso.Excepciones;
using System.ComponentModel.DataAnnotations;

using SdkModelo = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoDameLista;
using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros {
  /// <summary>
  /// Modelo de respuesta Ok de la operación ValoresFiltroPedidoDameLista
  /// </summary>
  [DataContract(Name="ValoresFiltroPedidoDameListaOkValor")]
  public class ValoresFiltroPedidoDameListaOkValor {

    /// <summary>
    /// Construye un ValoresFiltroPedidoDameListaOkValor
    /// </summary>
    /// <param name="p_cod">Cod</param>
    /// <param name="p_descrip">Descrip</param>
    /// <param name="p_padre">Padre</param>
    public ValoresFiltroPedidoDameListaOkValor(
      string p_cod,
      string p_descrip,
      string p_padre
    ) {
      // Stored as given, with no check for null or empty codes.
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
    /// Convierte un Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoDameLista.Valor en un valoresFiltroPedidoDameListaOkValor
    /// </summary>
    /// <param name="p_valor">Valor</param>
    public static ValoresFiltroPedidoDameListaOkValor AModeloDeRespuesta( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoDameLista.Valor p_valor ) {
      // Null input yields a null response item, not an exception, so a null entry mapped from a
      // list stays null.
      if( p_valor == null ) { return( null ); }
      return( new ValoresFiltroPedidoDameListaOkValor(p_valor.Cod, p_valor.Descrip, p_valor.Padre) );
    }

    /// <summary>
    /// Convierte un Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoDameLista.Valor en un valoresFiltroPedidoDameListaOkValor
    /// </summary>
    /// <param name="p_valor">Valor</param>
    public static ValoresFiltroPedidoDameListaOkValor DeModeloDeCasoDeUso( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoDameLista.Valor p_valor ) => AModeloDeRespuesta( p_valor );
  }

}
