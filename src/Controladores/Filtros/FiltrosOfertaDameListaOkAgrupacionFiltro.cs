/*
 * Builds the API response shape for one filter grouping out of the use-case model, a group name
 * holding an array of filters, each with optional extra field descriptions and optional selectable
 * values. Every type has a static AModeloDeRespuesta factory that returns null for null input and
 * otherwise copies scalar members and converts nested members by calling the nested types'
 * factories. Arrays are mapped one element at a time with Select and ToArray, and enums are
 * translated by member name through the Extensiones switch helpers. DeModeloDeCasoDeUso is an
 * alias for AModeloDeRespuesta at each level, so callers can use either name.
 */
using System.Linq;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Dalrazo.CasosDeUso.Excepciones;
using ModeloDeCasoDeUso = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosOfertaDameLista.AgrupacionFiltro;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros
{
  /// <summary>
  /// Root of the response tree. Instances come only from the constructor or from the static factory
  /// at the bottom of the class, and all properties are init-only.
  /// </summary>
  [DataContract(Name = "FiltrosOfertaDameListaOkAgrupacionFiltro")]
  public class FiltrosOfertaDameListaOkAgrupacionFiltro
  {
    /// <summary>
    /// One filter in the grouping. Its contract name carries the enclosing path, which keeps it
    /// distinct from the outer class's contract name.
    /// </summary>
    [DataContract(Name = "FiltrosOfertaDameListaOkAgrupacionFiltroFiltro")]
    public class Filtro
    {
      /// <summary>
      /// Describes one extra field attached to a filter. Unlike Filtro, its digit and decimal
      /// counts are non-nullable ints.
      /// </summary>
      [DataContract(Name = "FiltrosOfertaDameListaOkAgrupacionFiltroFiltroOtrosCamposLista")]
      public class OtrosCamposLista
      {
        /// <summary>
        /// The converter attribute makes JSON use the EnumMember strings, so Fecha is written as
        /// "FECHA" rather than as its number 4.
        /// </summary>
        [JsonConverter(typeof(JsonStringEnumMemberConverter))]
        [DataContract(Name = "FiltrosOfertaDameListaOkAgrupacionFiltro.Filtro.OtrosCamposListaFiltrosOfertaTipoOtros")]
        public enum FiltrosOfertaTipoOtros
        {
          [EnumMember(Value = "TEXTO")]
          Texto = 0,
          [EnumMember(Value = "NUMERO")]
          Numero = 1,
          [EnumMember(Value = "IMPORTE")]
          Importe = 2,
          [EnumMember(Value = "PORCENTAJE")]
          Porcentaje = 3,
          [EnumMember(Value = "FECHA")]
          Fecha = 4
        }

        /// <summary>
        /// Translates the use-case enum into the response enum by member name rather than by
        /// numeric value, so the two enums can differ in numbering without breaking the mapping.
        /// </summary>
        public static class FiltrosOfertaTipoOtrosExtensiones
        {
          /// <summary>
          /// Any value outside the five named members, such as an integer 7 cast to the use-case
          /// enum, falls to the default arm and throws ParametrosIncorrectosException. That aborts
          /// the whole response conversion.
          /// </summary>
          public static FiltrosOfertaTipoOtros AModeloDeRespuesta(ModeloDeCasoDeUso.Filtro.OtrosCamposLista.FiltrosOfertaTipoOtros p_valor)
          {
            return p_valor switch
            {
              ModeloDeCasoDeUso.Filtro.OtrosCamposLista.FiltrosOfertaTipoOtros.Texto => FiltrosOfertaTipoOtros.Texto,
              ModeloDeCasoDeUso.Filtro.OtrosCamposLista.FiltrosOfertaTipoOtros.Numero => FiltrosOfertaTipoOtros.Numero,
              ModeloDeCasoDeUso.Filtro.OtrosCamposLista.FiltrosOfertaTipoOtros.Importe => FiltrosOfertaTipoOtros.Importe,
              ModeloDeCasoDeUso.Filtro.OtrosCamposLista.FiltrosOfertaTipoOtros.Porcentaje => FiltrosOfertaTipoOtros.Porcentaje,
              ModeloDeCasoDeUso.Filtro.OtrosCamposLista.FiltrosOfertaTipoOtros.Fecha => FiltrosOfertaTipoOtros.Fecha,
              _ => throw new ParametrosIncorrectosException(),
            };
          }

          /// <summary>
          /// Nullable overload. Null returns null, and any other value goes through the same
          /// name-based mapping and the same exception for unknown members.
          /// </summary>
          public static FiltrosOfertaTipoOtros? AModeloDeRespuesta(ModeloDeCasoDeUso.Filtro.OtrosCamposLista.FiltrosOfertaTipoOtros? p_valor)
          {
            if (p_valor is null) return null;
            return p_valor.Value switch
            {
              ModeloDeCasoDeUso.Filtro.OtrosCamposLista.FiltrosOfertaTipoOtros.Texto => FiltrosOfertaTipoOtros.Texto,
              ModeloDeCasoDeUso.Filtro.OtrosCamposLista.FiltrosOfertaTipoOtros.Numero => FiltrosOfertaTipoOtros.Numero,
              ModeloDeCasoDeUso.Filtro.OtrosCamposLista.FiltrosOfertaTipoOtros.Importe => FiltrosOfertaTipoOtros.Importe,
              ModeloDeCasoDeUso.Filtro.OtrosCamposLista.FiltrosOfertaTipoOtros.Porcentaje => FiltrosOfertaTipoOtros.Porcentaje,
              ModeloDeCasoDeUso.Filtro.OtrosCamposLista.FiltrosOfertaTipoOtros.Fecha => FiltrosOfertaTipoOtros.Fecha,
              _ => throw new ParametrosIncorrectosException(),
            };
          }
        }

        /// <summary>
        /// Stores the arguments unchanged. It does not check for null strings or for the ranges of
        /// the digit counts.
        /// </summary>
        public OtrosCamposLista(
        string p_campo,
        string p_descripcion,
        FiltrosOfertaTipoOtros p_tipo,
        int p_n_digitos,
        int p_n_decimales
        )
        {
          Campo = p_campo;
          Descripcion = p_descripcion;
          Tipo = p_tipo;
          N_digitos = p_n_digitos;
          N_decimales = p_n_decimales;
        }

        public string Campo { get; init; }
        public string Descripcion { get; init; }
        public FiltrosOfertaTipoOtros Tipo { get; init; }
        public int N_digitos { get; init; }
        public int N_decimales { get; init; }

        /// <summary>
        /// Returns null for a null source. Otherwise it copies the strings and counts and maps
        /// Tipo, which throws if the source holds an unnamed enum value.
        /// </summary>
        public static OtrosCamposLista? AModeloDeRespuesta(ModeloDeCasoDeUso.Filtro.OtrosCamposLista? p_valor)
        {
          if (p_valor is null) return null;
          return new OtrosCamposLista(
            p_valor.Campo,
            p_valor.Descripcion,
            FiltrosOfertaTipoOtrosExtensiones.AModeloDeRespuesta(p_valor.Tipo),
            p_valor.N_digitos,
            p_valor.N_decimales);
        }

        /// <summary>
        /// Same result as AModeloDeRespuesta, offered under the name used by the other response
        /// types.
        /// </summary>
        public static OtrosCamposLista? DeModeloDeCasoDeUso(ModeloDeCasoDeUso.Filtro.OtrosCamposLista? p_valor) => AModeloDeRespuesta(p_valor);
      }

      /// <summary>
      /// Same five members and wire strings as FiltrosOfertaTipoOtros, but a separate type with its
      /// own contract name, mapped by its own extension class.
      /// </summary>
      [JsonConverter(typeof(JsonStringEnumMemberConverter))]
      [DataContract(Name = "FiltrosOfertaDameListaOkAgrupacionFiltro.FiltroFiltrosOfertaTipo")]
      public enum FiltrosOfertaTipo
      {
        [EnumMember(Value = "TEXTO")]
        Texto = 0,
        [EnumMember(Value = "NUMERO")]
        Numero = 1,
        [EnumMember(Value = "IMPORTE")]
        Importe = 2,
        [EnumMember(Value = "PORCENTAJE")]
        Porcentaje = 3,
        [EnumMember(Value = "FECHA")]
        Fecha = 4
      }

      /// <summary>
      /// Describes how a filter is presented. The wire strings use hyphens, so
      /// Lista_compacta_paginada is written as "LISTA-COMPACTA-PAGINADA".
      /// </summary>
      [JsonConverter(typeof(JsonStringEnumMemberConverter))]
      [DataContract(Name = "FiltrosOfertaDameListaOkAgrupacionFiltro.FiltroFiltrosOfertaFormato")]
      public enum FiltrosOfertaFormato
      {
        [EnumMember(Value = "DESDE-HASTA")]
        Desde_hasta = 0,
        [EnumMember(Value = "LISTA")]
        Lista = 1,
        [EnumMember(Value = "LISTA-PAGINADA")]
        Lista_paginada = 2,
        [EnumMember(Value = "LISTA-SELECCION-UNICA")]
        Lista_seleccion_unica = 3,
        [EnumMember(Value = "LISTA-SELECCION-UNICA-PAGINADA")]
        Lista_seleccion_unica_paginada = 4,
        [EnumMember(Value = "LISTA-COMPACTA")]
        Lista_compacta = 5,
        [EnumMember(Value = "LISTA-COMPACTA-PAGINADA")]
        Lista_compacta_paginada = 6,
        [EnumMember(Value = "LISTA-COMPACTA-SELECCION-UNICA")]
        Lista_compacta_seleccion_unica = 7,
        [EnumMember(Value = "LISTA-COMPACTA-SELECCION-UNICA-PAGINADA")]
        Lista_compacta_seleccion_unica_paginada = 8,
        [EnumMember(Value = "LIBRE")]
        Libre = 9
      }

      /// <summary>
      /// A code and description pair, one entry of a filter's selectable values.
      /// </summary>
      [DataContract(Name = "FiltrosOfertaDameListaOkAgrupacionFiltroFiltroValor")]
      public class Valor
      {
        public string Cod { get; init; }
        public string Descrip { get; init; }

        public Valor(string p_cod, string p_descrip)
        {
          Cod = p_cod;
          Descrip = p_descrip;
        }

        /// <summary>
        /// The parameter is not declared nullable, yet a null argument still yields null instead of
        /// throwing.
        /// </summary>
        public static Valor? AModeloDeRespuesta(ModeloDeCasoDeUso.Filtro.Valor p_valor)
        {
          if (p_valor is null) return null;
          return new Valor(p_valor.Cod, p_valor.Descrip);
        }

        /// <summary>
        /// Alias for AModeloDeRespuesta.
        /// </summary>
        public static Valor? DeModeloDeCasoDeUso(ModeloDeCasoDeUso.Filtro.Valor p_valor) => AModeloDeRespuesta(p_valor);
      }


      public string Campo { get; init; }
      /// <summary>
      /// Null when the source has no extra fields. An empty source array gives an empty array, and
      /// a null element in the source stays a null element here.
      /// </summary>
      public OtrosCamposLista[]? OtrosCampos { get; init; }
      public string Descripcion { get; init; }
      public FiltrosOfertaTipo Tipo { get; init; }
      /// <summary>
      /// Nullable here, while the matching counts in OtrosCamposLista are not, so a null passes
      /// straight through from the source model.
      /// </summary>
      public int? N_digitos { get; init; }
      public int? N_decim { get; init; }
      public string? Campo_pad { get; init; }
      public FiltrosOfertaFormato Formato { get; init; }
      /// <summary>
      /// Copied as is from the source model. This class does not compare it with anything.
      /// </summary>
      public float? ValorMaximo { get; init; }
      /// <summary>
      /// Follows the same null and empty rules as OtrosCampos.
      /// </summary>
      public Valor[]? Valores { get; init; }

      /// <summary>
      /// Plain assignment of every argument. The static factory below is the path that converts
      /// from the use-case model.
      /// </summary>
      public Filtro(
        string p_campo,
        OtrosCamposLista[]? p_otrosCampos,
        string p_descripcion,
        FiltrosOfertaTipo p_tipo,
        int? p_n_digitos,
        int? p_n_decim,
        string? p_campo_pad,
        FiltrosOfertaFormato p_formato,
        float? p_valorMaximo,
        Valor[]? p_valores
        )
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
      /// Name-based translation for the ten presentation formats. For example, the source
      /// Lista_seleccion_unica maps to the response Lista_seleccion_unica, both numbered 3.
      /// </summary>
      public static class FiltrosOfertaFormatoExtensiones
      {
        /// <summary>
        /// A source value outside the ten named members throws ParametrosIncorrectosException
        /// instead of passing a raw number through.
        /// </summary>
        public static FiltrosOfertaFormato AModeloDeRespuesta(ModeloDeCasoDeUso.Filtro.FiltrosOfertaFormato p_valor)
        {
          return p_valor switch
          {
            ModeloDeCasoDeUso.Filtro.FiltrosOfertaFormato.Desde_hasta => FiltrosOfertaFormato.Desde_hasta,
            ModeloDeCasoDeUso.Filtro.FiltrosOfertaFormato.Lista => FiltrosOfertaFormato.Lista,
            ModeloDeCasoDeUso.Filtro.FiltrosOfertaFormato.Lista_paginada => FiltrosOfertaFormato.Lista_paginada,
            ModeloDeCasoDeUso.Filtro.FiltrosOfertaFormato.Lista_seleccion_unica => FiltrosOfertaFormato.Lista_seleccion_unica,
            ModeloDeCasoDeUso.Filtro.FiltrosOfertaFormato.Lista_seleccion_unica_paginada => FiltrosOfertaFormato.Lista_seleccion_unica_paginada,
            ModeloDeCasoDeUso.Filtro.FiltrosOfertaFormato.Lista_compacta => FiltrosOfertaFormato.Lista_compacta,
            ModeloDeCasoDeUso.Filtro.FiltrosOfertaFormato.Lista_compacta_paginada => FiltrosOfertaFormato.Lista_compacta_paginada,
            ModeloDeCasoDeUso.Filtro.FiltrosOfertaFormato.Lista_compacta_seleccion_unica => FiltrosOfertaFormato.Lista_compacta_seleccion_unica,
            ModeloDeCasoDeUso.Filtro.FiltrosOfertaFormato.Lista_compacta_seleccion_unica_paginada => FiltrosOfertaFormato.Lista_compacta_seleccion_unica_paginada,
            ModeloDeCasoDeUso.Filtro.FiltrosOfertaFormato.Libre => FiltrosOfertaFormato.Libre,
            _ => throw new ParametrosIncorrectosException(),
          };
        }
        /// <summary>
        /// Nullable variant. Null maps to null, and every other value behaves exactly as in the
        /// overload above.
        /// </summary>
        public static FiltrosOfertaFormato? AModeloDeRespuesta(ModeloDeCasoDeUso.Filtro.FiltrosOfertaFormato? p_valor)
        {
          if (p_valor is null) return null;
          return p_valor.Value switch
          {
            ModeloDeCasoDeUso.Filtro.FiltrosOfertaFormato.Desde_hasta => FiltrosOfertaFormato.Desde_hasta,
            ModeloDeCasoDeUso.Filtro.FiltrosOfertaFormato.Lista => FiltrosOfertaFormato.Lista,
            ModeloDeCasoDeUso.Filtro.FiltrosOfertaFormato.Lista_paginada => FiltrosOfertaFormato.Lista_paginada,
            ModeloDeCasoDeUso.Filtro.FiltrosOfertaFormato.Lista_seleccion_unica => FiltrosOfertaFormato.Lista_seleccion_unica,
            ModeloDeCasoDeUso.Filtro.FiltrosOfertaFormato.Lista_seleccion_unica_paginada => FiltrosOfertaFormato.Lista_seleccion_unica_paginada,
            ModeloDeCasoDeUso.Filtro.FiltrosOfertaFormato.Lista_compacta => FiltrosOfertaFormato.Lista_compacta,
            ModeloDeCasoDeUso.Filtro.FiltrosOfertaFormato.Lista_compacta_paginada => FiltrosOfertaFormato.Lista_compacta_paginada,
            ModeloDeCasoDeUso.Filtro.FiltrosOfertaFormato.Lista_compacta_seleccion_unica => FiltrosOfertaFormato.Lista_compacta_seleccion_unica,
            ModeloDeCasoDeUso.Filtro.FiltrosOfertaFormato.Lista_compacta_seleccion_unica_paginada => FiltrosOfertaFormato.Lista_compacta_seleccion_unica_paginada,
            ModeloDeCasoDeUso.Filtro.FiltrosOfertaFormato.Libre => FiltrosOfertaFormato.Libre,
            _ => throw new ParametrosIncorrectosException(),
          };
        }
      }
      /// <summary>
      /// Same pattern as the format mapping, for the five data types of a filter.
      /// </summary>
      public static class FiltrosOfertaTipoExtensiones
      {
        public static FiltrosOfertaTipo AModeloDeRespuesta(ModeloDeCasoDeUso.Filtro.FiltrosOfertaTipo p_valor)
        {
          return p_valor switch
          {
            ModeloDeCasoDeUso.Filtro.FiltrosOfertaTipo.Texto => FiltrosOfertaTipo.Texto,
            ModeloDeCasoDeUso.Filtro.FiltrosOfertaTipo.Numero => FiltrosOfertaTipo.Numero,
            ModeloDeCasoDeUso.Filtro.FiltrosOfertaTipo.Importe => FiltrosOfertaTipo.Importe,
            ModeloDeCasoDeUso.Filtro.FiltrosOfertaTipo.Porcentaje => FiltrosOfertaTipo.Porcentaje,
            ModeloDeCasoDeUso.Filtro.FiltrosOfertaTipo.Fecha => FiltrosOfertaTipo.Fecha,
            _ => throw new ParametrosIncorrectosException(),
          };
        }

        /// <summary>
        /// Nullable variant with the same mapping. Null gives null.
        /// </summary>
        public static FiltrosOfertaTipo? AModeloDeRespuesta(ModeloDeCasoDeUso.Filtro.FiltrosOfertaTipo? p_valor)
        {
          if (p_valor is null) return null;
          return p_valor.Value switch
          {
            ModeloDeCasoDeUso.Filtro.FiltrosOfertaTipo.Texto => FiltrosOfertaTipo.Texto,
            ModeloDeCasoDeUso.Filtro.FiltrosOfertaTipo.Numero => FiltrosOfertaTipo.Numero,
            ModeloDeCasoDeUso.Filtro.FiltrosOfertaTipo.Importe => FiltrosOfertaTipo.Importe,
            ModeloDeCasoDeUso.Filtro.FiltrosOfertaTipo.Porcentaje => FiltrosOfertaTipo.Porcentaje,
            ModeloDeCasoDeUso.Filtro.FiltrosOfertaTipo.Fecha => FiltrosOfertaTipo.Fecha,
            _ => throw new ParametrosIncorrectosException(),
          };
        }
      }

      /// <summary>
      /// Converts one filter. The nested arrays are rebuilt with the ?. operator, so a missing
      /// array stays null instead of becoming empty. The enum conversions run in argument order and
      /// can throw partway, in which case nothing is returned.
      /// </summary>
      public static Filtro? AModeloDeRespuesta(ModeloDeCasoDeUso.Filtro? p_valor)
      {
        if (p_valor is null) return null;
        return new Filtro(
          p_valor.Campo,
          p_valor.OtrosCampos?.Select(p_valor_OtrosCampos_sub =>
          {
            // Each element goes through the nested factory, so a null element becomes a null entry
            // rather than being skipped. The output array therefore has the same length as the
            // source.
            return OtrosCamposLista.AModeloDeRespuesta(p_valor_OtrosCampos_sub);
          }).ToArray(),
          p_valor.Descripcion,
          FiltrosOfertaTipoExtensiones.AModeloDeRespuesta(p_valor.Tipo),
          p_valor.N_digitos,
          p_valor.N_decim,
          p_valor.Campo_pad,
          FiltrosOfertaFormatoExtensiones.AModeloDeRespuesta(p_valor.Formato),
          p_valor.ValorMaximo,
          p_valor.Valores?.Select(p_valor_Valores_sub =>
          {
            // As with OtrosCampos, nulls are kept in place and the element count is preserved.
            return Valor.AModeloDeRespuesta(p_valor_Valores_sub);
          }).ToArray());
      }


      /// <summary>
      /// Alias kept so all levels offer both method names.
      /// </summary>
      public static Filtro? DeModeloDeCasoDeUso(ModeloDeCasoDeUso.Filtro? p_valor) => AModeloDeRespuesta(p_valor);

    }


    /// <summary>
    /// Top-level entry point. A null source gives null. Otherwise the group name is copied and each
    /// filter is converted in order, so a source with 3 filters produces an array of 3, with null
    /// kept for any null entry.
    /// </summary>
    public static FiltrosOfertaDameListaOkAgrupacionFiltro? AModeloDeRespuesta(ModeloDeCasoDeUso? p_valor)
    {
      if (p_valor is null) return null;
      return new FiltrosOfertaDameListaOkAgrupacionFiltro(
        p_valor.Agrupacion,
        p_valor.Filtros?.Select(p_valor_Filtros_sub =>
        {
          // An exception from any filter's enum mapping propagates out of ToArray, so a single bad
          // filter fails the whole grouping.
          return Filtro.AModeloDeRespuesta(p_valor_Filtros_sub);
        }).ToArray());
    }

    /// <summary>
    /// Alias for AModeloDeRespuesta at the root level.
    /// </summary>
    public static FiltrosOfertaDameListaOkAgrupacionFiltro? DeModeloDeCasoDeUso(ModeloDeCasoDeUso? p_valor) => AModeloDeRespuesta(p_valor);

    /// <summary>
    /// Stores both arguments unchanged. Neither the group name nor the filter array is checked for
    /// null here.
    /// </summary>
    public FiltrosOfertaDameListaOkAgrupacionFiltro(
      string p_agrupacion,
      Filtro[]? p_filtros
     )
    {
      Agrupacion = p_agrupacion;
      Filtros = p_filtros;
    }

    /// <summary>
    /// Copied directly from the source grouping's name.
    /// </summary>
    public string Agrupacion { get; init; }
    /// <summary>
    /// Null when the source had no filter array, and otherwise the same length as the source array.
    /// </summary>
    public Filtro[]? Filtros { get; init; }

  }


}
