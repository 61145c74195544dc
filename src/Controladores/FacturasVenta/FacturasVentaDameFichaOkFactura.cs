using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta;
using Dalrazo.Jsons.Conversores;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.FacturasVenta;

/// <summary>
/// Retorno general de la obtención de una ficha de la entidad Factura.
/// <para>Códigos de estado:</para>
/// <list type="bullet">
///   <item>200: OK.</item>
///   <item>403: Prohibido (no tiene acceso a este recurso).</item>
///   <item>440: La sesión ha caducado.</item>
///   <item>503: El servicio no está disponible por mantenimiento.</item>
/// </list>
/// </summary>
[DataContract(Name = "FacturasVentaDameFichaOkFactura")]
public class FacturasVentaDameFichaOkFactura
{
  /// <summary>
  /// Código del tipo de factura.
  /// </summary>
  [Required]
  public string Factutipo_cod { get; init; }

  /// <summary>
  /// Nombre del tipo de factura.
  /// </summary>
  public string? Factutipo_des { get; init; }

  /// <summary>
  /// Número de la factura.
  /// </summary>
  [Required]
  public int N_factura { get; init; }

  /// <summary>
  /// Número del cliente/proveedor.
  /// </summary>
  [Required]
  public int Ggclipr_cod { get; init; }

  /// <summary>
  /// Nombre del cliente/proveedor.
  /// </summary>
  public string? Ggclipr_nom { get; init; }

  /// <summary>
  /// Número del agente.
  /// </summary>
  public int? Gvagente_cod { get; init; }

  /// <summary>
  /// Nombre del agente.
  /// </summary>
  public string? Gvagente_nom { get; init; }

  /// <summary>
  /// Serie de la factura.
  /// </summary>
  public string? S_factura { get; init; }

  /// <summary>
  /// Fecha de la factura.
  /// </summary>
  [JsonConverter(typeof(ConversorDate))]
  [Required]
  public DateTime F_factura { get; init; }

  /// <summary>
  /// Código de la razón social.
  /// </summary>
  [Required]
  public string Rsocial_cod { get; init; }

  /// <summary>
  /// Nombre de la razón social.
  /// </summary>
  public string? Rsocial_nom { get; init; }

  /// <summary>
  /// Código de la moneda.
  /// </summary>
  public string? Monedas_cod { get; init; }

  /// <summary>
  /// Nombre de la moneda.
  /// </summary>
  public string? Monedas_des { get; init; }

  /// <summary>
  /// Importe de líneas.
  /// </summary>
  public decimal Importe_lineas { get; init; }

  /// <summary>
  /// Importe del descuento.
  /// </summary>
  public decimal Importe_dto { get; init; }

  /// <summary>
  /// Importe del impuesto.
  /// </summary>
  public decimal Importe_impu { get; init; }

  /// <summary>
  /// Importe total de la factura.
  /// </summary>
  public decimal Importe_total { get; init; }

  /// <summary>
  /// Importe que falta por cobrar.
  /// </summary>
  public decimal Importe_pdte { get; init; }

  /// <summary>
  /// Indica si el histórico está preparado.
  /// </summary>
  public string? Hist_sn { get; init; }

  /// <summary>
  /// Código de la forma de pago.
  /// </summary>
  public string? Fpago_cod { get; init; }

  /// <summary>
  /// Nombre de la forma de pago.
  /// </summary>
  public string? Fpago_des { get; init; }

  /// <summary>
  /// Código del gasto de pago (realmente es el tipo de efecto de pago).
  /// </summary>
  public string? Tefect_cod { get; init; }

  /// <summary>
  /// Nombre del gasto de pago (realmente es el tipo de efecto de pago).
  /// </summary>
  public string? Tefect_des { get; init; }

  /// <summary>
  /// Indica si hay que contabilizarla.
  /// </summary>
  public FacturaContabilizada Contabilizada { get; init; }

  /// <summary>
  /// Fecha del próximo pago.
  /// </summary>
  [JsonConverter(typeof(ConversorDate))]
  public DateTime? F_prox_vcto { get; init; }

  /// <summary>
  /// Importe del próximo pago.
  /// </summary>
  public decimal? Importe_prox_vcto { get; init; }

  /// <summary>
  /// Dirección de facturación.
  /// </summary>
  public Direccion? Direccion_fac { get; init; }

  /// <summary>
  /// RE: Importe de recargo equivalencia.
  /// </summary>
  public decimal Importe_rec { get; init; }

  /// <summary>
  /// ISO de la moneda.
  /// </summary>
  public string? Monedas_iso { get; init; }

  /// <summary>
  /// Iniciar el modelo de respuesta para obtener una ficha de la entidad Factura- Mandar los datos necesarios para devolver la información bien formada.
  /// </summary>
  public FacturasVentaDameFichaOkFactura(string p_factutipo_cod, string? p_factutipo_des, int p_n_factura, int p_ggclipr_cod, string? p_ggclipr_nom, int? p_gvagente_cod, string? p_gvagente_nom, string? p_s_factura, DateTime p_f_factura, string p_rsocial_cod, string? p_rsocial_nom, string? p_monedas_cod, string? p_monedas_des, decimal p_importe_lineas, decimal p_importe_dto, decimal p_importe_impu, decimal p_importe_total, decimal p_importe_pdte, string? p_hist_sn, string? p_fpago_cod, string? p_fpago_des, string? p_tefect_cod, string? p_tefect_des, FacturaContabilizada p_contabilizada, DateTime? p_f_prox_vcto, decimal? p_importe_prox_vcto, Direccion? p_direccion_fac, decimal p_importe_rec, string? p_monedas_iso)
  {
    // Every property is set only here, because the init accessors are never used by the conversion
    // methods. A new property needs both a parameter and an assignment, or it stays at its
    // default. For a non-nullable string that default is null, even though it is marked Required.
    Factutipo_cod = p_factutipo_cod;
    Factutipo_des = p_factutipo_des;
    N_factura = p_n_factura;
    Ggclipr_cod = p_ggclipr_cod;
    Ggclipr_nom = p_ggclipr_nom;
    Gvagente_cod = p_gvagente_cod;
    Gvagente_nom = p_gvagente_nom;
    S_factura = p_s_factura;
    F_factura = p_f_factura;
    Rsocial_cod = p_rsocial_cod;
    Rsocial_nom = p_rsocial_nom;
    Monedas_cod = p_monedas_cod;
    Monedas_des = p_monedas_des;
    Importe_lineas = p_importe_lineas;
    Importe_dto = p_importe_dto;
    Importe_impu = p_importe_impu;
    Importe_total = p_importe_total;
    Importe_pdte = p_importe_pdte;
    Hist_sn = p_hist_sn;
    Fpago_cod = p_fpago_cod;
    Fpago_des = p_fpago_des;
    Tefect_cod = p_tefect_cod;
    Tefect_des = p_tefect_des;
    Contabilizada = p_contabilizada;
    F_prox_vcto = p_f_prox_vcto;
    Importe_prox_vcto = p_importe_prox_vcto;
    Direccion_fac = p_direccion_fac;
    Importe_rec = p_importe_rec;
    Monedas_iso = p_monedas_iso;
  }

  #region Conversiones

  /// <summary >
  /// Convertir a modelo de respuesta.
  /// </summary >
  /// <param name="p_valor">El modelo que se quiere convertir.</param >
  /// <returns > Una respuesta generada a partir de la información del caso de uso.</returns >
  public static FacturasVentaDameFichaOkFactura? AModeloDeRespuesta(IFacturasVentaDameFicha.Factura? p_valor)
  {
    // A null use-case result gives a null response, not an empty object. Callers mapping a
    // collection may get null items in it.
    if (p_valor is null)
      return null;

    // Arguments are positional and many neighbours share a type: five consecutive decimals for
    // line, discount, tax, total and pending amounts, and several string pairs. Swapping two of
    // them still compiles, so keep this order identical to the constructor's parameter list.
    // Contabilizada goes through the enum mapper, which throws for any value other than S or N. A
    // null billing address stays null.
    return new FacturasVentaDameFichaOkFactura(p_valor.Factutipo_cod, p_valor.Factutipo_des, p_valor.N_factura, p_valor.Ggclipr_cod, p_valor.Ggclipr_nom, p_valor.Gvagente_cod, p_valor.Gvagente_nom, p_valor.S_factura, p_valor.F_factura, p_valor.Rsocial_cod, p_valor.Rsocial_nom, p_valor.Monedas_cod, p_valor.Monedas_des, p_valor.Importe_lineas, p_valor.Importe_dto, p_valor.Importe_impu, p_valor.Importe_total, p_valor.Importe_pdte, p_valor.Hist_sn, p_valor.Fpago_cod, p_valor.Fpago_des, p_valor.Tefect_cod, p_valor.Tefect_des, FacturaContabilizadaExtensiones.AModeloDeRespuesta(p_valor.Contabilizada), p_valor.F_prox_vcto, p_valor.Importe_prox_vcto, Direccion.AModeloDeRespuesta(p_valor.Direccion_fac), p_valor.Importe_rec, p_valor.Monedas_iso);
  }

  /// <summary >
  /// Convierte un modelo de caso de uso a modelo de respuesta.
  /// </summary >
  /// <param name="p_valor">El modelo de caso de uso que se quiere convertir.</param >
  /// <returns > Un modelo de caso de uso convertido.</returns >
  public static FacturasVentaDameFichaOkFactura? DeModeloDeCasoDeUso(IFacturasVentaDameFicha.Factura? p_valor) => AModeloDeRespuesta(p_valor);
  #endregion

  /// <summary>
  /// Translates the use-case accounting flag into this response's own enum. Keeping a separate enum
  /// lets the JSON contract stay fixed even if the use-case enum changes.
  /// </summary>
  static public class FacturaContabilizadaExtensiones
  {
    /// <summary>
    /// The mapping is by member name, not numeric value, so reordering either enum does not change
    /// the output. A value outside S and N, such as a new use-case member or a cast integer, raises
    /// ParametrosIncorrectosException instead of being passed through.
    /// </summary>
    public static FacturaContabilizada AModeloDeRespuesta(IFacturasVentaDameFicha.Factura.FacturaContabilizada p_valor) => p_valor switch {
      IFacturasVentaDameFicha.Factura.FacturaContabilizada.S => FacturaContabilizada.S,
      IFacturasVentaDameFicha.Factura.FacturaContabilizada.N => FacturaContabilizada.N,
      _ => throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException(),
    };

    /// <summary>
    /// Nullable overload: null maps to null, and only a present but unknown value throws. Overload
    /// resolution picks this one when the source property is declared nullable.
    /// </summary>
    public static FacturaContabilizada? AModeloDeRespuesta(IFacturasVentaDameFicha.Factura.FacturaContabilizada? p_valor) => p_valor is null ? null : p_valor switch {
      IFacturasVentaDameFicha.Factura.FacturaContabilizada.S => FacturaContabilizada.S,
      IFacturasVentaDameFicha.Factura.FacturaContabilizada.N => FacturaContabilizada.N,
      _ => throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException(),
    };
  }

  #region Clases

  /// <summary>
  /// Indica cómo se va a mostrar la información dentro del modelo de respuesta.
  /// </summary>
  [DataContract(Name = "FacturasVentaDameFichaOkFacturaDireccion")]
  public class Direccion(string? p_rsocdir_cod, string? p_rsocdir_nom, string? p_dir, string? p_cod_postal, string? p_poblac_cod, string? p_poblac_nom, string? p_provi_cod, string? p_provi_nom, string? p_paises_cod, string? p_paises_nom, string? p_telefono, string? p_email, string? p_telefax)
  {
    #region Propiedades
    /// <summary>
    /// Código de la dirección fiscal.
    /// </summary>
    public string? Rsocdir_cod { get; init; } = p_rsocdir_cod;

    /// <summary>
    /// Nombre de la dirección fiscal.
    /// </summary>
    public string? Rsocdir_nom { get; init; } = p_rsocdir_nom;

    /// <summary>
    /// Vía.
    /// </summary>
    public string? Dir { get; init; } = p_dir;

    /// <summary>
    /// Código postal.
    /// </summary>
    public string? Cod_postal { get; init; } = p_cod_postal;

    /// <summary>
    /// Código de la población.
    /// </summary>
    public string? Poblac_cod { get; init; } = p_poblac_cod;

    /// <summary>
    /// Nombre de la población.
    /// </summary>
    public string? Poblac_nom { get; init; } = p_poblac_nom;

    /// <summary>
    /// Código de la provincia.
    /// </summary>
    public string? Provi_cod { get; init; } = p_provi_cod;

    /// <summary>
    /// Nombre de la provincia.
    /// </summary>
    public string? Provi_nom { get; init; } = p_provi_nom;

    /// <summary>
    /// Código del país.
    /// </summary>
    public string? Paises_cod { get; init; } = p_paises_cod;

    /// <summary>
    /// Nombre del país.
    /// </summary>
    public string? Paises_nom { get; init; } = p_paises_nom;

    /// <summary>
    /// Teléfono.
    /// </summary>
    public string? Telefono { get; init; } = p_telefono;

    /// <summary>
    /// Dirección de correo electrónico.
    /// </summary>
    [EmailAddress]
    public string? Email { get; init; } = p_email;

    /// <summary>
    /// Fax.
    /// </summary>
    public string? Telefax { get; init; } = p_telefax;
    #endregion

    #region Conversiones

    /// <summary >
    /// Convertir a modelo de respuesta.
    /// </summary >
    /// <param name="p_valor">El modelo que se quiere convertir.</param >
    /// <returns > Una respuesta generada a partir de la información del caso de uso.</returns >
    public static Direccion? AModeloDeRespuesta(IFacturasVentaDameFicha.Factura.Direccion? p_valor)
    {
      // No billing address gives null, so the invoice serializes Direccion_fac as null rather than
      // as an address with all fields empty.
      if (p_valor is null)
        return null;

      // The arguments follow the primary constructor's parameter order, and all thirteen are
      // strings, so a swap is not caught by the compiler. Email is turned into a string here
      // because the response exposes it as plain text.
      return new Direccion(p_valor.Rsocdir_cod, p_valor.Rsocdir_nom, p_valor.Dir, p_valor.Cod_postal, p_valor.Poblac_cod, p_valor.Poblac_nom, p_valor.Provi_cod, p_valor.Provi_nom, p_valor.Paises_cod, p_valor.Paises_nom, p_valor.Telefono, p_valor.Email.ToString(), p_valor.Telefax);
    }

    /// <summary >
    /// Convierte un modelo de caso de uso a modelo de respuesta.
    /// </summary >
    /// <param name="p_valor">El modelo de caso de uso que se quiere convertir.</param >
    /// <returns > Un modelo de caso de uso convertido.</returns >
    public static Direccion? DeModeloDeCasoDeUso(IFacturasVentaDameFicha.Factura.Direccion? p_valor) => AModeloDeRespuesta(p_valor);
    #endregion

  }

  /// <summary>
  /// Indica cómo se va a mostrar la información dentro del modelo de respuesta.
  /// </summary>
  [JsonConverter(typeof(JsonStringEnumMemberConverter))]
  [DataContract(Name = "FacturasVentaDameFichaOkFacturaFacturaContabilizada")]
  public enum FacturaContabilizada
  {
    /// <summary>
    /// S.
    /// </summary>
    [EnumMember(Value = "S")]
    S,

    /// <summary>
    /// N.
    /// </summary>
    [EnumMember(Value = "N")]
    N,
  }
  #endregion
}
