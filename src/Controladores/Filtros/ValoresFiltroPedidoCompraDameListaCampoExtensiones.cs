/*
 * Converts the controller's ValoresFiltroPedidoCompraDameListaCampo enum into the Campo enum of
 * IValoresFiltroPedidoCompraDameLista. There are two overloads, one for a plain value and one for
 * a nullable value, and both run the same name-to-name switch over six members. The two enums
 * therefore need matching member names for each case, and their underlying integers play no part.
 * A value with no case throws ParametrosIncorrectosException rather than passing an unmapped field
 * on. ValoresFiltroPedidoCompraDameListaExtensiones.Ejecuta calls the plain overload before it
 * hands the field to the use case.
 */
using Dalrazo.CasosDeUso.Excepciones;
using System.ComponentModel.DataAnnotations;

using SdkModelo = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoCompraDameLista;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros
{
  /// <summary>
  /// Extensiones de ValoresFiltroPedidoCompraDameListaCampo
  /// </summary>
  public class ValoresFiltroPedidoCompraDameListaCampoExtensiones {

    /// <summary>
    /// Convierte un ValoresFiltroPedidoCompraDameListaCampo en el enumerado llamado Campo del caso de uso ValoresFiltroPedidoCompraDameLista
    /// </summary>
    /// <param name="p_valor">Valor</param>
    public static SdkModelo.Campo AModeloDeCasoDeUso( ValoresFiltroPedidoCompraDameListaCampo p_valor ) {
      // Each case returns the Campo member of the same name, so ClasifPro2 gives Campo.ClasifPro2.
      // A member added to either enum needs a matching case here and in the nullable overload
      // below, or it falls through to the exception.
      switch( p_valor ) {
        case ValoresFiltroPedidoCompraDameListaCampo.ClasifPro1:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoCompraDameLista.Campo.ClasifPro1 );
        case ValoresFiltroPedidoCompraDameListaCampo.ClasifPro2:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoCompraDameLista.Campo.ClasifPro2 );
        case ValoresFiltroPedidoCompraDameListaCampo.ClasifPro3:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoCompraDameLista.Campo.ClasifPro3 );
        case ValoresFiltroPedidoCompraDameListaCampo.Ggestado_cod:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoCompraDameLista.Campo.Ggestado_cod );
        case ValoresFiltroPedidoCompraDameListaCampo.Ggpedtip_cod:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoCompraDameLista.Campo.Ggpedtip_cod );
        case ValoresFiltroPedidoCompraDameListaCampo.N_pedido:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoCompraDameLista.Campo.N_pedido );
        // Any value outside the six named cases ends here, for example an integer cast to the
        // enum, so no unmapped field reaches the use case.
        default:
          throw( new ParametrosIncorrectosException() );
      }
    }

    /// <summary>
    /// Convierte un ValoresFiltroPedidoCompraDameListaCampo? en el enumerado llamado Campo del caso de uso ValoresFiltroPedidoCompraDameLista
    /// </summary>
    /// <param name="p_valor">Valor</param>
    public static SdkModelo.Campo? AModeloDeCasoDeUso( ValoresFiltroPedidoCompraDameListaCampo? p_valor ) {
      // A missing value maps to null instead of throwing. Only a present value that matches no
      // case throws.
      if( p_valor.HasValue == false ) { return null; }
      // This is the same mapping as the plain overload, applied to the unwrapped value. The two
      // switches have to be kept in step by hand.
      switch( p_valor.Value ) {
        case ValoresFiltroPedidoCompraDameListaCampo.ClasifPro1:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoCompraDameLista.Campo.ClasifPro1 );
        case ValoresFiltroPedidoCompraDameListaCampo.ClasifPro2:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoCompraDameLista.Campo.ClasifPro2 );
        case ValoresFiltroPedidoCompraDameListaCampo.ClasifPro3:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoCompraDameLista.Campo.ClasifPro3 );
        case ValoresFiltroPedidoCompraDameListaCampo.Ggestado_cod:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoCompraDameLista.Campo.Ggestado_cod );
        case ValoresFiltroPedidoCompraDameListaCampo.Ggpedtip_cod:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoCompraDameLista.Campo.Ggpedtip_cod );
        case ValoresFiltroPedidoCompraDameListaCampo.N_pedido:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoCompraDameLista.Campo.N_pedido );
        default:
          throw( new ParametrosIncorrectosException() );
      }
    }
  }
}
