/*
 * Converts a use-case description of invoice filter groupings
 * (IFiltrosFacturaDameLista.AgrupacionFiltro) into response classes that can be serialized as JSON
 * or as data contracts. The top-level AModeloDeRespuesta copies the grouping name and maps each
 * Filtro. Each Filtro in turn maps its OtrosCampos and Valores arrays and converts its Tipo and
 * Formato enums through the nested *Extensiones classes. Every mapper returns null for null input,
 * and every enum mapper throws ParametrosIncorrectosException for a value it has no case for. The
 * DeModeloDeCasoDeUso methods only forward to AModeloDeRespuesta, so both names give the same
 * result.
 */
using Macross.Json.Extensions;
using JsonElement = System.Text.Json.JsonElement;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
using Dalrazo.CasosDeUso.Excepciones;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros
{
    /// <summary>
    /// The response shape for one grouping of filters. Both properties are init-only, so they can
    /// only be set through the constructor or an object initializer, although the Filtros array
    /// itself can still be changed element by element.
    /// </summary>
    [DataContract(Name = "FiltrosFacturaDameListaOkAgrupacionFiltro")]
    public class FiltrosFacturaDameListaOkAgrupacionFiltro
    {

        /// <summary>
        /// Copied unchanged from the use-case grouping and never validated, so it may be null or
        /// empty.
        /// </summary>
        public string Agrupacion { get; init; }

        /// <summary>
        /// Keeps the element order of the use-case array. It is null when the source array is null.
        /// </summary>
        public Filtro[] Filtros { get; init; }

        /// <summary>
        /// Stores both arguments as given, without copying or checking them. AModeloDeRespuesta is
        /// the usual way to build an instance from use-case data.
        /// </summary>
        public FiltrosFacturaDameListaOkAgrupacionFiltro(string p_agrupacion, Filtro[] p_filtros)
        {
            this.Agrupacion = p_agrupacion;
            this.Filtros = p_filtros;
        }

        /// <summary>
        /// Builds the response grouping by copying Agrupacion and mapping each source filter one by
        /// one through Filtro.AModeloDeRespuesta. An enum value with no mapping inside any filter
        /// throws ParametrosIncorrectosException out of this call, so a single bad filter makes the
        /// whole grouping fail.
        /// </summary>
        public static FiltrosFacturaDameListaOkAgrupacionFiltro AModeloDeRespuesta(IFiltrosFacturaDameLista.AgrupacionFiltro p_valor)
        {
            // A null grouping yields null instead of an empty object, so callers must handle a
            // null result.
            if (p_valor != null)
            {
                var _agrupacion = p_valor.Agrupacion;
                // The null-conditional keeps a null source array as null instead of turning it
                // into an empty array. A null element inside the array maps to a null element, so
                // the length stays the same: a source of [f1, null] gives [mapped f1, null].
                var _filtros = p_valor.Filtros?.Select(p_valor_Filtros_sub => FiltrosFacturaDameListaOkAgrupacionFiltro.Filtro.AModeloDeRespuesta(p_valor_Filtros_sub)).ToArray();
                return new FiltrosFacturaDameListaOkAgrupacionFiltro(_agrupacion, _filtros);
            }
            return null;
        }

        /// <summary>
        /// Gives exactly the same result as AModeloDeRespuesta. Callers can use either name.
        /// </summary>
        public static FiltrosFacturaDameListaOkAgrupacionFiltro DeModeloDeCasoDeUso(IFiltrosFacturaDameLista.AgrupacionFiltro p_valor)
        {
            return FiltrosFacturaDameListaOkAgrupacionFiltro.AModeloDeRespuesta(p_valor);
        }

        /// <summary>
        /// One filter definition inside a grouping, with its field, display text, data type,
        /// presentation format, numeric limits and optional fixed values.
        /// </summary>
        [DataContract(Name = "FiltrosFacturaDameListaOkAgrupacionFiltroFiltro")]
        public class Filtro
        {

            public string Campo { get; init; }

            /// <summary>
            /// Extra fields linked to this filter. Each one is mapped through
            /// OtrosCamposLista.AModeloDeRespuesta, and the array is null when the source array is
            /// null.
            /// </summary>
            public OtrosCamposLista[] OtrosCampos { get; init; }

            public string Descripcion { get; init; }

            /// <summary>
            /// Not nullable, so a mapped filter always carries a type. The constructor needs it,
            /// which makes the mapper pick the non-nullable overload of
            /// FiltrosFacturaTipoExtensiones.
            /// </summary>
            public FiltrosFacturaTipo Tipo { get; init; }

            /// <summary>
            /// Nullable here, unlike N_digitos in OtrosCamposLista. A source value of null stays
            /// null.
            /// </summary>
            public int? N_digitos { get; init; }

            public int? N_decim { get; init; }

            public string Campo_pad { get; init; }

            /// <summary>
            /// Not nullable, like Tipo, so the mapper uses the non-nullable overload of
            /// FiltrosFacturaFormatoExtensiones.
            /// </summary>
            public FiltrosFacturaFormato Formato { get; init; }

            /// <summary>
            /// Passed through as a nullable float. Nothing here compares it against the filter
            /// values.
            /// </summary>
            public float? ValorMaximo { get; init; }

            /// <summary>
            /// Fixed code/description pairs for the filter, mapped element by element through
            /// Valor.AModeloDeRespuesta.
            /// </summary>
            public Valor[] Valores { get; init; }

            /// <summary>
            /// Assigns each argument to the property with the same name, with no validation.
            /// Argument order matters because several arguments share types: p_n_digitos and
            /// p_n_decim are both int?, and the four string arguments can be swapped without any
            /// compiler error.
            /// </summary>
            public Filtro(string p_campo, OtrosCamposLista[] p_otrosCampos, string p_descripcion, FiltrosFacturaTipo p_tipo, int? p_n_digitos, int? p_n_decim, string p_campo_pad, FiltrosFacturaFormato p_formato, float? p_valorMaximo, Valor[] p_valores)
            {
                this.Campo = p_campo;
                this.OtrosCampos = p_otrosCampos;
                this.Descripcion = p_descripcion;
                this.Tipo = p_tipo;
                this.N_digitos = p_n_digitos;
                this.N_decim = p_n_decim;
                this.Campo_pad = p_campo_pad;
                this.Formato = p_formato;
                this.ValorMaximo = p_valorMaximo;
                this.Valores = p_valores;
            }

            /// <summary>
            /// Copies the scalar fields directly and maps the nested arrays and both enums through
            /// their own converters before calling the constructor. For example, a source with Tipo
            /// Importe, Formato Desde_hasta and Valores null becomes a filter with Tipo Importe,
            /// Formato Desde_hasta and Valores null.
            /// </summary>
            public static Filtro AModeloDeRespuesta(IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro p_valor)
            {
                if (p_valor != null)
                {
                    var _campo = p_valor.Campo;
                    // A null array stays null. Each element goes through the OtrosCamposLista
                    // mapper, which returns null for a null element.
                    var _otrosCampos = p_valor.OtrosCampos?.Select(p_valor_OtrosCampos_sub => FiltrosFacturaDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista.AModeloDeRespuesta(p_valor_OtrosCampos_sub)).ToArray();
                    var _descripcion = p_valor.Descripcion;
                    // Throws ParametrosIncorrectosException for a source value that none of the
                    // five cases handles, so the filter is never built with an unmapped type.
                    var _tipo = FiltrosFacturaDameListaOkAgrupacionFiltro.Filtro.FiltrosFacturaTipoExtensiones.AModeloDeRespuesta(p_valor.Tipo);
                    var _n_digitos = p_valor.N_digitos;
                    var _n_decim = p_valor.N_decim;
                    var _campo_pad = p_valor.Campo_pad;
                    // Same rule as Tipo: a format value outside the ten handled cases throws, and
                    // nothing is partly built before the constructor call.
                    var _formato = FiltrosFacturaDameListaOkAgrupacionFiltro.Filtro.FiltrosFacturaFormatoExtensiones.AModeloDeRespuesta(p_valor.Formato);
                    var _valorMaximo = p_valor.ValorMaximo;
                    // Same null handling as OtrosCampos: a null array stays null, and null
                    // elements map to null.
                    var _valores = p_valor.Valores?.Select(p_valor_Valores_sub => FiltrosFacturaDameListaOkAgrupacionFiltro.Filtro.Valor.AModeloDeRespuesta(p_valor_Valores_sub)).ToArray();
                    return new Filtro(_campo, _otrosCampos, _descripcion, _tipo, _n_digitos, _n_decim, _campo_pad, _formato, _valorMaximo, _valores);
                }
                return null;
            }

            /// <summary>
            /// Gives exactly the same result as AModeloDeRespuesta.
            /// </summary>
            public static Filtro DeModeloDeCasoDeUso(IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro p_valor)
            {
                return FiltrosFacturaDameListaOkAgrupacionFiltro.Filtro.AModeloDeRespuesta(p_valor);
            }

            /// <summary>
            /// An extra field attached to a filter. Unlike Filtro, its digit counts are plain int,
            /// so they are never null.
            /// </summary>
            [DataContract(Name = "FiltrosFacturaDameListaOkAgrupacionFiltroFiltroOtrosCamposLista")]
            public class OtrosCamposLista
            {

                public string Campo { get; init; }

                public string Descripcion { get; init; }

                public FiltrosFacturasTipoOtros Tipo { get; init; }

                /// <summary>
                /// Non-nullable, so a missing value cannot be told apart from zero at this level.
                /// </summary>
                public int N_digitos { get; init; }

                public int N_decimales { get; init; }

                /// <summary>
                /// Stores the five arguments in the order field, description, type, digit count,
                /// decimal count, without validation.
                /// </summary>
                public OtrosCamposLista(string p_campo, string p_descripcion, FiltrosFacturasTipoOtros p_tipo, int p_n_digitos, int p_n_decimales)
                {
                    this.Campo = p_campo;
                    this.Descripcion = p_descripcion;
                    this.Tipo = p_tipo;
                    this.N_digitos = p_n_digitos;
                    this.N_decimales = p_n_decimales;
                }

                /// <summary>
                /// Returns null for null input. Otherwise it builds the new instance in one
                /// expression, converting Tipo through FiltrosFacturasTipoOtrosExtensiones.
                /// </summary>
                public static OtrosCamposLista AModeloDeRespuesta(IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista p_valor)
                {
                    if (p_valor != null)
                    {
                        // The Tipo conversion runs while the constructor arguments are being
                        // evaluated, so an unmapped type throws before any instance exists.
                        return new OtrosCamposLista(p_valor.Campo, p_valor.Descripcion, OtrosCamposLista.FiltrosFacturasTipoOtrosExtensiones.AModeloDeRespuesta(p_valor.Tipo), p_valor.N_digitos, p_valor.N_decimales);
                    }
                    return null;
                }

                /// <summary>
                /// Gives exactly the same result as AModeloDeRespuesta.
                /// </summary>
                public static OtrosCamposLista DeModeloDeCasoDeUso(IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista p_valor)
                {
                    return OtrosCamposLista.AModeloDeRespuesta(p_valor);
                }

                /// <summary>
                /// Converts the use-case extra-field type into the response enum, in a plain form
                /// and a nullable form.
                /// </summary>
                public static class FiltrosFacturasTipoOtrosExtensiones
                {
                    /// <summary>
                    /// Matches by member name, not by underlying integer. Reordering the members of
                    /// either enum therefore does not change the result, but a member added to the
                    /// use-case enum without a case here will throw.
                    /// </summary>
                    public static OtrosCamposLista.FiltrosFacturasTipoOtros AModeloDeRespuesta(IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros p_valor)
                    {
                        switch (p_valor)
                        {
                            case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros.Texto:
                            {
                                return OtrosCamposLista.FiltrosFacturasTipoOtros.Texto;
                            }
                            case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros.Numero:
                            {
                                return OtrosCamposLista.FiltrosFacturasTipoOtros.Numero;
                            }
                            case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros.Importe:
                            {
                                return OtrosCamposLista.FiltrosFacturasTipoOtros.Importe;
                            }
                            case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros.Porcentaje:
                            {
                                return OtrosCamposLista.FiltrosFacturasTipoOtros.Porcentaje;
                            }
                            case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros.Fecha:
                            {
                                return OtrosCamposLista.FiltrosFacturasTipoOtros.Fecha;
                            }
                            // Reached for any value without a case, such as an integer cast to the
                            // enum that matches no member. It throws
                            // ParametrosIncorrectosException instead of returning a default.
                            default:
                            {
                                throw new ParametrosIncorrectosException();
                            }
                        }
                    }

                    /// <summary>
                    /// Nullable version: null maps to null, and any other value goes through the
                    /// same five-way name match as the plain overload.
                    /// </summary>
                    public static OtrosCamposLista.FiltrosFacturasTipoOtros? AModeloDeRespuesta(IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros? p_valor)
                    {
                        // Returns before the switch, so only non-null values can reach the default
                        // branch and throw.
                        if (p_valor == null)
                        {
                            return null;
                        }
                        switch (p_valor.Value)
                        {
                            case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros.Texto:
                            {
                                return OtrosCamposLista.FiltrosFacturasTipoOtros.Texto;
                            }
                            case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros.Numero:
                            {
                                return OtrosCamposLista.FiltrosFacturasTipoOtros.Numero;
                            }
                            case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros.Importe:
                            {
                                return OtrosCamposLista.FiltrosFacturasTipoOtros.Importe;
                            }
                            case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros.Porcentaje:
                            {
                                return OtrosCamposLista.FiltrosFacturasTipoOtros.Porcentaje;
                            }
                            case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros.Fecha:
                            {
                                return OtrosCamposLista.FiltrosFacturasTipoOtros.Fecha;
                            }
                            default:
                            {
                                throw new ParametrosIncorrectosException();
                            }
                        }
                    }


                }
                /// <summary>
                /// JsonStringEnumMemberConverter writes and reads these members using their
                /// EnumMember strings, so Importe appears in JSON as "IMPORTE" and not as its
                /// number.
                /// </summary>
                [JsonConverter(typeof(JsonStringEnumMemberConverter))]
                [DataContract(Name = "FiltrosFacturaDameListaOkAgrupacionFiltro.Filtro.OtrosCamposListaFiltrosFacturasTipoOtros")]
                public enum FiltrosFacturasTipoOtros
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
            }

            /// <summary>
            /// Converts the use-case filter type into the response FiltrosFacturaTipo. It has the
            /// same five cases as the extra-field type converter, but it targets a different enum.
            /// </summary>
            public static class FiltrosFacturaTipoExtensiones
            {
                /// <summary>
                /// Maps each member to the response member with the same name. Any other value
                /// throws ParametrosIncorrectosException.
                /// </summary>
                public static FiltrosFacturaTipo AModeloDeRespuesta(IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaTipo p_valor)
                {
                    switch (p_valor)
                    {
                        case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaTipo.Texto:
                        {
                            return FiltrosFacturaTipo.Texto;
                        }
                        case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaTipo.Numero:
                        {
                            return FiltrosFacturaTipo.Numero;
                        }
                        case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaTipo.Importe:
                        {
                            return FiltrosFacturaTipo.Importe;
                        }
                        case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaTipo.Porcentaje:
                        {
                            return FiltrosFacturaTipo.Porcentaje;
                        }
                        case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaTipo.Fecha:
                        {
                            return FiltrosFacturaTipo.Fecha;
                        }
                        // Keeps the response from holding a type that has no JSON string.
                        default:
                        {
                            throw new ParametrosIncorrectosException();
                        }
                    }
                }

                /// <summary>
                /// Nullable overload: null returns null, and non-null values are matched exactly
                /// like the plain overload.
                /// </summary>
                public static FiltrosFacturaTipo? AModeloDeRespuesta(IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaTipo? p_valor)
                {
                    if (p_valor == null)
                    {
                        return null;
                    }
                    switch (p_valor.Value)
                    {
                        case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaTipo.Texto:
                        {
                            return FiltrosFacturaTipo.Texto;
                        }
                        case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaTipo.Numero:
                        {
                            return FiltrosFacturaTipo.Numero;
                        }
                        case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaTipo.Importe:
                        {
                            return FiltrosFacturaTipo.Importe;
                        }
                        case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaTipo.Porcentaje:
                        {
                            return FiltrosFacturaTipo.Porcentaje;
                        }
                        case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaTipo.Fecha:
                        {
                            return FiltrosFacturaTipo.Fecha;
                        }
                        default:
                        {
                            throw new ParametrosIncorrectosException();
                        }
                    }
                }


            }

            /// <summary>
            /// Converts the use-case presentation format into the response FiltrosFacturaFormato,
            /// covering the ten named formats.
            /// </summary>
            public static class FiltrosFacturaFormatoExtensiones
            {
                /// <summary>
                /// Matches by member name, so Lista_compacta_paginada maps to
                /// Lista_compacta_paginada whatever its position in either enum.
                /// </summary>
                public static FiltrosFacturaFormato AModeloDeRespuesta(IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaFormato p_valor)
                {
                    switch (p_valor)
                    {
                        case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Desde_hasta:
                        {
                            return FiltrosFacturaFormato.Desde_hasta;
                        }
                        case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Lista:
                        {
                            return FiltrosFacturaFormato.Lista;
                        }
                        case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Lista_paginada:
                        {
                            return FiltrosFacturaFormato.Lista_paginada;
                        }
                        case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Lista_seleccion_unica:
                        {
                            return FiltrosFacturaFormato.Lista_seleccion_unica;
                        }
                        case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Lista_seleccion_unica_paginada:
                        {
                            return FiltrosFacturaFormato.Lista_seleccion_unica_paginada;
                        }
                        case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Lista_compacta:
                        {
                            return FiltrosFacturaFormato.Lista_compacta;
                        }
                        case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Lista_compacta_paginada:
                        {
                            return FiltrosFacturaFormato.Lista_compacta_paginada;
                        }
                        case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Lista_compacta_seleccion_unica:
                        {
                            return FiltrosFacturaFormato.Lista_compacta_seleccion_unica;
                        }
                        case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Lista_compacta_seleccion_unica_paginada:
                        {
                            return FiltrosFacturaFormato.Lista_compacta_seleccion_unica_paginada;
                        }
                        case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Libre:
                        {
                            return FiltrosFacturaFormato.Libre;
                        }
                        // Any format value without a case throws ParametrosIncorrectosException,
                        // so a format added to the use-case enum needs both a case here and a
                        // member below.
                        default:
                        {
                            throw new ParametrosIncorrectosException();
                        }
                    }
                }

                /// <summary>
                /// Nullable overload: null returns null before the switch, and other values follow
                /// the same ten cases.
                /// </summary>
                public static FiltrosFacturaFormato? AModeloDeRespuesta(IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaFormato? p_valor)
                {
                    if (p_valor == null)
                    {
                        return null;
                    }
                    switch (p_valor.Value)
                    {
                        case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Desde_hasta:
                        {
                            return FiltrosFacturaFormato.Desde_hasta;
                        }
                        case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Lista:
                        {
                            return FiltrosFacturaFormato.Lista;
                        }
                        case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Lista_paginada:
                        {
                            return FiltrosFacturaFormato.Lista_paginada;
                        }
                        case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Lista_seleccion_unica:
                        {
                            return FiltrosFacturaFormato.Lista_seleccion_unica;
                        }
                        case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Lista_seleccion_unica_paginada:
                        {
                            return FiltrosFacturaFormato.Lista_seleccion_unica_paginada;
                        }
                        case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Lista_compacta:
                        {
                            return FiltrosFacturaFormato.Lista_compacta;
                        }
                        case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Lista_compacta_paginada:
                        {
                            return FiltrosFacturaFormato.Lista_compacta_paginada;
                        }
                        case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Lista_compacta_seleccion_unica:
                        {
                            return FiltrosFacturaFormato.Lista_compacta_seleccion_unica;
                        }
                        case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Lista_compacta_seleccion_unica_paginada:
                        {
                            return FiltrosFacturaFormato.Lista_compacta_seleccion_unica_paginada;
                        }
                        case IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Libre:
                        {
                            return FiltrosFacturaFormato.Libre;
                        }
                        default:
                        {
                            throw new ParametrosIncorrectosException();
                        }
                    }
                }


            }

            /// <summary>
            /// A fixed option for a filter: a code and its description, copied as given.
            /// </summary>
            [DataContract(Name = "FiltrosFacturaDameListaOkAgrupacionFiltroFiltroValor")]
            public class Valor
            {

                /// <summary>
                /// Copied from the source without trimming or validation.
                /// </summary>
                public string Cod { get; init; }

                public string Descrip { get; init; }

                public Valor(string p_cod, string p_descrip)
                {
                    this.Cod = p_cod;
                    this.Descrip = p_descrip;
                }

                /// <summary>
                /// Returns null for null input. Otherwise it copies both strings into a new
                /// instance.
                /// </summary>
                public static Valor AModeloDeRespuesta(IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.Valor p_valor)
                {
                    if (p_valor != null)
                    {
                        return new Valor(p_valor.Cod, p_valor.Descrip);
                    }
                    return null;
                }

                /// <summary>
                /// Gives exactly the same result as AModeloDeRespuesta.
                /// </summary>
                public static Valor DeModeloDeCasoDeUso(IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.Valor p_valor)
                {
                    return Valor.AModeloDeRespuesta(p_valor);
                }
            }
            /// <summary>
            /// Serialized by its EnumMember strings, which use upper case and hyphens. For example,
            /// Lista_compacta_seleccion_unica_paginada becomes
            /// "LISTA-COMPACTA-SELECCION-UNICA-PAGINADA", and parsing that string gives back the
            /// same member.
            /// </summary>
            [JsonConverter(typeof(JsonStringEnumMemberConverter))]
            [DataContract(Name = "FiltrosFacturaDameListaOkAgrupacionFiltro.FiltroFiltrosFacturaFormato")]
            public enum FiltrosFacturaFormato
            {
                /// <summary>
                /// The underscore in the member name becomes a hyphen in the serialized text, so
                /// clients see "DESDE-HASTA".
                /// </summary>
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
            /// <summary>
            /// Uses the same five strings as FiltrosFacturasTipoOtros but is a separate type, so
            /// the two enums can only be converted into each other through their own extension
            /// methods.
            /// </summary>
            [JsonConverter(typeof(JsonStringEnumMemberConverter))]
            [DataContract(Name = "FiltrosFacturaDameListaOkAgrupacionFiltro.FiltroFiltrosFacturaTipo")]
            public enum FiltrosFacturaTipo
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
        }
    }
}
