using Dalrazo.CasosDeUso.Excepciones;
using System.ComponentModel.DataAnnotations;

using SdkModelo = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta.IDescuentosFacturaVentaDameLista;
using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.FacturasVenta {
  /// <summary>
  /// Modelo de respuesta Ok de la operación DescuentosFacturaVentaDameLista
  /// </summary>
  [DataContract(Name="DescuentosFacturaVentaDameListaOkDescuento")]
  public class DescuentosFacturaVentaDameListaOkDescuento {

    /// <summary>
    /// Construye un DescuentosFacturaVentaDameListaOkDescuento
    /// </summary>
    /// <param name="p_ggdtotip_cod">Ggdtotip_cod</param>
    /// <param name="p_ggdtotip_des">Ggdtotip_des</param>
    /// <param name="p_base">Base</param>
    /// <param name="p_pj_dto">Pj_dto</param>
    /// <param name="p_importe">Importe</param>
    /// <param name="p_monedas_cod">Monedas_cod</param>
    /// <param name="p_monedas_des">Monedas_des</param>
    /// <param name="p_monedas_iso">Monedas_iso</param>
    public DescuentosFacturaVentaDameListaOkDescuento(
      string p_ggdtotip_cod,
      string p_ggdtotip_des,
      decimal p_base,
      decimal p_pj_dto,
      decimal p_importe,
      string p_monedas_cod,
      string p_monedas_des,
      string p_monedas_iso
    ) {
      // Amounts are copied as received. Importe is not recomputed from Base and Pj_dto here, so
      // any rounding or consistency between them comes from the use case. For example, a base of
      // 200 and a percentage of 5 are returned together with whatever Importe the source holds.
      Ggdtotip_cod = p_ggdtotip_cod;
      Ggdtotip_des = p_ggdtotip_des;
      Base = p_base;
      Pj_dto = p_pj_dto;
      Importe = p_importe;
      Monedas_cod = p_monedas_cod;
      Monedas_des = p_monedas_des;
      Monedas_iso = p_monedas_iso;
    }


    /// <summary>
    /// Ggdtotip_cod
    /// </summary>
    /// <remarks>
    ///   Visibilidad: Recomendado.
    /// </remarks>
    public string Ggdtotip_cod { get; init; }


    /// <summary>
    /// Ggdtotip_des
    /// </summary>
    /// <remarks>
    ///   Visibilidad: Recomendado.
    /// </remarks>
    public string Ggdtotip_des { get; init; }


    /// <summary>
    /// Base
    /// </summary>
    public decimal Base { get; init; }


    /// <summary>
    /// Pj_dto
    /// </summary>
    public decimal Pj_dto { get; init; }


    /// <summary>
    /// Importe
    /// </summary>
    public decimal Importe { get; init; }


    /// <summary>
    /// Monedas_cod
    /// </summary>
    /// <remarks>
    ///   Visibilidad: Recomendado.
    /// </remarks>
    public string Monedas_cod { get; init; }


    /// <summary>
    /// Monedas_des
    /// </summary>
    /// <remarks>
    ///   Visibilidad: Recomendado.
    /// </remarks>
    public string Monedas_des { get; init; }


    /// <summary>
    /// Monedas_iso
    /// </summary>
    /// <remarks>
    ///   Visibilidad: Recomendado.
    /// </remarks>
    public string Monedas_iso { get; init; }

    /// <summary>
    /// Convierte un Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta.IDescuentosFacturaVentaDameLista.Descuento en un descuentosFacturaVentaDameListaOkDescuento
    /// </summary>
    /// <param name="p_valor">Valor</param>
    public static DescuentosFacturaVentaDameListaOkDescuento AModeloDeRespuesta( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta.IDescuentosFacturaVentaDameLista.Descuento p_valor ) {
      // A null discount gives null rather than throwing. Every other field is copied one to one,
      // in the constructor's parameter order.
      if( p_valor == null ) { return( null ); }
      return( new DescuentosFacturaVentaDameListaOkDescuento(p_valor.Ggdtotip_cod, p_valor.Ggdtotip_des, p_valor.Base, p_valor.Pj_dto, p_valor.Importe, p_valor.Monedas_cod, p_valor.Monedas_des, p_valor.Monedas_iso) );
    }

    /// <summary>
    /// Convierte un Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta.IDescuentosFacturaVentaDameLista.Descuento en un descuentosFacturaVentaDameListaOkDescuento
    /// </summary>
    /// <param name="p_valor">Valor</param>
    public static DescuentosFacturaVentaDameListaOkDescuento DeModeloDeCasoDeUso( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta.IDescuentosFacturaVentaDameLista.Descuento p_valor ) => AModeloDeRespuesta( p_valor );
  }

}
