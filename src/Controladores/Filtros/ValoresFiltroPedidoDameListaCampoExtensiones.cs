/*
 * Converts the controller's ValoresFiltroPedidoDameListaCampo enum into the Campo enum of
 * IValoresFiltroPedidoDameLista. There are two overloads, one for a plain value and one for a
 * nullable value, and both run the same name-to-name switch over nine members. That covers the
 * three ClasifCli fields, Ggclipr_cod, Rsocial_cod, Ggestado_cod, Ggpedtip_cod, N_pedido and
 * Gvagente_cod. The mapping depends only on member names, never on underlying integers, so the two
 * enums need matching names for each case. ValoresFiltroPedidoDameListaExtensiones.Ejecuta calls
 * the plain overload before handing the field to the use case.
 */
using Dalrazo.CasosDeUso.Excepciones;
using System.ComponentModel.DataAnnotations;

using SdkModelo = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoDameLista;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros
{
  /// <summary>
  /// Extensiones de ValoresFiltroPedidoDameListaCampo
  /// </summary>
  public class ValoresFiltroPedidoDameListaCampoExtensiones {

    /// <summary>
    /// Convierte un ValoresFiltroPedidoDameListaCampo en el enumerado llamado Campo del caso de uso ValoresFiltroPedidoDameLista
    /// </summary>
    /// <param name="p_valor">Valor</param>
    public static SdkModelo.Campo AModeloDeCasoDeUso( ValoresFiltroPedidoDameListaCampo p_valor ) {
      // Each case returns the Campo member of the same name, so Ggclipr_cod gives
      // Campo.Ggclipr_cod. A member added to either enum needs a case here and in the nullable
      // overload, or it reaches the exception below.
      switch( p_valor ) {
        case ValoresFiltroPedidoDameListaCampo.ClasifCli1:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoDameLista.Campo.ClasifCli1 );
        case ValoresFiltroPedidoDameListaCampo.ClasifCli2:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoDameLista.Campo.ClasifCli2 );
        case ValoresFiltroPedidoDameListaCampo.ClasifCli3:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoDameLista.Campo.ClasifCli3 );
        case ValoresFiltroPedidoDameListaCampo.Ggclipr_cod:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoDameLista.Campo.Ggclipr_cod );
        case ValoresFiltroPedidoDameListaCampo.Rsocial_cod:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoDameLista.Campo.Rsocial_cod );
        case ValoresFiltroPedidoDameListaCampo.Ggestado_cod:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoDameLista.Campo.Ggestado_cod );
        case ValoresFiltroPedidoDameListaCampo.Ggpedtip_cod:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoDameLista.Campo.Ggpedtip_cod );
        case ValoresFiltroPedidoDameListaCampo.N_pedido:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoDameLista.Campo.N_pedido );
        // Gvagente_cod has a case in this mapping but none in the purchase-order mapping, so that
        // field is only accepted for this operation.
        case ValoresFiltroPedidoDameListaCampo.Gvagente_cod:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoDameLista.Campo.Gvagente_cod );
        // Any value outside the nine cases ends here, for example an integer cast to the enum, and
        // throws ParametrosIncorrectosException instead of reaching the use case.
        default:
          throw( new ParametrosIncorrectosException() );
      }
    }

    /// <summary>
    /// Convierte un ValoresFiltroPedidoDameListaCampo? en el enumerado llamado Campo del caso de uso ValoresFiltroPedidoDameLista
    /// </summary>
    /// <param name="p_valor">Valor</param>
    public static SdkModelo.Campo? AModeloDeCasoDeUso( ValoresFiltroPedidoDameListaCampo? p_valor ) {
      // A missing value maps to null instead of throwing. Only a present value that matches no
      // case throws.
      if( p_valor.HasValue == false ) { return null; }
      // This repeats the plain overload's nine cases on the unwrapped value. Any change to one
      // switch has to be copied into the other.
      switch( p_valor.Value ) {
        case ValoresFiltroPedidoDameListaCampo.ClasifCli1:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoDameLista.Campo.ClasifCli1 );
        case ValoresFiltroPedidoDameListaCampo.ClasifCli2:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoDameLista.Campo.ClasifCli2 );
        case ValoresFiltroPedidoDameListaCampo.ClasifCli3:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoDameLista.Campo.ClasifCli3 );
        case ValoresFiltroPedidoDameListaCampo.Ggclipr_cod:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoDameLista.Campo.Ggclipr_cod );
        case ValoresFiltroPedidoDameListaCampo.Rsocial_cod:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoDameLista.Campo.Rsocial_cod );
        case ValoresFiltroPedidoDameListaCampo.Ggestado_cod:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoDameLista.Campo.Ggestado_cod );
        case ValoresFiltroPedidoDameListaCampo.Ggpedtip_cod:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoDameLista.Campo.Ggpedtip_cod );
        case ValoresFiltroPedidoDameListaCampo.N_pedido:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoDameLista.Campo.N_pedido );
        case ValoresFiltroPedidoDameListaCampo.Gvagente_cod:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroPedidoDameLista.Campo.Gvagente_cod );
        // A present value with no named case throws here as well, so the nullable overload is no
        // more lenient than the plain one.
        default:
          throw( new ParametrosIncorrectosException() );
      }
    }
  }
}
