using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.FacturasVenta;

/// <summary>
/// Retorno general de la búsqueda de la entidad Linea.
/// <para>Códigos de estado:</para>
/// <list type="bullet">
///   <item>200: OK.</item>
///   <item>403: Prohibido (no tiene acceso a este recurso).</item>
///   <item>440: La sesión ha caducado.</item>
///   <item>503: El servicio no está disponible por mantenimiento.</item>
/// </list>
/// </summary>
[DataContract(Name = "LineasFacturaVentaDameListaOkLinea")]
public class LineasFacturaVentaDameListaOkLinea
{
  /// <summary>
  /// Código del tipo de albarán.
  /// </summary>
  public string? Ggalbtip_cod { get; init; }

  /// <summary>
  /// Número del albarán.
  /// </summary>
  public int N_albaran { get; init; }

  /// <summary>
  /// Número de línea.
  /// </summary>
  [Required]
  public int N_lin { get; init; }

  /// <summary>
  /// Código del artículo.
  /// </summary>
  public string? Gaart_cod { get; init; }

  /// <summary>
  /// Nombre del artículo.
  /// </summary>
  public string? Gaart_des { get; init; }

  /// <summary>
  /// Descripción.
  /// </summary>
  public string? Descrip { get; init; }

  /// <summary>
  /// Código de la terminación.
  /// </summary>
  public string? Gaalmnom_cod { get; init; }

  /// <summary>
  /// Nombre de la terminación.
  /// </summary>
  public string? Gaalmnom_des { get; init; }

  /// <summary>
  /// Cantidad.
  /// </summary>
  public decimal C_uni1 { get; init; }

  /// <summary>
  /// Código de la unidad.
  /// </summary>
  public string? Gaunitip_uni1 { get; init; }

  /// <summary>
  /// Nombre del tipo de unidad.
  /// </summary>
  public string? Gaunitip_uni1_des { get; init; }

  /// <summary>
  /// Precio.
  /// </summary>
  public decimal Pr_precio { get; init; }

  /// <summary>
  /// Descuento medio aplicado sobre el precio tarifa.
  /// </summary>
  public decimal? Pj_dtomed { get; init; }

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
  /// Iniciar el modelo de respuesta para buscar la entidad Linea- Mandar los datos necesarios para devolver la información bien formada.
  /// </summary>
  public LineasFacturaVentaDameListaOkLinea(string? p_ggalbtip_cod, int p_n_albaran, int p_n_lin, string? p_gaart_cod, string? p_gaart_des, string? p_descrip, string? p_gaalmnom_cod, string? p_gaalmnom_des, decimal p_c_uni1, string? p_gaunitip_uni1, string? p_gaunitip_uni1_des, decimal p_pr_precio, decimal? p_pj_dtomed, decimal p_importe, string? p_monedas_cod, string? p_monedas_des, string? p_monedas_iso)
  {
    // Every value arrives through this constructor, since conversion never uses the init
    // accessors. A new field needs a parameter and an assignment here. N_lin is marked Required
    // but as an int it is always present, so 0 is a possible serialized value.
    Ggalbtip_cod = p_ggalbtip_cod;
    N_albaran = p_n_albaran;
    N_lin = p_n_lin;
    Gaart_cod = p_gaart_cod;
    Gaart_des = p_gaart_des;
    Descrip = p_descrip;
    Gaalmnom_cod = p_gaalmnom_cod;
    Gaalmnom_des = p_gaalmnom_des;
    C_uni1 = p_c_uni1;
    Gaunitip_uni1 = p_gaunitip_uni1;
    Gaunitip_uni1_des = p_gaunitip_uni1_des;
    Pr_precio = p_pr_precio;
    Pj_dtomed = p_pj_dtomed;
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
  public static LineasFacturaVentaDameListaOkLinea? AModeloDeRespuesta(ILineasFacturaVentaDameLista.Linea? p_valor)
  {
    // A null line gives a null response, not an empty line, so a mapped list keeps nulls where the
    // source had them.
    if (p_valor is null)
      return null;

    // The order is positional and must match the constructor. C_uni1, Pr_precio and Importe are
    // all decimals, and Pj_dtomed is a nullable decimal between them, so swapping quantity, price
    // or amount still compiles. The values are copied as they are: Importe is not recalculated
    // from quantity, price and discount here.
    return new LineasFacturaVentaDameListaOkLinea(p_valor.Ggalbtip_cod, p_valor.N_albaran, p_valor.N_lin, p_valor.Gaart_cod, p_valor.Gaart_des, p_valor.Descrip, p_valor.Gaalmnom_cod, p_valor.Gaalmnom_des, p_valor.C_uni1, p_valor.Gaunitip_uni1, p_valor.Gaunitip_uni1_des, p_valor.Pr_precio, p_valor.Pj_dtomed, p_valor.Importe, p_valor.Monedas_cod, p_valor.Monedas_des, p_valor.Monedas_iso);
  }

  /// <summary >
  /// Convierte un modelo de caso de uso a modelo de respuesta.
  /// </summary >
  /// <param name="p_valor">El modelo de caso de uso que se quiere convertir.</param >
  /// <returns > Un modelo de caso de uso convertido.</returns >
  public static LineasFacturaVentaDameListaOkLinea? DeModeloDeCasoDeUso(ILineasFacturaVentaDameLista.Linea? p_valor) => AModeloDeRespuesta(p_valor);
  #endregion
}
