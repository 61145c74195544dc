/*
 * Turns the use-case result `IFiltrosConsumoClienteDameLista.AgrupacionFiltro` into a serializable
 * response model. The model is a grouping that holds filters, and each filter holds extra fields,
 * a type, a format and selectable values. Conversion runs top-down. The outer `AModeloDeRespuesta`
 * copies scalar members and hands each nested array element to the nested type's own
 * `AModeloDeRespuesta`. Enums go through the `Extensiones` switch methods, which match by member
 * name and throw `ParametrosIncorrectosException` on any value without a case. A null input gives
 * null at every level, and a null array stays null rather than becoming empty.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros;

/// <summary>
/// Response shape for one grouping of filters. Properties are init-only, so an instance does not
/// change after construction. The constructor stores the given array reference as it is.
/// </summary>
[DataContract(Name = "FiltrosConsumoClienteDameListaOkAgrupacionFiltro")]
public class FiltrosConsumoClienteDameListaOkAgrupacionFiltro
{
    public string? Agrupacion { get; init; }
    /// <summary>
    /// Null when the source `Filtros` is null. Elements can themselves be null, because
    /// `Filtro.AModeloDeRespuesta` returns null for a null source element.
    /// </summary>
    public Filtro[]? Filtros { get; init; }

    public FiltrosConsumoClienteDameListaOkAgrupacionFiltro(string? p_agrupacion, Filtro[]? p_filtros)
    {
        Agrupacion = p_agrupacion;
        Filtros = p_filtros;
    }

    /// <summary>
    /// Builds the response grouping from the use-case grouping, keeping array length and order.
    /// Example: a source with `Agrupacion` "A" and `Filtros` holding a filter and a null gives
    /// `Agrupacion` "A" and a two-element array whose second slot is null. A null `p_valor` returns
    /// null without touching anything else.
    /// </summary>
    public static FiltrosConsumoClienteDameListaOkAgrupacionFiltro? AModeloDeRespuesta(IFiltrosConsumoClienteDameLista.AgrupacionFiltro? p_valor)
    {
        // The explicit nullable casts give both branches of the conditional a common type; without
        // them the ternary would not compile against the constructor call.
        return p_valor == null ? 
            (FiltrosConsumoClienteDameListaOkAgrupacionFiltro?)null : 
            new FiltrosConsumoClienteDameListaOkAgrupacionFiltro(
                p_valor.Agrupacion,
                p_valor.Filtros == null ?
                    (Filtro[]?)null :
                    p_valor.Filtros.Select(p_valor_Filtros_sub => Filtro.AModeloDeRespuesta(p_valor_Filtros_sub)).ToArray()
            );
    }

    /// <summary>
    /// Gives exactly the same result as `AModeloDeRespuesta`, since it only delegates to it; a
    /// change to the mapping belongs there.
    /// </summary>
    public static FiltrosConsumoClienteDameListaOkAgrupacionFiltro? DeModeloDeCasoDeUso(IFiltrosConsumoClienteDameLista.AgrupacionFiltro? p_valor)
    {
        return AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// One filter definition in the response. Its scalar members are copied one-to-one from the
    /// use-case filter, and its enums and arrays are converted by the nested types below.
    /// </summary>
    [DataContract(Name = "FiltrosConsumoClienteDameListaOkAgrupacionFiltroFiltro")]
    public class Filtro
    {
        public string? Campo { get; init; }
        public OtrosCamposLista[]? OtrosCampos { get; init; }
        public string? Descripcion { get; init; }
        /// <summary>
        /// Not nullable, so every response filter carries a type. The mapping uses the non-nullable
        /// overload, which throws rather than yielding null.
        /// </summary>
        public FiltrosConsumosTipo Tipo { get; init; }
        /// <summary>
        /// Unlike the `int` counts on `OtrosCamposLista`, these two are nullable and pass null
        /// through unchanged.
        /// </summary>
        public int? N_digitos { get; init; }
        public int? N_decim { get; init; }
        public string? Campo_pad { get; init; }
        /// <summary>
        /// Not nullable, like `Tipo`; an unmatched source format aborts the whole conversion with
        /// `ParametrosIncorrectosException`.
        /// </summary>
        public FiltrosConsumosFormato Formato { get; init; }
        public float? ValorMaximo { get; init; }
        /// <summary>
        /// Null when the source `Valores` is null, otherwise one `Valor` per source entry in the
        /// same order.
        /// </summary>
        public Valor[]? Valores { get; init; }

        /// <summary>
        /// Stores each argument as given, with no validation or copying of the arrays.
        /// </summary>
        public Filtro(string? p_campo, OtrosCamposLista[]? p_otrosCampos, string? p_descripcion, FiltrosConsumosTipo p_tipo, int? p_n_digitos, int? p_n_decim, string? p_campo_pad, FiltrosConsumosFormato p_formato, float? p_valorMaximo, Valor[]? p_valores)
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
        /// Maps one use-case filter. Arrays are projected element by element, and `Tipo` and
        /// `Formato` are converted by name through the extension switches. Every other member is
        /// copied directly.
        /// </summary>
        public static Filtro? AModeloDeRespuesta(IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro? p_valor)
        {
            return p_valor == null ? 
                (Filtro?)null : 
                new Filtro(
                    p_valor.Campo,
                    p_valor.OtrosCampos == null ?
                        (OtrosCamposLista[]?)null :
                        p_valor.OtrosCampos.Select(p_valor_OtrosCampos_sub => OtrosCamposLista.AModeloDeRespuesta(p_valor_OtrosCampos_sub)).ToArray(),
                    p_valor.Descripcion,
                    FiltrosConsumosTipoExtensiones.AModeloDeRespuesta(p_valor.Tipo),
                    p_valor.N_digitos,
                    p_valor.N_decim,
                    p_valor.Campo_pad,
                    FiltrosConsumosFormatoExtensiones.AModeloDeRespuesta(p_valor.Formato),
                    p_valor.ValorMaximo,
                    p_valor.Valores == null ?
                        (Valor[]?)null :
                        p_valor.Valores.Select(p_valor_Valores_sub => Valor.AModeloDeRespuesta(p_valor_Valores_sub)).ToArray()
                );
        }

        /// <summary>
        /// Only delegates to `AModeloDeRespuesta`, so both names return identical results.
        /// </summary>
        public static Filtro? DeModeloDeCasoDeUso(IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro? p_valor)
        {
            return AModeloDeRespuesta(p_valor);
        }

        /// <summary>
        /// Extra field attached to a filter, with its own type and digit counts.
        /// </summary>
        [DataContract(Name = "FiltrosConsumoClienteDameListaOkAgrupacionFiltroFiltroOtrosCamposLista")]
        public class OtrosCamposLista
        {
            public string? Campo { get; init; }
            public string? Descripcion { get; init; }
            public FiltrosConsumoTipoOtros Tipo { get; init; }
            /// <summary>
            /// Plain `int`, so a value is always present; the source value is copied without range
            /// checks.
            /// </summary>
            public int N_digitos { get; init; }
            public int N_decimales { get; init; }

            public OtrosCamposLista(string? p_campo, string? p_descripcion, FiltrosConsumoTipoOtros p_tipo, int p_n_digitos, int p_n_decimales)
            {
                Campo = p_campo;
                Descripcion = p_descripcion;
                Tipo = p_tipo;
                N_digitos = p_n_digitos;
                N_decimales = p_n_decimales;
            }

            /// <summary>
            /// Maps one extra field; a null source gives null, and `Tipo` is converted by name with
            /// the same throwing rule as the other enums.
            /// </summary>
            public static OtrosCamposLista? AModeloDeRespuesta(IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista? p_valor)
            {
                return p_valor == null ? 
                    (OtrosCamposLista?)null : 
                    new OtrosCamposLista(
                        p_valor.Campo,
                        p_valor.Descripcion,
                        FiltrosConsumoTipoOtrosExtensiones.AModeloDeRespuesta(p_valor.Tipo),
                        p_valor.N_digitos,
                        p_valor.N_decimales
                    );
            }

            /// <summary>
            /// Delegates to `AModeloDeRespuesta` with no extra work.
            /// </summary>
            public static OtrosCamposLista? DeModeloDeCasoDeUso(IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista? p_valor)
            {
                return AModeloDeRespuesta(p_valor);
            }

            /// <summary>
            /// The `EnumMember` values give the wire text for each member, for example `Importe` as
            /// "IMPORTE". Renaming a C# member keeps the wire text as long as its attribute is
            /// unchanged.
            /// </summary>
            [JsonConverter(typeof(JsonStringEnumMemberConverter))]
            [DataContract(Name = "FiltrosConsumoClienteDameListaOkAgrupacionFiltro.Filtro.OtrosCamposListaFiltrosConsumoTipoOtros")]
            public enum FiltrosConsumoTipoOtros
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
            /// Converts the use-case enum to the response enum by matching member names, not
            /// numeric values. Reordering members in either enum therefore does not change the
            /// mapping, but a new source member needs a new case here.
            /// </summary>
            public static class FiltrosConsumoTipoOtrosExtensiones
            {
                /// <summary>
                /// The default branch is reached by any value that is not one of the five named
                /// members, such as an integer cast to the enum, and it throws
                /// `ParametrosIncorrectosException`.
                /// </summary>
                public static FiltrosConsumoTipoOtros AModeloDeRespuesta(IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosConsumoTipoOtros p_valor)
                {
                    switch (p_valor)
                    {
                        case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosConsumoTipoOtros.Texto:
                            return FiltrosConsumoTipoOtros.Texto;
                        case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosConsumoTipoOtros.Numero:
                            return FiltrosConsumoTipoOtros.Numero;
                        case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosConsumoTipoOtros.Importe:
                            return FiltrosConsumoTipoOtros.Importe;
                        case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosConsumoTipoOtros.Porcentaje:
                            return FiltrosConsumoTipoOtros.Porcentaje;
                        case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosConsumoTipoOtros.Fecha:
                            return FiltrosConsumoTipoOtros.Fecha;
                        default:
                            throw new ParametrosIncorrectosException();
                    }
                }
                /// <summary>
                /// Nullable overload: a null input returns null before the switch, and a non-null
                /// value follows the same name-for-name mapping and the same throwing default.
                /// </summary>
                public static FiltrosConsumoTipoOtros? AModeloDeRespuesta(IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosConsumoTipoOtros? p_valor)
                {
                    if (p_valor == null)
                        return null;

                    switch (p_valor)
                    {
                        case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosConsumoTipoOtros.Texto:
                            return FiltrosConsumoTipoOtros.Texto;
                        case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosConsumoTipoOtros.Numero:
                            return FiltrosConsumoTipoOtros.Numero;
                        case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosConsumoTipoOtros.Importe:
                            return FiltrosConsumoTipoOtros.Importe;
                        case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosConsumoTipoOtros.Porcentaje:
                            return FiltrosConsumoTipoOtros.Porcentaje;
                        case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosConsumoTipoOtros.Fecha:
                            return FiltrosConsumoTipoOtros.Fecha;
                        default:
                            throw new ParametrosIncorrectosException();
                    }
                }
            }
        }

        /// <summary>
        /// Presentation format of a filter. The wire text joins words with hyphens, for example
        /// `Lista_compacta_seleccion_unica_paginada` as "LISTA-COMPACTA-SELECCION-UNICA-PAGINADA".
        /// </summary>
        [JsonConverter(typeof(JsonStringEnumMemberConverter))]
        [DataContract(Name = "FiltrosConsumoClienteDameListaOkAgrupacionFiltro.FiltroFiltrosConsumosFormato")]
        public enum FiltrosConsumosFormato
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
            Libre,
        }

        /// <summary>
        /// Name-for-name conversion of the ten format members. Adding a member to the use-case enum
        /// without a matching case makes conversion throw for that value.
        /// </summary>
        public static class FiltrosConsumosFormatoExtensiones
        {
            /// <summary>
            /// Each case returns the response member of the same name; the default throws for any
            /// value outside the ten cases.
            /// </summary>
            public static FiltrosConsumosFormato AModeloDeRespuesta(IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosFormato p_valor)
            {
                switch (p_valor)
                {
                    case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosFormato.Desde_hasta:
                        return FiltrosConsumosFormato.Desde_hasta;
                    case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosFormato.Lista:
                        return FiltrosConsumosFormato.Lista;
                    case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosFormato.Lista_paginada:
                        return FiltrosConsumosFormato.Lista_paginada;
                    case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosFormato.Lista_seleccion_unica:
                        return FiltrosConsumosFormato.Lista_seleccion_unica;
                    case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosFormato.Lista_seleccion_unica_paginada:
                        return FiltrosConsumosFormato.Lista_seleccion_unica_paginada;
                    case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosFormato.Lista_compacta:
                        return FiltrosConsumosFormato.Lista_compacta;
                    case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosFormato.Lista_compacta_paginada:
                        return FiltrosConsumosFormato.Lista_compacta_paginada;
                    case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosFormato.Lista_compacta_seleccion_unica:
                        return FiltrosConsumosFormato.Lista_compacta_seleccion_unica;
                    case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosFormato.Lista_compacta_seleccion_unica_paginada:
                        return FiltrosConsumosFormato.Lista_compacta_seleccion_unica_paginada;
                    case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosFormato.Libre:
                        return FiltrosConsumosFormato.Libre;
                    default:
                        throw new ParametrosIncorrectosException();
                }
            }
            /// <summary>
            /// Null returns null before the switch; otherwise the mapping and the default throw
            /// match the non-nullable overload.
            /// </summary>
            public static FiltrosConsumosFormato? AModeloDeRespuesta(IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosFormato? p_valor)
            {
                if (p_valor == null)
                    return null;

                switch (p_valor)
                {
                    case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosFormato.Desde_hasta:
                        return FiltrosConsumosFormato.Desde_hasta;
                    case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosFormato.Lista:
                        return FiltrosConsumosFormato.Lista;
                    case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosFormato.Lista_paginada:
                        return FiltrosConsumosFormato.Lista_paginada;
                    case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosFormato.Lista_seleccion_unica:
                        return FiltrosConsumosFormato.Lista_seleccion_unica;
                    case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosFormato.Lista_seleccion_unica_paginada:
                        return FiltrosConsumosFormato.Lista_seleccion_unica_paginada;
                    case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosFormato.Lista_compacta:
                        return FiltrosConsumosFormato.Lista_compacta;
                    case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosFormato.Lista_compacta_paginada:
                        return FiltrosConsumosFormato.Lista_compacta_paginada;
                    case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosFormato.Lista_compacta_seleccion_unica:
                        return FiltrosConsumosFormato.Lista_compacta_seleccion_unica;
                    case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosFormato.Lista_compacta_seleccion_unica_paginada:
                        return FiltrosConsumosFormato.Lista_compacta_seleccion_unica_paginada;
                    case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosFormato.Libre:
                        return FiltrosConsumosFormato.Libre;
                    default:
                        throw new ParametrosIncorrectosException();
                }
            }
        }

        /// <summary>
        /// Data type of a filter, with the same five members and wire strings as
        /// `FiltrosConsumoTipoOtros` but as a separate type, so each is converted by its own
        /// switch.
        /// </summary>
        [JsonConverter(typeof(JsonStringEnumMemberConverter))]
        [DataContract(Name = "FiltrosConsumoClienteDameListaOkAgrupacionFiltro.FiltroFiltrosConsumosTipo")]
        public enum FiltrosConsumosTipo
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
        /// Converts the filter type by member name; it is kept separate from the extra-field type
        /// conversion because the source enums are different types.
        /// </summary>
        public static class FiltrosConsumosTipoExtensiones
        {
            /// <summary>
            /// Each of the five names maps to its namesake, and any other value throws
            /// `ParametrosIncorrectosException`.
            /// </summary>
            public static FiltrosConsumosTipo AModeloDeRespuesta(IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosTipo p_valor)
            {
                switch (p_valor)
                {
                    case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosTipo.Texto:
                        return FiltrosConsumosTipo.Texto;
                    case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosTipo.Numero:
                        return FiltrosConsumosTipo.Numero;
                    case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosTipo.Importe:
                        return FiltrosConsumosTipo.Importe;
                    case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosTipo.Porcentaje:
                        return FiltrosConsumosTipo.Porcentaje;
                    case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosTipo.Fecha:
                        return FiltrosConsumosTipo.Fecha;
                    default:
                        throw new ParametrosIncorrectosException();
                }
            }
            /// <summary>
            /// Null returns null; a non-null value maps exactly as in the non-nullable overload.
            /// </summary>
            public static FiltrosConsumosTipo? AModeloDeRespuesta(IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosTipo? p_valor)
            {
                if (p_valor == null)
                    return null;

                switch (p_valor)
                {
                    case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosTipo.Texto:
                        return FiltrosConsumosTipo.Texto;
                    case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosTipo.Numero:
                        return FiltrosConsumosTipo.Numero;
                    case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosTipo.Importe:
                        return FiltrosConsumosTipo.Importe;
                    case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosTipo.Porcentaje:
                        return FiltrosConsumosTipo.Porcentaje;
                    case IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosTipo.Fecha:
                        return FiltrosConsumosTipo.Fecha;
                    default:
                        throw new ParametrosIncorrectosException();
                }
            }
        }

        /// <summary>
        /// One selectable value of a filter, holding a code and its description.
        /// </summary>
        [DataContract(Name = "FiltrosConsumoClienteDameListaOkAgrupacionFiltroFiltroValor")]
        public class Valor
        {
            public string? Cod { get; init; }
            public string? Descrip { get; init; }

            public Valor(string? p_cod, string? p_descrip)
            {
                Cod = p_cod;
                Descrip = p_descrip;
            }

            /// <summary>
            /// A null source gives null; otherwise both strings are copied as they are, null
            /// included.
            /// </summary>
            public static Valor? AModeloDeRespuesta(IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.Valor? p_valor)
            {
                return p_valor == null ? (Valor?)null : new Valor(p_valor.Cod, p_valor.Descrip);
            }

            /// <summary>
            /// Delegates to `AModeloDeRespuesta` and adds nothing.
            /// </summary>
            public static Valor? DeModeloDeCasoDeUso(IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.Valor? p_valor)
            {
                return AModeloDeRespuesta(p_valor);
            }
        }
    }
}
