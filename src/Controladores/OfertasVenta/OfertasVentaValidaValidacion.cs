using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using ValidacionOferta = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IOfertasVentaValida.ValidacionOferta;
using Dalrazo.Jsons.Conversores;
using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta;

/// <summary>
/// Validación de la oferta.
/// </summary>
[System.Runtime.Serialization.DataContract(Name = "OfertasVentaValidaValidacion")]
public class OfertasVentaValidaValidacion()
{
  #region Inicialización
  /// <summary>
  /// La oferta a modelar con sus capítulos y líneas.
  /// </summary>
  public OfertasVentaValidaValidacionOferta? Oferta { get; set; }

  /// <summary>
  /// Las operaciones del JSON-Patch que nos envían como modificaciones.
  /// </summary>
  public JsonPatchOperacion[]? Operaciones { get; set; }

  /// <summary>
  /// Modelo de la oferta.
  /// </summary>
  [System.Runtime.Serialization.DataContract(Name = "OfertasVentaValidaValidacionOfertasVentaValidaValidacionOferta")]
  public class OfertasVentaValidaValidacionOferta
  {
    /// <summary>
    /// Clave del tipo de entidad.
    /// </summary>
    public string? Ggofetip_cod { get; set; }

    /// <summary>
    /// Número de la oferta.
    /// </summary>
    public int? N_ofe { get; set; }

    /// <summary>
    /// Número de la revisión.
    /// </summary>
    public int? N_revision { get; set; }

    /// <summary>
    /// Clave del cliente.
    /// </summary>
    public int Ggclipr_cod { get; set; }

    /// <summary>
    /// Fecha de la oferta.
    /// </summary>
    [JsonConverter(typeof(ConversorDate))]
    public DateTime F_ofe { get; set; }

    /// <summary>
    /// Clave del estado de la oferta.
    /// </summary>
    public string? Ggestado_cod { get; set; }

    /// <summary>
    /// La referencia de la oferta por parte del cliente (su oferta).
    /// </summary>
    public string? Su_ref_ofe { get; set; }

    /// <summary>
    /// Comentarios que el usuario quiera poner a la oferta.
    /// </summary>
    public string? Comentario { get; set; }

    /// <summary>
    /// Capítulos de la oferta.
    /// </summary>
    public OfertasVentaValidaValidacionOfertaCapitulo[]? Capitulos { get; set; }

    /// <summary>
    /// Convierte un modelo de respuesta en un modelo de casos de uso.
    /// </summary>
    /// <param name="p_valor">Valor a convertir.</param>
    /// <returns>Valor convertido de nuevo.</returns>
    public static ValidacionOferta? AModeloDeCasoDeUso(OfertasVentaValidaValidacionOferta? p_valor)
      => p_valor == null
          ? null
          : new (
              p_valor.Ggofetip_cod,
              p_valor.N_ofe,
              p_valor.N_revision,
              p_valor.Ggclipr_cod,
              p_valor.F_ofe,
              p_valor.Ggestado_cod,
              p_valor.Su_ref_ofe,
              p_valor.Comentario,
              p_valor.Capitulos?.Select(p_valor_Capitulos_sub => OfertasVentaValidaValidacionOfertaCapitulo.AModeloDeCasoDeUso(p_valor_Capitulos_sub)).ToArray());

    /// <summary>
    /// Modelo de los capítulos de la oferta.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Name = "OfertasVentaValidaValidacionOfertasVentaValidaValidacionOfertaOfertasVentaValidaValidacionOfertaCapitulo")]
    public class OfertasVentaValidaValidacionOfertaCapitulo
    {
      /// <summary>
      /// Número de capítulo.
      /// </summary>
      public int? Capitulo { get; set; }

      /// <summary>
      /// Descripción del capítulo.
      /// </summary>
      public string? Descrip { get; set; }

      /// <summary>
      /// Líneas del capítulo.
      /// </summary>
      public OfertasVentaValidaValidacionOfertaCapituloLinea[]? Lineas { get; set; }

      /// <summary>
      /// Convierte un modelo de respuesta en un modelo de casos de uso.
      /// </summary>
      /// <param name="p_valor">Valor a convertir.</param>
      /// <returns>Valor convertido de nuevo.</returns>
      public static ValidacionOferta.ValidacionOfertaCapitulo? AModeloDeCasoDeUso(OfertasVentaValidaValidacionOfertaCapitulo? p_valor)
        => p_valor == null
            ? null
            : new(
                p_valor.Capitulo,
                p_valor.Descrip,
                p_valor.Lineas?.Select(p_valor_Lineas_sub => OfertasVentaValidaValidacionOfertaCapituloLinea.AModeloDeCasoDeUso(p_valor_Lineas_sub)).ToArray());

      /// <summary>
      /// Modelo de las líneas del capítulo.
      /// </summary>
      [System.Runtime.Serialization.DataContract(Name = "OfertasVentaValidaValidacionOfertasVentaValidaValidacionOfertaOfertasVentaValidaValidacionOfertaCapituloOfertasVentaValidaValidacionOfertaCapituloLinea")]
      public class OfertasVentaValidaValidacionOfertaCapituloLinea
      {
        /// <summary>
        /// Número de línea.
        /// </summary>
        public int? N_lin { get; set; }

        /// <summary>
        /// Clave del artículo.
        /// </summary>
        public string? Gaart_cod { get; set; }

        /// <summary>
        /// Descripción de la línea.
        /// </summary>
        public string? Descrip { get; set; }

        /// <summary>
        /// Clave del almacén.
        /// </summary>
        public string? Gaalmnom_cod { get; set; }

        /// <summary>
        /// Unidades del artículo.
        /// </summary>
        public decimal C_uni1 { get; set; }

        /// <summary>
        /// Precio del artículo.
        /// </summary>
        public decimal? Pr_precio { get; set; }

        /// <summary>
        /// Porcentaje de descuento.
        /// </summary>
        public decimal? Pj_dtomed { get; set; }

        /// <summary>
        /// Fecha de entrega prevista.
        /// </summary>
        [JsonConverter(typeof(ConversorDate))]
        public DateTime? F_entrprev { get; set; }

        /// <summary>
        /// Convierte un modelo de respuesta en un modelo de casos de uso.
        /// </summary>
        /// <param name="p_valor">Valor a convertir.</param>
        /// <returns>Valor convertido de nuevo.</returns>
        public static ValidacionOferta.ValidacionOfertaCapitulo.ValidacionOfertaCapituloLinea? AModeloDeCasoDeUso(OfertasVentaValidaValidacionOfertaCapituloLinea? p_valor)
          => p_valor == null
              ? null
              : new(
                  p_valor.N_lin,
                  p_valor.Gaart_cod,
                  p_valor.Descrip,
                  p_valor.Gaalmnom_cod,
                  p_valor.C_uni1,
                  p_valor.Pr_precio,
                  p_valor.Pj_dtomed,
                  p_valor.F_entrprev);
      }
    }
  }
  #endregion Inicialización
}
