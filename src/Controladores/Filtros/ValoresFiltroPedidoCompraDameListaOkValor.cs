using Dalrazo.CasosDeUso.Excepciones;
using System.ComponentModel.DataAnnotations;

using SdkModelo = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoCompraDameLista;
using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros {
  /// <summary>
  /// Modelo de respuesta Ok de la operación ValoresFiltroPedidoCompraDameLista
  /// </summary>
  [DataContract(Name="ValoresFiltroPedidoCompraDameListaOkValor")]
  public class ValoresFiltroPedidoCompraDameListaOkValor {

    /// <summary>
    /// Construye un ValoresFiltroPedidoCompraDameListaOkValor
    /// </summary>
    /// <param name="p_cod">Cod</param>
    /// <param name="p_descrip">Descrip</param>
    /// <param name="p_padre">Padre</param>
    public ValoresFiltroPedidoCompraDameListaOkValor(
      string p_cod,
      string p_descrip,
      string p_padre
    ) {
      // Values are stored exactly as given. Null or empty strings are neither checked nor replaced
      // here.
      Cod = p_cod;
      Descrip = p_descrip;
      Padre = p_padre;
    }


    /// <summary>
    /// Cod
    /// </summary>
    /// <remarks>
    ///   Visibilidad: La puede cambiar.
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
    public string Padre { get; init; }

    /// <summary>
    /// Convierte un Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoCompraDameLista.Valor en un valoresFiltroPedidoCompraDameListaOkValor
    /// </summary>
    /// <param name="p_valor">Valor</param>
    public static ValoresFiltroPedidoCompraDameListaOkValor AModeloDeRespuesta( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoCompraDameLista.Valor p_valor ) {
      // A null use-case value gives a null response item rather than an exception. A caller
      // mapping a list therefore gets null in that position instead of a failure.
      if( p_valor == null ) { return( null ); }
      return( new ValoresFiltroPedidoCompraDameListaOkValor(p_valor.Cod, p_valor.Descrip, p_valor.Padre) );
    }

    /// <summary>
    /// Convierte un Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoCompraDameLista.Valor en un valoresFiltroPedidoCompraDameListaOkValor
    /// </summary>
    /// <param name="p_valor">Valor</param>
    public static ValoresFiltroPedidoCompraDameListaOkValor DeModeloDeCasoDeUso( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoCompraDameLista.Valor p_valor ) => AModeloDeRespuesta( p_valor );
  }

}
