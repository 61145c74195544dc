/*
 * Shapes the response body for one grouping of article filters and builds it from the use-case
 * model IFiltrosArticuloDameLista.AgrupacionFiltro. Each level (grouping, Filtro,
 * OtrosCamposLista, Valor) has a static AModeloDeRespuesta. It copies scalar fields, hands each
 * nested array to the next level's converter one element at a time, and maps enums through the
 * matching extension class. DeModeloDeCasoDeUso at every level forwards to AModeloDeRespuesta, so
 * both names give the same result. No state is shared: each conversion builds new objects from its
 * argument alone, so calls can happen in any order.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
using Dalrazo.CasosDeUso.Excepciones;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosArticuloDameLista.AgrupacionFiltro;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros;

/// <summary>
/// The contract name is the class name itself. The nested types below append their own names to it,
/// so each gets a distinct contract name.
/// </summary>
[DataContract(Name = nameof(FiltrosArticuloDameListaOkAgrupacionFiltro))]
public class FiltrosArticuloDameListaOkAgrupacionFiltro
{

  public string Agrupacion { get; init; }

  /// <summary>
  /// Null when the source grouping has no Filtros array, even though the type is declared
  /// non-nullable.
  /// </summary>
  public Filtro[] Filtros { get; init; }

  /// <summary>
  /// Stores the array reference as given, without copying or validation.
  /// </summary>
  public FiltrosArticuloDameListaOkAgrupacionFiltro(string p_agrupacion, Filtro[] p_filtros)
  {
    Agrupacion = p_agrupacion;
    Filtros = p_filtros;
  }

  #region Conversiones del modelo de respuesta
  /// <summary>
  /// Returns null for a null grouping. Otherwise each source filter goes through
  /// Filtro.AModeloDeRespuesta. A null source array yields null rather than an empty array; the
  /// null-forgiving operator only silences the compiler warning. A null element inside the array
  /// becomes a null entry in the result, because the element converter returns null for it. An
  /// unmapped enum value in any filter throws ParametrosIncorrectosException, so no grouping is
  /// returned at all.
  /// </summary>
  public static FiltrosArticuloDameListaOkAgrupacionFiltro? AModeloDeRespuesta(IFiltrosArticuloDameLista.AgrupacionFiltro p_valor) => 
    p_valor == null ? null : 
      new FiltrosArticuloDameListaOkAgrupacionFiltro(p_valor.Agrupacion, p_valor.Filtros?.Select(p_valor_Filtros_sub => Filtro.AModeloDeRespuesta(p_valor_Filtros_sub)).ToArray()!);

  /// <summary>
  /// Gives exactly the same result as AModeloDeRespuesta; callers may use either name.
  /// </summary>
  public static FiltrosArticuloDameListaOkAgrupacionFiltro? DeModeloDeCasoDeUso(IFiltrosArticuloDameLista.AgrupacionFiltro p_valor) => 
    AModeloDeRespuesta(p_valor);
  #endregion


  /// <summary>
  /// The concatenation yields the contract name "FiltrosArticuloDameListaOkAgrupacionFiltroFiltro",
  /// with no separator between the two parts.
  /// </summary>
  [DataContract(Name = nameof(FiltrosArticuloDameListaOkAgrupacionFiltro) + nameof(Filtro))]
  public class Filtro
  {

    public string Campo { get; init; }

    public OtrosCamposLista[] OtrosCampos { get; init; }

    public string Descripcion { get; init; }

    /// <summary>
    /// Filtro.FiltrosArticuloTipo is this class's own enum, not the use-case one.
    /// FiltrosArticuloTipoExtensions maps between the two member by member.
    /// </summary>
    public Filtro.FiltrosArticuloTipo Tipo { get; init; }

    /// <summary>
    /// N_digitos, N_decim, Campo_pad and ValorMaximo are copied unchanged from the source, so a
    /// null there stays null in the response.
    /// </summary>
    public int? N_digitos { get; init; }

    public int? N_decim { get; init; }

    public string? Campo_pad { get; init; }

    public Filtro.FiltrosArticuloFormato Formato { get; init; }

    public float? ValorMaximo { get; init; }

    /// <summary>
    /// Like OtrosCampos, this is null when the source array is null.
    /// </summary>
    public Valor[] Valores { get; init; }

    /// <summary>
    /// Assigns every argument directly with no checks; arrays are stored by reference.
    /// </summary>
    public Filtro(string p_campo, OtrosCamposLista[] p_otrosCampos, string p_descripcion, Filtro.FiltrosArticuloTipo p_tipo, int? p_n_digitos, int? p_n_decim, string? p_campo_pad, Filtro.FiltrosArticuloFormato p_formato, float? p_valorMaximo, Valor[] p_valores)
    {
      Campo = p_campo;
      OtrosCampos = p_otrosCampos;
      Descripcion = p_descripcion;
      Tipo = p_tipo;
      N_digitos = p_n_digitos;
      N_decim = p_n_decim;
      Campo_pad = p_campo_pad;
      Formato = p_formato;
      ValorMaximo = p_valorMaximo;
      Valores = p_valores;
    }

    /// <summary>
    /// The concatenation yields the contract name
    /// "FiltrosArticuloDameListaOkAgrupacionFiltroFiltroOtrosCamposLista".
    /// </summary>
    [DataContract(Name = nameof(FiltrosArticuloDameListaOkAgrupacionFiltro) + nameof(Filtro) + nameof(OtrosCamposLista))]
    public class OtrosCamposLista
    {

      public string Campo { get; init; }

      public string Descripcion { get; init; }

      public OtrosCamposLista.FiltrosAlbaranTipoOtros Tipo { get; init; }

      /// <summary>
      /// N_digitos and N_decimales are non-nullable int here, unlike the nullable N_digitos and
      /// N_decim on Filtro.
      /// </summary>
      public int N_digitos { get; init; }

      public int N_decimales { get; init; }

      public OtrosCamposLista(string p_campo, string p_descripcion, OtrosCamposLista.FiltrosAlbaranTipoOtros p_tipo, int p_n_digitos, int p_n_decimales)
      {
        Campo = p_campo;
        Descripcion = p_descripcion;
        Tipo = p_tipo;
        N_digitos = p_n_digitos;
        N_decimales = p_n_decimales;
      }

      /// <summary>
      /// Values are written as their EnumMember strings, so Porcentaje appears as "PORCENTAJE".
      /// This enum has a Fecha member that FiltrosArticuloTipo lacks. The contract name here
      /// contains dots:
      /// "FiltrosArticuloDameListaOkAgrupacionFiltro.Filtro.OtrosCamposListaFiltrosAlbaranTipoOtros".
      /// </summary>
      [JsonConverter(typeof(JsonStringEnumMemberConverter))]
      [DataContract(Name = nameof(FiltrosArticuloDameListaOkAgrupacionFiltro) + "." + nameof(Filtro) + "." + nameof(OtrosCamposLista) + nameof(FiltrosAlbaranTipoOtros))]
      public enum FiltrosAlbaranTipoOtros
      {
        [EnumMember(Value = "TEXTO")]
        Texto,
        [EnumMember(Value = "NUMERO")]
        Numero,
        [EnumMember(Value = "IMPORTE")]
        Importe,
        [EnumMember(Value = "PORCENTAJE")]
        Porcentaje,
        [EnumMember(Value = "FECHA")]
        Fecha
      }
      /// <summary>
      /// Maps the use-case enum of the same name onto this one by member name, not by numeric
      /// value. Reordering either enum therefore leaves results unchanged, as long as the switch
      /// arms still cover every member.
      /// </summary>
      public static class FiltrosAlbaranTipoOtrosExtensiones
      {

        /// <summary>
        /// Any value without an arm, such as an integer cast to the enum outside its declared
        /// members, throws ParametrosIncorrectosException instead of passing through.
        /// </summary>
        public static FiltrosAlbaranTipoOtros AModeloDeRespuesta(IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros p_valor) =>
          p_valor switch
          {
            IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Texto => FiltrosAlbaranTipoOtros.Texto,
            IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Numero => FiltrosAlbaranTipoOtros.Numero,
            IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Importe => FiltrosAlbaranTipoOtros.Importe,
            IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Porcentaje => FiltrosAlbaranTipoOtros.Porcentaje,
            IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Fecha => FiltrosAlbaranTipoOtros.Fecha,
            _ => throw new ParametrosIncorrectosException(),
          };

        /// <summary>
        /// Nullable overload: null maps to null, and every other value follows the same arms as the
        /// overload above. Overload resolution picks this version only for a nullable enum
        /// argument.
        /// </summary>
        public static FiltrosAlbaranTipoOtros? AModeloDeRespuesta(IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros? p_valor) =>
          p_valor switch
          {
            null => null,
            IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Texto => FiltrosAlbaranTipoOtros.Texto,
            IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Numero => FiltrosAlbaranTipoOtros.Numero,
            IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Importe => FiltrosAlbaranTipoOtros.Importe,
            IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Porcentaje => FiltrosAlbaranTipoOtros.Porcentaje,
            IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Fecha => FiltrosAlbaranTipoOtros.Fecha,
            _ => throw new ParametrosIncorrectosException(),
          };
      }


      #region Conversiones del modelo de respuesta
      /// <summary>
      /// A null source gives null. Tipo is converted through FiltrosAlbaranTipoOtrosExtensiones, so
      /// an unmapped value throws there; Campo, Descripcion, N_digitos and N_decimales are copied
      /// as they are.
      /// </summary>
      public static OtrosCamposLista? AModeloDeRespuesta(IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista p_valor) =>
        p_valor == null ? null :
          new OtrosCamposLista(p_valor.Campo, p_valor.Descripcion, OtrosCamposLista.FiltrosAlbaranTipoOtrosExtensiones.AModeloDeRespuesta(p_valor.Tipo), p_valor.N_digitos, p_valor.N_decimales);

      /// <summary>
      /// Gives exactly the same result as AModeloDeRespuesta.
      /// </summary>
      public static OtrosCamposLista? DeModeloDeCasoDeUso(IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista p_valor) =>
        AModeloDeRespuesta(p_valor); 
      #endregion
    }

    /// <summary>
    /// The wire strings are TEXTO, NUMERO, IMPORTE and PORCENTAJE; this enum has no FECHA value.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [DataContract(Name = nameof(FiltrosArticuloDameListaOkAgrupacionFiltro) + "." + nameof(Filtro) + nameof(FiltrosArticuloTipo))]
    public enum FiltrosArticuloTipo
    {
      [EnumMember(Value = "TEXTO")]
      Texto,
      [EnumMember(Value = "NUMERO")]
      Numero,
      [EnumMember(Value = "IMPORTE")]
      Importe,
      [EnumMember(Value = "PORCENTAJE")]
      Porcentaje
    }
    public static class FiltrosArticuloTipoExtensiones
    {

      /// <summary>
      /// One arm per member of the four-member enum; any other value throws
      /// ParametrosIncorrectosException.
      /// </summary>
      public static FiltrosArticuloTipo AModeloDeRespuesta(IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.FiltrosArticuloTipo p_valor) =>
        p_valor switch
        {
          IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.FiltrosArticuloTipo.Texto => FiltrosArticuloTipo.Texto,
          IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.FiltrosArticuloTipo.Numero => FiltrosArticuloTipo.Numero,
          IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.FiltrosArticuloTipo.Importe => FiltrosArticuloTipo.Importe,
          IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.FiltrosArticuloTipo.Porcentaje => FiltrosArticuloTipo.Porcentaje,
          _ => throw new ParametrosIncorrectosException(),
        };

      /// <summary>
      /// Null maps to null; every other value follows the same four arms as the non-nullable
      /// overload.
      /// </summary>
      public static FiltrosArticuloTipo? AModeloDeRespuesta(IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.FiltrosArticuloTipo? p_valor) =>
        p_valor switch
        {
          null => null,
          IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.FiltrosArticuloTipo.Texto => FiltrosArticuloTipo.Texto,
          IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.FiltrosArticuloTipo.Numero => FiltrosArticuloTipo.Numero,
          IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.FiltrosArticuloTipo.Importe => FiltrosArticuloTipo.Importe,
          IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.FiltrosArticuloTipo.Porcentaje => FiltrosArticuloTipo.Porcentaje,
          _ => throw new ParametrosIncorrectosException(),
        };
    }


    /// <summary>
    /// The wire strings use hyphens where the member names use underscores. For example,
    /// Lista_compacta_seleccion_unica is written as "LISTA-COMPACTA-SELECCION-UNICA" and read back
    /// from it.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [DataContract(Name = nameof(FiltrosArticuloDameListaOkAgrupacionFiltro) + "." + nameof(Filtro) + nameof(FiltrosArticuloFormato))]
    public enum FiltrosArticuloFormato
    {
      [EnumMember(Value = "DESDE-HASTA")]
      Desde_hasta,
      [EnumMember(Value = "LISTA")]
      Lista,
      [EnumMember(Value = "LISTA-PAGINADA")]
      Lista_paginada,
      [EnumMember(Value = "LISTA-SELECCION-UNICA")]
      Lista_seleccion_unica,
      [EnumMember(Value = "LISTA-SELECCION-UNICA-PAGINADA")]
      Lista_seleccion_unica_paginada,
      [EnumMember(Value = "LISTA-COMPACTA")]
      Lista_compacta,
      [EnumMember(Value = "LISTA-COMPACTA-PAGINADA")]
      Lista_compacta_paginada,
      [EnumMember(Value = "LISTA-COMPACTA-SELECCION-UNICA")]
      Lista_compacta_seleccion_unica,
      [EnumMember(Value = "LISTA-COMPACTA-SELECCION-UNICA-PAGINADA")]
      Lista_compacta_seleccion_unica_paginada,
      [EnumMember(Value = "LIBRE")]
      Libre
    }
    public static class FiltrosArticuloFormatoExtensiones
    {

      /// <summary>
      /// Ten arms, one for each member; an unmapped value throws ParametrosIncorrectosException.
      /// When adding a member to either enum, add the matching arm here and in the nullable
      /// overload.
      /// </summary>
      public static FiltrosArticuloFormato AModeloDeRespuesta(IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.FiltrosArticuloFormato p_valor) =>
        p_valor switch
        {
          IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.FiltrosArticuloFormato.Desde_hasta => FiltrosArticuloFormato.Desde_hasta,
          IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.FiltrosArticuloFormato.Lista => FiltrosArticuloFormato.Lista,
          IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.FiltrosArticuloFormato.Lista_paginada => FiltrosArticuloFormato.Lista_paginada,
          IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.FiltrosArticuloFormato.Lista_seleccion_unica => FiltrosArticuloFormato.Lista_seleccion_unica,
          IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.FiltrosArticuloFormato.Lista_seleccion_unica_paginada => FiltrosArticuloFormato.Lista_seleccion_unica_paginada,
          IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.FiltrosArticuloFormato.Lista_compacta => FiltrosArticuloFormato.Lista_compacta,
          IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.FiltrosArticuloFormato.Lista_compacta_paginada => FiltrosArticuloFormato.Lista_compacta_paginada,
          IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.FiltrosArticuloFormato.Lista_compacta_seleccion_unica => FiltrosArticuloFormato.Lista_compacta_seleccion_unica,
          IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.FiltrosArticuloFormato.Lista_compacta_seleccion_unica_paginada => FiltrosArticuloFormato.Lista_compacta_seleccion_unica_paginada,
          IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.FiltrosArticuloFormato.Libre => FiltrosArticuloFormato.Libre,
          _ => throw new ParametrosIncorrectosException()
        };

      /// <summary>
      /// Null maps to null; every other value follows the same ten arms as the overload above.
      /// </summary>
      public static FiltrosArticuloFormato? AModeloDeRespuesta(IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.FiltrosArticuloFormato? p_valor) =>
        p_valor switch
        {
          null => null,
          IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.FiltrosArticuloFormato.Desde_hasta => FiltrosArticuloFormato.Desde_hasta,
          IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.FiltrosArticuloFormato.Lista => FiltrosArticuloFormato.Lista,
          IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.FiltrosArticuloFormato.Lista_paginada => FiltrosArticuloFormato.Lista_paginada,
          IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.FiltrosArticuloFormato.Lista_seleccion_unica => FiltrosArticuloFormato.Lista_seleccion_unica,
          IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.FiltrosArticuloFormato.Lista_seleccion_unica_paginada => FiltrosArticuloFormato.Lista_seleccion_unica_paginada,
          IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.FiltrosArticuloFormato.Lista_compacta => FiltrosArticuloFormato.Lista_compacta,
          IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.FiltrosArticuloFormato.Lista_compacta_paginada => FiltrosArticuloFormato.Lista_compacta_paginada,
          IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.FiltrosArticuloFormato.Lista_compacta_seleccion_unica => FiltrosArticuloFormato.Lista_compacta_seleccion_unica,
          IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.FiltrosArticuloFormato.Lista_compacta_seleccion_unica_paginada => FiltrosArticuloFormato.Lista_compacta_seleccion_unica_paginada,
          IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.FiltrosArticuloFormato.Libre => FiltrosArticuloFormato.Libre,
          _ => throw new ParametrosIncorrectosException()
        };
    }


    /// <summary>
    /// The concatenation yields the contract name
    /// "FiltrosArticuloDameListaOkAgrupacionFiltroFiltroValor".
    /// </summary>
    [DataContract(Name = nameof(FiltrosArticuloDameListaOkAgrupacionFiltro) + nameof(Filtro) + nameof(Valor))]
    public class Valor
    {

      public string Cod { get; init; }

      public string Descrip { get; init; }

      public Valor(string p_cod, string p_descrip)
      {
        Cod = p_cod;
        Descrip = p_descrip;
      }

      #region Conversiones del modelo de respuesta
      /// <summary>
      /// A null source gives null; Cod and Descrip are copied unchanged.
      /// </summary>
      public static Valor? AModeloDeRespuesta(IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.Valor p_valor) =>
        p_valor == null ? null :
          new Valor(p_valor.Cod, p_valor.Descrip);

      /// <summary>
      /// Gives exactly the same result as AModeloDeRespuesta.
      /// </summary>
      public static Valor? DeModeloDeCasoDeUso(IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro.Valor p_valor) =>
        AModeloDeRespuesta(p_valor); 
      #endregion
    }


    #region Conversiones del modelo de respuesta
    /// <summary>
    /// Builds a Filtro by converting OtrosCampos and Valores element by element through their own
    /// converters, and Tipo and Formato through the enum extension classes. Null arrays stay null.
    /// C# evaluates the arguments left to right. So an unmappable Tipo throws after OtrosCampos has
    /// been converted but before Formato and Valores are touched.
    /// </summary>
    public static Filtro? AModeloDeRespuesta(IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro p_valor) =>
      p_valor == null ? null :
        new Filtro(p_valor.Campo, p_valor.OtrosCampos?.Select(p_valor_OtrosCampos_sub => OtrosCamposLista.AModeloDeRespuesta(p_valor_OtrosCampos_sub)).ToArray()!, p_valor.Descripcion, Filtro.FiltrosArticuloTipoExtensiones.AModeloDeRespuesta(p_valor.Tipo), p_valor.N_digitos, p_valor.N_decim, p_valor.Campo_pad, Filtro.FiltrosArticuloFormatoExtensiones.AModeloDeRespuesta(p_valor.Formato), p_valor.ValorMaximo, p_valor.Valores?.Select(p_valor_Valores_sub => Valor.AModeloDeRespuesta(p_valor_Valores_sub)).ToArray()!);

    /// <summary>
    /// Gives exactly the same result as AModeloDeRespuesta.
    /// </summary>
    public static Filtro? DeModeloDeCasoDeUso(IFiltrosArticuloDameLista.AgrupacionFiltro.Filtro p_valor) =>
      AModeloDeRespuesta(p_valor); 
    #endregion

  }

}
