/*
 * Converts the controller's ValoresFiltroVencimientoFacturaVentaDameListaCampo enum into the Campo
 * enum of IValoresFiltroVencimientoFacturaVentaDameLista. There are two overloads, one for a plain
 * value and one for a nullable value, and both run the same name-to-name switch over five members.
 * Those members are Cfestado_cod, Factutipo_cod, N_factura, Ggclipr_cod and Rsocial_cod. A value
 * with no case throws ParametrosIncorrectosException.
 * ValoresFiltroVencimientoFacturaVentaDameListaExtensiones.Ejecuta calls the plain overload first.
 */
using Dalrazo.CasosDeUso.Excepciones;
using System.ComponentModel.DataAnnotations;

using SdkModelo = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroVencimientoFacturaVentaDameLista;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros
{
  /// <summary>
  /// Extensiones de ValoresFiltroVencimientoFacturaVentaDameListaCampo
  /// </summary>
  public class ValoresFiltroVencimientoFacturaVentaDameListaCampoExtensiones {

    /// <summary>
    /// Convierte un ValoresFiltroVencimientoFacturaVentaDameListaCampo en el enumerado llamado Campo del caso de uso ValoresFiltroVencimientoFacturaVentaDameLista
    /// </summary>
    /// <param name="p_valor">Valor</param>
    public static SdkModelo.Campo AModeloDeCasoDeUso( ValoresFiltroVencimientoFacturaVentaDameListaCampo p_valor ) {
      // Each case returns the Campo member of the same name, so N_factura gives Campo.N_factura.
      // Underlying integers are ignored, so only the member names of the two enums must agree.
      switch( p_valor ) {
        case ValoresFiltroVencimientoFacturaVentaDameListaCampo.Cfestado_cod:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroVencimientoFacturaVentaDameLista.Campo.Cfestado_cod );
        case ValoresFiltroVencimientoFacturaVentaDameListaCampo.Factutipo_cod:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroVencimientoFacturaVentaDameLista.Campo.Factutipo_cod );
        case ValoresFiltroVencimientoFacturaVentaDameListaCampo.N_factura:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroVencimientoFacturaVentaDameLista.Campo.N_factura );
        case ValoresFiltroVencimientoFacturaVentaDameListaCampo.Ggclipr_cod:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroVencimientoFacturaVentaDameLista.Campo.Ggclipr_cod );
        case ValoresFiltroVencimientoFacturaVentaDameListaCampo.Rsocial_cod:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroVencimientoFacturaVentaDameLista.Campo.Rsocial_cod );
        // Any value outside the five cases ends here, for example an integer cast to the enum, so
        // the use case never receives an unmapped field.
        default:
          throw( new ParametrosIncorrectosException() );
      }
    }

    /// <summary>
    /// Convierte un ValoresFiltroVencimientoFacturaVentaDameListaCampo? en el enumerado llamado Campo del caso de uso ValoresFiltroVencimientoFacturaVentaDameLista
    /// </summary>
    /// <param name="p_valor">Valor</param>
    public static SdkModelo.Campo? AModeloDeCasoDeUso( ValoresFiltroVencimientoFacturaVentaDameListaCampo? p_valor ) {
      // A missing value maps to null rather than throwing.
      if( p_valor.HasValue == false ) { return null; }
      // This is the same five-case mapping as the plain overload, and it has to be kept in step
      // with it by hand.
      switch( p_valor.Value ) {
        case ValoresFiltroVencimientoFacturaVentaDameListaCampo.Cfestado_cod:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroVencimientoFacturaVentaDameLista.Campo.Cfestado_cod );
        case ValoresFiltroVencimientoFacturaVentaDameListaCampo.Factutipo_cod:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroVencimientoFacturaVentaDameLista.Campo.Factutipo_cod );
        case ValoresFiltroVencimientoFacturaVentaDameListaCampo.N_factura:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroVencimientoFacturaVentaDameLista.Campo.N_factura );
        case ValoresFiltroVencimientoFacturaVentaDameListaCampo.Ggclipr_cod:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroVencimientoFacturaVentaDameLista.Campo.Ggclipr_cod );
        case ValoresFiltroVencimientoFacturaVentaDameListaCampo.Rsocial_cod:
          return( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroVencimientoFacturaVentaDameLista.Campo.Rsocial_cod );
        // A present value with no case throws here too.
        default:
          throw( new ParametrosIncorrectosException() );
      }
    }
  }
}
