using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.FacturasVenta;

/// <summary>
/// Retorno general de la búsqueda de la entidad Recargo.
/// <para>Códigos de estado:</para>
/// <list type="bullet">
///   <item>200: OK.</item>
///   <item>403: Prohibido (no tiene acceso a este recurso).</item>
///   <item>440: La sesión ha caducado.</item>
///   <item>503: El servicio no está disponible por mantenimiento.</item>
/// </list>
/// </summary>
[DataContract(Name = "RecargosFacturaVentaDameListaOkRecargo")]
public class RecargosFacturaVentaDameListaOkRecargo
{
  /// <summary>
  /// Código del gasto/descuento.
  /// </summary>
  public string? Ggdtotip_cod { get; init; }

  /// <summary>
  /// Nombre del gasto/descuento.
  /// </summary>
  public string? Ggdtotip_des { get; init; }

  /// <summary>
  /// Base.
  /// </summary>
  public decimal Base { get; init; }

  /// <summary>
  /// Porcentaje.
  /// </summary>
  public decimal Pj_dto { get; init; }

  /// <summary>
  /// Importe.
  /// </summary>
  public decimal Importe { get; init; }

  /// <summary>
  /// Código de la moneda.
  /// </summary>
  public string? Monedas_cod { get; init; }

  /// <summary>
  /// Nombre de la moneda.
  /// </summary>
  public string? Monedas_des { get; init; }

  /// <summary>
  /// Código ISO de la moneda.
  /// </summary>
  public string? Monedas_iso { get; init; }

  /// <summary>
  /// Iniciar el modelo de respuesta para buscar la entidad Recargo- Mandar los datos necesarios para devolver la información bien formada.
  /// </summary>
  public RecargosFacturaVentaDameListaOkRecargo(string? p_ggdtotip_cod, string? p_ggdtotip_des, decimal p_base, decimal p_pj_dto, decimal p_importe, string? p_monedas_cod, string? p_monedas_des, string? p_monedas_iso)
  {
    // Every value is set only through this constructor. A new field needs both a parameter and an
    // assignment, or it is serialized with its default value.
    Ggdtotip_cod = p_ggdtotip_cod;
    Ggdtotip_des = p_ggdtotip_des;
    Base = p_base;
    Pj_dto = p_pj_dto;
    Importe = p_importe;
    Monedas_cod = p_monedas_cod;
    Monedas_des = p_monedas_des;
    Monedas_iso = p_monedas_iso;
  }

  #region Conversiones

  /// <summary >
  /// Convertir a modelo de respuesta.
  /// </summary >
  /// <param name="p_valor">El modelo que se quiere convertir.</param >
  /// <returns > Una respuesta generada a partir de la información del caso de uso.</returns >
  public static RecargosFacturaVentaDameListaOkRecargo? AModeloDeRespuesta(IRecargosFacturaVentaDameLista.Recargo? p_valor)
  {
    // A null surcharge gives a null response element instead of being dropped from the list.
    if (p_valor is null)
      return null;

    // Base, Pj_dto and Importe are three consecutive decimals passed by position, so swapping them
    // compiles without error. Importe is copied from the use case, not derived here from Base and
    // Pj_dto.
    return new RecargosFacturaVentaDameListaOkRecargo(p_valor.Ggdtotip_cod, p_valor.Ggdtotip_des, p_valor.Base, p_valor.Pj_dto, p_valor.Importe, p_valor.Monedas_cod, p_valor.Monedas_des, p_valor.Monedas_iso);
  }

  /// <summary >
  /// Convierte un modelo de caso de uso a modelo de respuesta.
  /// </summary >
  /// <param name="p_valor">El modelo de caso de uso que se quiere convertir.</param >
  /// <returns > Un modelo de caso de uso convertido.</returns >
  public static RecargosFacturaVentaDameListaOkRecargo? DeModeloDeCasoDeUso(IRecargosFacturaVentaDameLista.Recargo? p_valor) => AModeloDeRespuesta(p_valor);
  #endregion
}
