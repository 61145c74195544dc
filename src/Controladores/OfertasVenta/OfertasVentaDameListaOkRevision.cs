using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using ResultadosRevision = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IOfertasVentaDameLista.Resultados.ResultadosRevision;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Conversores;

namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta;

/// <summary>
/// Revisión de la oferta.
/// </summary>
[System.Runtime.Serialization.DataContract(Name = "OfertasVentaDameListaOkRevision")]
public class OfertasVentaDameListaOkRevision(
  string p_ggofetip_cod,
  string? p_ggofetip_des,
  int p_n_ofe,
  int p_n_revision,
  int p_ggclipr_cod,
  string? p_ggclipr_nom,
  int? p_gvagente_cod,
  string? p_gvagente_nom,
  DateTime p_f_ofe,
  string p_ggestado_cod,
  string? p_ggestado_des,
  string p_rsocial_cod,
  string? p_rsocial_nom,
  string? p_monedas_cod,
  string? p_monedas_des,
  decimal p_importe_lineas,
  decimal p_importe_dto,
  decimal p_importe_total,
  string? p_hist_sn,
  string? p_su_ref_ofe,
  string? p_clasifCli1,
  string? p_clasifCli2,
  string? p_clasifCli3,
  string? p_comentario,
  decimal p_importe_rec,
  decimal p_importe_impu,
  string? p_monedas_iso,
  OfertasVentaDameListaOkRevision.OfertaPortPag p_portpag)
{
  #region Inicialización
  /// <summary>
  /// Clave del tipo de la oferta.
  /// </summary>
  [Required]
  public string Ggofetip_cod { get; init; } = p_ggofetip_cod;

  /// <summary>
  /// Descripción del tipo de la oferta.
  /// </summary>
  public string? Ggofetip_des { get; init; } = p_ggofetip_des;

  /// <summary>
  /// Número de la oferta.
  /// </summary>
  [Required]
  public int N_ofe { get; init; } = p_n_ofe;

  /// <summary>
  /// Número de la revisión de la oferta.
  /// </summary>
  public int N_revision { get; init; } = p_n_revision;

  /// <summary>
  /// Clave del cliente.
  /// </summary>
  [Required]
  public int Ggclipr_cod { get; init; } = p_ggclipr_cod;

  /// <summary>
  /// Nombre del cliente.
  /// </summary>
  public string? Ggclipr_nom { get; init; } = p_ggclipr_nom;

  /// <summary>
  /// Clave del agente.
  /// </summary>
  public int? Gvagente_cod { get; init; } = p_gvagente_cod;

  /// <summary>
  /// Nombre del agente.
  /// </summary>
  public string? Gvagente_nom { get; init; } = p_gvagente_nom;

  /// <summary>
  /// Fecha de la oferta.
  /// </summary>
  [Required]
  [JsonConverter(typeof(ConversorDate))]
  public DateTime F_ofe { get; init; } = p_f_ofe;

  /// <summary>
  /// Clave del estado de la oferta.
  /// </summary>
  [Required]
  public string Ggestado_cod { get; init; } = p_ggestado_cod;

  /// <summary>
  /// Descripción del estado de la oferta.
  /// </summary>
  public string? Ggestado_des { get; init; } = p_ggestado_des;

  /// <summary>
  /// Clave de la razón social de la empresa.
  /// </summary>
  [Required]
  public string Rsocial_cod { get; init; } = p_rsocial_cod;

  /// <summary>
  /// Nombre de la razón social de la empresa.
  /// </summary>
  public string? Rsocial_nom { get; init; } = p_rsocial_nom;

  /// <summary>
  /// Clave de la moneda.
  /// </summary>
  public string? Monedas_cod { get; init; } = p_monedas_cod;

  /// <summary>
  /// Descripción de la moneda.
  /// </summary>
  public string? Monedas_des { get; init; } = p_monedas_des;

  /// <summary>
  /// Importe bruto.
  /// </summary>
  public decimal Importe_lineas { get; init; } = p_importe_lineas;

  /// <summary>
  /// Descuento aplicado.
  /// </summary>
  public decimal Importe_dto { get; init; } = p_importe_dto;

  /// <summary>
  /// Importe total.
  /// </summary>
  public decimal Importe_total { get; init; } = p_importe_total;

  /// <summary>
  /// Indica si es confidencial.
  /// </summary>
  public string? Hist_sn { get; init; } = p_hist_sn;

  /// <summary>
  /// La referencia de la oferta por parte del cliente (su oferta).
  /// </summary>
  public string? Su_ref_ofe { get; init; } = p_su_ref_ofe;

  /// <summary>
  /// Primer campo de clasificación del cliente.
  /// </summary>
  public string? ClasifCli1 { get; init; } = p_clasifCli1;

  /// <summary>
  /// Segundo campo de clasificación del cliente.
  /// </summary>
  public string? ClasifCli2 { get; init; } = p_clasifCli2;

  /// <summary>
  /// Tercer campo de clasificación del cliente.
  /// </summary>
  public string? ClasifCli3 { get; init; } = p_clasifCli3;

  /// <summary>
  /// Comentarios que el usuario quiera poner a la oferta.
  /// </summary>
  public string? Comentario { get; init; } = p_comentario;

  /// <summary>
  /// Recargo.
  /// </summary>
  public decimal Importe_rec { get; init; } = p_importe_rec;

  /// <summary>
  /// Impuestos.
  /// </summary>
  public decimal Importe_impu { get; init; } = p_importe_impu;

  /// <summary>
  /// La moneda ISO.
  /// </summary>
  public string? Monedas_iso { get; init; } = p_monedas_iso;

  /// <summary>
  /// Los portes de la oferta.
  /// </summary>
  public OfertaPortPag Portpag { get; init; } = p_portpag;

  /// <summary>
  /// Los portes de la oferta.
  /// </summary>
  [JsonConverter(typeof(JsonStringEnumMemberConverter))]
  [System.Runtime.Serialization.DataContract(Name = "OfertasVentaDameListaOkRevisionOfertaPortPag")]
  public enum OfertaPortPag
  {
    /// <summary>
    /// Pagados.
    /// </summary>
    [System.Runtime.Serialization.EnumMember(Value = "PAGADOS")]
    Pagados,

    /// <summary>
    /// Debidos.
    /// </summary>
    [System.Runtime.Serialization.EnumMember(Value = "DEBIDOS")]
    Debidos,

    /// <summary>
    /// Cargados.
    /// </summary>
    [System.Runtime.Serialization.EnumMember(Value = "CARGADOS")]
    Cargados,

    /// <summary>
    /// Sin determinar.
    /// </summary>
    [System.Runtime.Serialization.EnumMember(Value = "SIN-DETERMINAR")]
    Sin_determinar
  }

  /// <summary>
  /// Extensiones para OfertaPortPag.
  /// </summary>
  public static class OfertaPortPagExtensiones
  {
    /// <summary>
    /// Convierte el tipo a un modelo de salida.
    /// </summary>
    /// <param name="p_valor">Valor a convertir.</param>
    /// <returns>Valor convertido de nuevo.</returns>
    /// <exception cref="ParametrosIncorrectosException">En circunstancias normales no se entrará nunca aquí.</exception>
    public static OfertaPortPag AModeloDeRespuesta(ResultadosRevision.OfertaPortPag p_valor)
    {
      // Each use-case value is mapped case by case rather than cast, so the two enums may differ
      // in member order or underlying numbers. A member added to the use-case enum without a case
      // here reaches the default and throws.
      switch (p_valor)
      {
        // Wire text comes from the EnumMember values, not the C# names. Renaming a response member
        // keeps the JSON the same, but changing a Value attribute changes what clients receive.
        case ResultadosRevision.OfertaPortPag.Pagados:
          return OfertaPortPag.Pagados;

        case ResultadosRevision.OfertaPortPag.Debidos:
          return OfertaPortPag.Debidos;

        case ResultadosRevision.OfertaPortPag.Cargados:
          return OfertaPortPag.Cargados;

        case ResultadosRevision.OfertaPortPag.Sin_determinar:
          // On the wire this member becomes "SIN-DETERMINAR" through its EnumMember value and
          // JsonStringEnumMemberConverter. The JSON text can't be the member name because of the
          // hyphen.
          return OfertaPortPag.Sin_determinar;

        default:
          // Any value not listed lands here, including an integer cast into the enum outside its
          // defined members. It raises ParametrosIncorrectosException instead of passing an
          // undefined value on to serialization.
          throw new ParametrosIncorrectosException();
      }
    }

    /// <summary>
    /// Convierte el tipo a un modelo de salida.
    /// </summary>
    /// <param name="p_valor">Valor a convertir.</param>
    /// <returns>Valor convertido de nuevo.</returns>
    /// <exception cref="ParametrosIncorrectosException">En circunstancias normales no se entrará nunca aquí.</exception>
    public static OfertaPortPag? AModeloDeRespuesta(ResultadosRevision.OfertaPortPag? p_valor)
    {
      // A null value comes back as null, so an offer without shipping terms keeps them absent.
      // Only non-null values reach the switch, where an unknown value still throws.
      if (p_valor == null)
        return null;

      // This switch repeats the one in the non-nullable overload. Add or remove members in both
      // places together, or the two overloads will disagree on which values are accepted.
      switch (p_valor)
      {
        case ResultadosRevision.OfertaPortPag.Pagados:
          return OfertaPortPag.Pagados;

        case ResultadosRevision.OfertaPortPag.Debidos:
          return OfertaPortPag.Debidos;

        case ResultadosRevision.OfertaPortPag.Cargados:
          return OfertaPortPag.Cargados;

        case ResultadosRevision.OfertaPortPag.Sin_determinar:
          return OfertaPortPag.Sin_determinar;

        default:
          // Same rule as the non-nullable overload: an unlisted non-null value raises
          // ParametrosIncorrectosException rather than returning null.
          throw new ParametrosIncorrectosException();
      }
    }
  }
  #endregion Inicialización

  #region Conversiones
  /// <summary>
  /// Convierte un modelo de casos de uso en un modelo de salida.
  /// </summary>
  /// <param name="p_valor">Modelo de casos de uso.</param>
  /// <returns>Modelo de salida.</returns>
  public static OfertasVentaDameListaOkRevision? AModeloDeRespuesta(ResultadosRevision? p_valor)
    => p_valor == null
        ? null
        : new OfertasVentaDameListaOkRevision(
            p_valor.Ggofetip_cod,
            p_valor.Ggofetip_des,
            p_valor.N_ofe,
            p_valor.N_revision,
            p_valor.Ggclipr_cod,
            p_valor.Ggclipr_nom,
            p_valor.Gvagente_cod,
            p_valor.Gvagente_nom,
            p_valor.F_ofe,
            p_valor.Ggestado_cod,
            p_valor.Ggestado_des,
            p_valor.Rsocial_cod,
            p_valor.Rsocial_nom,
            p_valor.Monedas_cod,
            p_valor.Monedas_des,
            p_valor.Importe_lineas,
            p_valor.Importe_dto,
            p_valor.Importe_total,
            p_valor.Hist_sn,
            p_valor.Su_ref_ofe,
            p_valor.ClasifCli1,
            p_valor.ClasifCli2,
            p_valor.ClasifCli3,
            p_valor.Comentario,
            p_valor.Importe_rec,
            p_valor.Importe_impu,
            p_valor.Monedas_iso,
            OfertaPortPagExtensiones.AModeloDeRespuesta(p_valor.Portpag));

  /// <summary>
  /// Convierte un modelo del caso de uso a un modelo de respuesta.
  /// </summary>
  /// <param name="p_valor">Valor a convertir.</param>
  /// <returns>Valor convertido de nuevo.</returns>
  public static OfertasVentaDameListaOkRevision? DeModeloDeCasoDeUso(ResultadosRevision? p_valor)
    => AModeloDeRespuesta(p_valor);
  #endregion Conversiones
}
