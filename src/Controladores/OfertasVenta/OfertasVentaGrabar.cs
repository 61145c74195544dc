/*
 * Carries a request to create a sales offer through the IOfertasVentaCrea use case and carries the
 * created offer back. A deserialized OfertasVentaCreaOferta holds header fields plus nested
 * chapters and lines. The Ejecuta extension spreads the header into the use-case call and maps
 * each chapter, and within it each line, through the AModeloDeCasoDeUso methods. The returned
 * IOfertasVentaCrea.Oferta becomes OfertasVentaCreaCreadoOferta through AModeloDeRespuesta, which
 * also translates the payment enum by member name. A separate error model echoes a chapter and
 * line tree with indices and a per-line error text.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Conversores;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta;

#region Petición

/// <summary>
/// Request body. These are plain mutable properties and are not validated here, so every value
/// reaches the use case exactly as the client sent it.
/// </summary>
[DataContract(Name = "OfertasVentaCreaOferta")]
public class OfertasVentaCreaOferta
{
  #region Constructor principal

  public OfertasVentaCreaOferta() {}

  #endregion

  #region Propiedades

  public string? Ggofetip_cod { get; set; }

  public int Ggclipr_cod { get; set; }

  /// <summary>
  /// The custom ConversorDate converter reads and writes this date in place of the default
  /// System.Text.Json handling. A missing value stays null.
  /// </summary>
  [System.Text.Json.Serialization.JsonConverter(typeof(ConversorDate))]
  public DateTime? F_ofe { get; set; }

  public string? Ggestado_cod { get; set; }

  public string? Su_ref_ofe { get; set; }

  public string? Comentario { get; set; }

  /// <summary>
  /// Declared non-nullable, but it is null if the JSON omits it. Ejecuta reads it with ?. so a
  /// missing list reaches the use case as null rather than throwing.
  /// </summary>
  public OfertasVentaCreaOfertaCapitulo[] Capitulos { get; set; }

  #endregion

  #region Submodelos

  [DataContract(Name = "OfertasVentaCreaOfertaOfertasVentaCreaOfertaCapitulo")]
  public class OfertasVentaCreaOfertaCapitulo
  {
    #region Constructor principal

    public OfertasVentaCreaOfertaCapitulo() {}

    #endregion

    #region Propiedades

    public string? Descrip { get; set; }

    public OfertasVentaCreaOfertaCapituloLinea[] Lineas { get; set; }

    #endregion

    #region Métodos estáticos

    /// <summary>
    /// Null maps to null. A null Lineas stays null instead of becoming an empty array. Lines are
    /// mapped in their original order, so a null element in Lineas becomes a null entry at the same
    /// position.
    /// </summary>
    public static IOfertasVentaCrea.OfertaCapitulo? AModeloDeCasoDeUso(OfertasVentaCreaOfertaCapitulo? p_valor)
      => p_valor is null
           ? null
           : new IOfertasVentaCrea.OfertaCapitulo(p_valor.Descrip,
                                                  p_valor.Lineas?.Select(p_valor_Lineas_sub => OfertasVentaCreaOfertaCapituloLinea.AModeloDeCasoDeUso(p_valor_Lineas_sub)).ToArray());

    #endregion

    #region Submodelos

    [DataContract(Name = "OfertasVentaCreaOfertaOfertasVentaCreaOfertaCapituloOfertasVentaCreaOfertaCapituloLinea")]
    public class OfertasVentaCreaOfertaCapituloLinea
    {
      #region Constructor principal

      public OfertasVentaCreaOfertaCapituloLinea() { }

      #endregion

      #region Propiedades

      /// <summary>
      /// No Required attribute applies, so an omitted article code arrives as null despite the
      /// non-nullable type, and it is forwarded unchanged.
      /// </summary>
      public string Gaart_cod { get; set; }

      public string Descrip { get; set; }

      public string Gaalmnom_cod { get; set; }

      /// <summary>
      /// Non-nullable, so an omitted quantity deserializes as 0 rather than null.
      /// </summary>
      public decimal C_uni1 { get; set; }

      /// <summary>
      /// Price and discount are nullable. An omitted value is forwarded as null, not as 0, unlike
      /// C_uni1.
      /// </summary>
      public decimal? Pr_precio { get; set; }

      public decimal? Pj_dtomed { get; set; }

      public string? Motivo { get; set; }

      [System.Text.Json.Serialization.JsonConverter(typeof(ConversorDate))]
      public DateTime? F_entrprev { get; set; }

      #endregion

      #region Métodos estáticos

      /// <summary>
      /// Arguments are passed by position. Descrip and Gaalmnom_cod, for example, are both strings,
      /// so swapping them would still compile but would silently misroute the data. The argument
      /// order must follow the OfertaCapituloLinea constructor.
      /// </summary>
      public static IOfertasVentaCrea.OfertaCapitulo.OfertaCapituloLinea? AModeloDeCasoDeUso(OfertasVentaCreaOfertaCapituloLinea? p_valor)
        => p_valor is null
             ? null
             : new IOfertasVentaCrea.OfertaCapitulo.OfertaCapituloLinea(p_valor.Gaart_cod, p_valor.Descrip, p_valor.Gaalmnom_cod, p_valor.C_uni1,
                                                                        p_valor.Pr_precio, p_valor.Pj_dtomed, p_valor.Motivo, p_valor.F_entrprev);

      #endregion
    }

    #endregion
  }

  #endregion
}

#endregion

#region Extensiones para el modelo de petición

public static class OfertasVentaCreaExtensiones
{
  #region Métodos de extensión

  /// <summary>
  /// Combines the caller-supplied company group, company and audit flag with the request fields
  /// into one use-case call. For example, a request with 2 chapters of 3 lines each becomes an
  /// array of 2 OfertaCapitulo, each holding 3 lines. p_peticion itself is dereferenced directly,
  /// so it must not be null.
  /// </summary>
  public static IOfertasVentaCrea.Oferta Ejecuta(this IOfertasVentaCrea p_casoDeUso, string p_empgrupo_cod, string p_emp_cod, bool p_auditar, OfertasVentaCreaOferta p_peticion)
    => p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_auditar,
                           p_peticion.Ggofetip_cod, p_peticion.Ggclipr_cod, p_peticion.F_ofe, p_peticion.Ggestado_cod, p_peticion.Su_ref_ofe, p_peticion.Comentario,
                           p_peticion.Capitulos?.Select(p_peticion_Capitulos_sub => OfertasVentaCreaOferta.OfertasVentaCreaOfertaCapitulo.AModeloDeCasoDeUso(p_peticion_Capitulos_sub)).ToArray());

  #endregion
}

#endregion

#region Respuesta

/// <summary>El modelo Oferta.</summary>
[DataContract(Name = "OfertasVentaCreaCreadoOferta")]
public class OfertasVentaCreaCreadoOferta
{
  #region Constructor principal

  /// <summary>
  /// Parameter order matches the positional call in AModeloDeRespuesta. Adding a field means
  /// changing both places in step.
  /// </summary>
  public OfertasVentaCreaCreadoOferta(string p_ggofetip_cod, string p_ggofetip_des, int p_n_ofe, int p_n_revision, int p_ggclipr_cod, string p_ggclipr_nom,
                                      int? p_gvagente_cod, string p_gvagente_nom, DateTime p_f_ofe, string p_ggestado_cod, string p_ggestado_des,
                                      string p_rsocial_cod, string p_rsocial_nom, string p_monedas_cod, string p_monedas_des,
                                      decimal p_importe_lineas, decimal p_importe_dto, decimal p_importe_total, string p_hist_sn, string? p_su_ref_ofe,
                                      string p_clasifCli1, string p_clasifCli2, string p_clasifCli3, string? p_comentario,
                                      decimal p_importe_rec, decimal p_importe_impu, string p_monedas_iso, OfertaPortPag p_portpag)
  {
    Ggofetip_cod = p_ggofetip_cod;
    Ggofetip_des = p_ggofetip_des;
    N_ofe = p_n_ofe;
    N_revision = p_n_revision;
    Ggclipr_cod = p_ggclipr_cod;
    Ggclipr_nom = p_ggclipr_nom;
    Gvagente_cod = p_gvagente_cod;
    Gvagente_nom = p_gvagente_nom;
    F_ofe = p_f_ofe;
    Ggestado_cod = p_ggestado_cod;
    Ggestado_des = p_ggestado_des;
    Rsocial_cod = p_rsocial_cod;
    Rsocial_nom = p_rsocial_nom;
    Monedas_cod = p_monedas_cod;
    Monedas_des = p_monedas_des;
    Importe_lineas = p_importe_lineas;
    Importe_dto = p_importe_dto;
    Importe_total = p_importe_total;
    Hist_sn = p_hist_sn;
    Su_ref_ofe = p_su_ref_ofe;
    ClasifCli1 = p_clasifCli1;
    ClasifCli2 = p_clasifCli2;
    ClasifCli3 = p_clasifCli3;
    Comentario = p_comentario;
    Importe_rec = p_importe_rec;
    Importe_impu = p_importe_impu;
    Monedas_iso = p_monedas_iso;
    Portpag = p_portpag;
  }

  #endregion

  #region Propiedades

  /// <summary>
  /// The DataAnnotations Required marks serve validation and metadata. They do not change what the
  /// constructor accepts.
  /// </summary>
  [Required]
  public string Ggofetip_cod { get; init; }

  public string Ggofetip_des { get; init; }

  [Required]
  public int N_ofe { get; init; }

  [Required]
  public int N_revision { get; init; }

  [Required]
  public int Ggclipr_cod { get; init; }

  public string Ggclipr_nom { get; init; }

  /// <summary>
  /// Nullable, so an offer without an agent carries null here, while Gvagente_nom is a plain
  /// string.
  /// </summary>
  public int? Gvagente_cod { get; init; }

  public string Gvagente_nom { get; init; }

  [Required]
  [System.Text.Json.Serialization.JsonConverter(typeof(ConversorDate))]
  public DateTime F_ofe { get; init; }

  [Required]
  public string Ggestado_cod { get; init; }

  public string Ggestado_des { get; init; }

  [Required]
  public string Rsocial_cod { get; init; }

  public string Rsocial_nom { get; init; }

  public string Monedas_cod { get; init; }

  public string Monedas_des { get; init; }

  /// <summary>
  /// Amounts are copied from the use-case result as they are. Nothing here recomputes or
  /// cross-checks Importe_total against the line, discount, surcharge or tax amounts.
  /// </summary>
  public decimal Importe_lineas { get; init; }

  public decimal Importe_dto { get; init; }

  public decimal Importe_total { get; init; }

  public string Hist_sn { get; init; }

  public string? Su_ref_ofe { get; init; }

  public string ClasifCli1 { get; init; }

  public string ClasifCli2 { get; init; }

  public string ClasifCli3 { get; init; }

  public string? Comentario { get; init; }

  public decimal Importe_rec { get; init; }

  public decimal Importe_impu { get; init; }

  public string Monedas_iso { get; init; }

  /// <summary>
  /// Non-nullable. AModeloDeRespuesta fills it through the non-nullable converter overload, so a
  /// value outside the enum throws instead of producing null.
  /// </summary>
  public OfertaPortPag Portpag { get; init; }

  #endregion

  #region Métodos estáticos

  /// <summary>
  /// Null maps to null. Every other field is copied one to one, and only Portpag is translated
  /// between the two enum types.
  /// </summary>
  public static OfertasVentaCreaCreadoOferta? AModeloDeRespuesta(IOfertasVentaCrea.Oferta? p_valor)
    => p_valor is null
         ? null
         : new OfertasVentaCreaCreadoOferta(p_valor.Ggofetip_cod, p_valor.Ggofetip_des, p_valor.N_ofe, p_valor.N_revision, p_valor.Ggclipr_cod, p_valor.Ggclipr_nom,
                                            p_valor.Gvagente_cod, p_valor.Gvagente_nom, p_valor.F_ofe, p_valor.Ggestado_cod, p_valor.Ggestado_des,
                                            p_valor.Rsocial_cod, p_valor.Rsocial_nom, p_valor.Monedas_cod, p_valor.Monedas_des,
                                            p_valor.Importe_lineas, p_valor.Importe_dto, p_valor.Importe_total, p_valor.Hist_sn, p_valor.Su_ref_ofe,
                                            p_valor.ClasifCli1, p_valor.ClasifCli2, p_valor.ClasifCli3, p_valor.Comentario,
                                            p_valor.Importe_rec, p_valor.Importe_impu, p_valor.Monedas_iso, OfertaPortPagExtensiones.AModeloDeRespuesta(p_valor.Portpag));

  /// <summary>
  /// Returns the same result as AModeloDeRespuesta under a second name.
  /// </summary>
  public static OfertasVentaCreaCreadoOferta? DeModeloDeCasoDeUso(IOfertasVentaCrea.Oferta? p_valor) => AModeloDeRespuesta(p_valor);

  #endregion

  #region Subtipos

  /// <summary>
  /// JsonStringEnumMemberConverter writes each member as its EnumMember text. Sin_determinar
  /// therefore appears as "SIN-DETERMINAR", not as 3 or as the C# name.
  /// </summary>
  [System.Text.Json.Serialization.JsonConverter(typeof(JsonStringEnumMemberConverter))]
  [DataContract(Name = "OfertasVentaCreaCreadoOfertaOfertaPortPag")]
  public enum OfertaPortPag
  {
    /// <summary>
    /// The numbers 0 to 3 are explicit, but the converters below match members by name, so
    /// renumbering either enum would not break the mapping.
    /// </summary>
    [EnumMember(Value = "PAGADOS")]
    Pagados = 0,

    [EnumMember(Value = "DEBIDOS")]
    Debidos = 1,

    [EnumMember(Value = "CARGADOS")]
    Cargados = 2,

    [EnumMember(Value = "SIN-DETERMINAR")]
    Sin_determinar = 3
  }

  public static class OfertaPortPagExtensiones
  {
    #region Métodos estáticos

    /// <summary>
    /// Matches each use-case member to the same-named response member. Any other value, such as one
    /// cast from the integer 7, throws ParametrosIncorrectosException.
    /// </summary>
    public static OfertasVentaCreaCreadoOferta.OfertaPortPag AModeloDeRespuesta(IOfertasVentaCrea.Oferta.OfertaPortPag p_valor)
      => p_valor switch
         {
           IOfertasVentaCrea.Oferta.OfertaPortPag.Pagados => OfertasVentaCreaCreadoOferta.OfertaPortPag.Pagados,
           IOfertasVentaCrea.Oferta.OfertaPortPag.Debidos => OfertasVentaCreaCreadoOferta.OfertaPortPag.Debidos,
           IOfertasVentaCrea.Oferta.OfertaPortPag.Cargados => OfertasVentaCreaCreadoOferta.OfertaPortPag.Cargados,
           IOfertasVentaCrea.Oferta.OfertaPortPag.Sin_determinar => OfertasVentaCreaCreadoOferta.OfertaPortPag.Sin_determinar,
           _ => throw new ParametrosIncorrectosException()
         };

    /// <summary>
    /// The nullable variant. Null falls through the type pattern to the discard arm and returns
    /// null. A non-null value is unwrapped into p_valor_nn and mapped exactly as in the overload
    /// above, including the throw for unknown values.
    /// </summary>
    public static OfertasVentaCreaCreadoOferta.OfertaPortPag? AModeloDeRespuesta(IOfertasVentaCrea.Oferta.OfertaPortPag? p_valor)
      => p_valor switch
         {
           IOfertasVentaCrea.Oferta.OfertaPortPag p_valor_nn => p_valor_nn switch
                                                                {
                                                                  IOfertasVentaCrea.Oferta.OfertaPortPag.Pagados => OfertasVentaCreaCreadoOferta.OfertaPortPag.Pagados,
                                                                  IOfertasVentaCrea.Oferta.OfertaPortPag.Debidos => OfertasVentaCreaCreadoOferta.OfertaPortPag.Debidos,
                                                                  IOfertasVentaCrea.Oferta.OfertaPortPag.Cargados => OfertasVentaCreaCreadoOferta.OfertaPortPag.Cargados,
                                                                  IOfertasVentaCrea.Oferta.OfertaPortPag.Sin_determinar => OfertasVentaCreaCreadoOferta.OfertaPortPag.Sin_determinar,
                                                                  _ => throw new ParametrosIncorrectosException()
                                                                },
           _ => null
         };

    #endregion
  }

  #endregion
}

#endregion

#region Errores

/// <summary>
/// Error body. It holds the offer-level description and the rejected chapters, each carrying its
/// own lines.
/// </summary>
[DataContract(Name = "OfertasVentaCreaSolicitudIncorrectaOferta")]
public class OfertasVentaCreaSolicitudIncorrectaOferta
{
  #region Constructor principal

  public OfertasVentaCreaSolicitudIncorrectaOferta(string p_descripcion, OfertasVentaCreaSolicitudIncorrectaOfertaCapitulo[] p_capitulos)
  {
    Descripcion = p_descripcion;
    Capitulos = p_capitulos;
  }

  #endregion

  #region Propiedades

  public string Descripcion { get; init; }

  public OfertasVentaCreaSolicitudIncorrectaOfertaCapitulo[] Capitulos { get; init; }

  #endregion

  #region Submodelos

  [DataContract(Name = "OfertasVentaCreaSolicitudIncorrectaOfertaOfertasVentaCreaSolicitudIncorrectaOfertaCapitulo")]
  public class OfertasVentaCreaSolicitudIncorrectaOfertaCapitulo
  {
    #region Constructor principal

    /// <summary>
    /// The constructor adds an Indice to the request chapter's Descrip and Lineas. Lineas holds
    /// error lines, not request lines.
    /// </summary>
    public OfertasVentaCreaSolicitudIncorrectaOfertaCapitulo(int p_indice, string p_descrip, OfertasVentaCreaSolicitudIncorrectaOfertaCapituloLinea[] p_lineas)
    {
      Indice = p_indice;
      Descrip = p_descrip;
      Lineas = p_lineas;
    }

    #endregion

    #region Propiedades

    [Required]
    public int Indice { get; init; }

    public string Descrip { get; init; }

    public OfertasVentaCreaSolicitudIncorrectaOfertaCapituloLinea[] Lineas { get; init; }

    #endregion

    #region Submodelos

    [DataContract(Name = "OfertasVentaCreaSolicitudIncorrectaOfertaOfertasVentaCreaSolicitudIncorrectaOfertaCapituloOfertasVentaCreaSolicitudIncorrectaOfertaCapituloLinea")]
    public class OfertasVentaCreaSolicitudIncorrectaOfertaCapituloLinea
    {
      #region Constructor principal

      /// <summary>
      /// The constructor repeats the request line's fields, plus Indice and MotivoError. The ten
      /// arguments are positional and include several adjacent strings and nullable decimals, so
      /// their order must be kept when building instances.
      /// </summary>
      public OfertasVentaCreaSolicitudIncorrectaOfertaCapituloLinea(int p_indice, string p_gaart_cod, string p_descrip, string p_gaalmnom_cod, decimal p_c_uni1,
                                                                    decimal? p_pr_precio, decimal? p_pj_dtomed, string? p_motivo, DateTime? p_f_entrprev, string p_motivoError)
      {
        Indice = p_indice;
        Gaart_cod = p_gaart_cod;
        Descrip = p_descrip;
        Gaalmnom_cod = p_gaalmnom_cod;
        C_uni1 = p_c_uni1;
        Pr_precio = p_pr_precio;
        Pj_dtomed = p_pj_dtomed;
        Motivo = p_motivo;
        F_entrprev = p_f_entrprev;
        MotivoError = p_motivoError;
      }

      #endregion

      #region Propiedades

      [Required]
      public int Indice { get; init; }

      [Required]
      public string Gaart_cod { get; init; }

      public string Descrip { get; init; }

      public string Gaalmnom_cod { get; init; }

      public decimal C_uni1 { get; init; }

      public decimal? Pr_precio { get; init; }

      public decimal? Pj_dtomed { get; init; }

      /// <summary>
      /// Motivo echoes the request line's own field. The error text for the line goes in
      /// MotivoError.
      /// </summary>
      public string? Motivo { get; init; }

      /// <summary>
      /// Uses the same ConversorDate converter as the request's F_entrprev, so the echoed date
      /// keeps the shape the client sent.
      /// </summary>
      [System.Text.Json.Serialization.JsonConverter(typeof(ConversorDate))]
      public DateTime? F_entrprev { get; init; }

      public string MotivoError { get; init; }

      #endregion
    }

    #endregion
  }

  #endregion
}

#endregion
