/*
 * Converts the use-case result for the filter listing into a tree of response objects, one class
 * per nesting level. A grouping holds filters, and each filter holds extra-field descriptions and
 * selectable values. Conversion enters at the outer AModeloDeRespuesta, which calls
 * Filtro.AModeloDeRespuesta for each element; that in turn calls the OtrosCamposLista and Valor
 * converters and the enum-mapping classes. Every level turns a null input into a null output and a
 * null array into a null array, so absence is kept rather than replaced by empty objects. Enum
 * values are mapped member by member, and a value with no matching case throws
 * ParametrosIncorrectosException, which ends the whole conversion.
 */
using System.Linq;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
using Dalrazo.CasosDeUso.Excepciones;


namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros
{
    /// <summary>
    /// Response node for one grouping of filters. The DataContract Name fixes the contract name
    /// independently of the CLR name. All properties are init-only, so they can only be set during
    /// construction or in an object initializer.
    /// </summary>
    [DataContract(Name = "FiltrosAlbaranCompraDameListaOkAgrupacionFiltro")]
    public class FiltrosAlbaranCompraDameListaOkAgrupacionFiltro
    {
        /// <summary>
        /// Copied unchanged from the source grouping with no check, so it can be null.
        /// </summary>
        public string Agrupacion {
            get;
            init;
        }

        /// <summary>
        /// Null when the source Filtros is null. Otherwise it has the same length and order as the
        /// source, with a null entry wherever the source entry was null, because the element
        /// converter returns null for null.
        /// </summary>
        public FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro[] Filtros {
            get;
            init;
        }

        /// <summary>
        /// Stores the given references as they are, with no validation or copying; new arrays are
        /// built only by the converters below.
        /// </summary>
        public FiltrosAlbaranCompraDameListaOkAgrupacionFiltro(string p_agrupacion, FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro[] p_filtros) {
            this.Agrupacion = p_agrupacion;
            this.Filtros = p_filtros;
        }

        /// <summary>
        /// Builds the response grouping from the use-case grouping. For example, a source with
        /// Agrupacion "A" and two filters yields Agrupacion "A" and a new two-element array, with
        /// each element produced in order by Filtro.AModeloDeRespuesta. The array comes from
        /// ToArray, so it is not the source's array instance.
        /// </summary>
        public static FiltrosAlbaranCompraDameListaOkAgrupacionFiltro AModeloDeRespuesta(IFiltrosAlbaranCompraDameLista.AgrupacionFiltro p_valor) {
            // Thanks to the null guard, callers can pass an absent grouping without checking it
            // first and get null back instead of an exception.
            if (p_valor != null)
                return new FiltrosAlbaranCompraDameListaOkAgrupacionFiltro(
                    p_valor.Agrupacion,
                    p_valor.Filtros?.Select(p_valor_Filtros_sub => FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.AModeloDeRespuesta(p_valor_Filtros_sub)).ToArray()
                );
            else
                return null;
        }

        /// <summary>
        /// Alias that calls AModeloDeRespuesta, so both names always give the same result; mapping
        /// changes belong in AModeloDeRespuesta.
        /// </summary>
        public static FiltrosAlbaranCompraDameListaOkAgrupacionFiltro DeModeloDeCasoDeUso(IFiltrosAlbaranCompraDameLista.AgrupacionFiltro p_valor) {
            return AModeloDeRespuesta(p_valor);
        }

        /// <summary>
        /// One filter entry: field and description texts, a type and a format code, optional
        /// numeric sizing, an optional maximum, and optional lists of extra fields and selectable
        /// values.
        /// </summary>
        [DataContract(Name = "FiltrosAlbaranCompraDameListaOkAgrupacionFiltroFiltro")]
        public class Filtro
        {
            public string Campo {
                get;
                init;
            }

            /// <summary>
            /// Follows the same null-preserving rule as Filtros: a null source array stays null,
            /// and a null element maps to a null element.
            /// </summary>
            public FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista[] OtrosCampos {
                get;
                init;
            }

            public string Descripcion {
                get;
                init;
            }

            /// <summary>
            /// Non-nullable, and always set through FiltrosAlbaranTipoExtensions; its JSON form is
            /// the EnumMember text of the chosen member.
            /// </summary>
            public FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.FiltrosAlbaranTipo Tipo {
                get;
                init;
            }

            /// <summary>
            /// Nullable and passed straight through from the source, so null stays null, unlike the
            /// int fields of OtrosCamposLista, which always hold a number.
            /// </summary>
            public int? N_digitos {
                get;
                init;
            }

            public int? N_decim {
                get;
                init;
            }

            public string Campo_pad {
                get;
                init;
            }

            /// <summary>
            /// Non-nullable and set through FiltrosAlbaranFormatoExtensiones; a source value
            /// outside the ten mapped members throws instead of producing a default.
            /// </summary>
            public FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.FiltrosAlbaranFormato Formato {
                get;
                init;
            }

            /// <summary>
            /// Copied unchanged from the source; null stays null.
            /// </summary>
            public float? ValorMaximo {
                get;
                init;
            }

            /// <summary>
            /// A null source list stays null; otherwise each element is converted by
            /// Valor.AModeloDeRespuesta in source order.
            /// </summary>
            public FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.Valor[] Valores {
                get;
                init;
            }

            /// <summary>
            /// The parameters are positional, and several share a type: three strings (p_campo,
            /// p_descripcion, p_campo_pad) and two int? values. Swapping two of them at the call
            /// site would still compile and silently put data in the wrong property, so the
            /// argument order in AModeloDeRespuesta must match this list.
            /// </summary>
            public Filtro(string p_campo, FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista[] p_otrosCampos, string p_descripcion, FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.FiltrosAlbaranTipo p_tipo, int? p_n_digitos, int? p_n_decim, string p_campo_pad, FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.FiltrosAlbaranFormato p_formato, float? p_valorMaximo, FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.Valor[] p_valores) {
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
            /// Scalars and strings are copied as they are; the two enum fields go through their
            /// mapping classes and the two arrays through their nested converters. For example, a
            /// source Formato of Lista_paginada becomes Lista_paginada here and is written to JSON
            /// as "LISTA-PAGINADA".
            /// </summary>
            public static FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro AModeloDeRespuesta(IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro p_valor) {
                // A null source filter gives a null result, which becomes a null element in the
                // parent's Filtros array.
                if (p_valor != null)
                    return new FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro(
                        p_valor.Campo,
                        p_valor.OtrosCampos?.Select(p_valor_OtrosCampos_sub => FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista.AModeloDeRespuesta(p_valor_OtrosCampos_sub)).ToArray(),
                        p_valor.Descripcion,
                        FiltrosAlbaranTipoExtensiones.AModeloDeRespuesta(p_valor.Tipo),
                        p_valor.N_digitos,
                        p_valor.N_decim,
                        p_valor.Campo_pad,
                        FiltrosAlbaranFormatoExtensiones.AModeloDeRespuesta(p_valor.Formato),
                        p_valor.ValorMaximo,
                        p_valor.Valores?.Select(p_valor_Valores_sub => FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.Valor.AModeloDeRespuesta(p_valor_Valores_sub)).ToArray()
                    );
                else
                    return null;
            }

            /// <summary>
            /// Alias for AModeloDeRespuesta with identical behaviour.
            /// </summary>
            public static FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro DeModeloDeCasoDeUso(IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro p_valor) {
                return AModeloDeRespuesta(p_valor);
            }

            /// <summary>
            /// Description of an extra field attached to a filter. Its Tipo uses
            /// FiltrosAlbaranTipoOtros, a separate enum from FiltrosAlbaranTipo even though both
            /// list the same five members, so one cannot be assigned to the other without a
            /// mapping.
            /// </summary>
            [DataContract(Name = "FiltrosAlbaranCompraDameListaOkAgrupacionFiltroFiltroOtrosCamposLista")]
            public class OtrosCamposLista
            {
                public string Campo {
                    get;
                    init;
                }

                public string Descripcion {
                    get;
                    init;
                }

                public FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros Tipo {
                    get;
                    init;
                }

                /// <summary>
                /// Non-nullable, unlike Filtro.N_digitos, so the source must supply a number; it is
                /// copied without any range check.
                /// </summary>
                public int N_digitos {
                    get;
                    init;
                }

                public int N_decimales {
                    get;
                    init;
                }

                /// <summary>
                /// Positional parameters with two strings and two ints; swapping p_n_digitos and
                /// p_n_decimales at the call site would compile and store the values in the wrong
                /// properties.
                /// </summary>
                public OtrosCamposLista(string p_campo, string p_descripcion, FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros p_tipo, int p_n_digitos, int p_n_decimales) {
                    this.Campo = p_campo;
                    this.Descripcion = p_descripcion;
                    this.Tipo = p_tipo;
                    this.N_digitos = p_n_digitos;
                    this.N_decimales = p_n_decimales;
                }

                /// <summary>
                /// The constructor takes a non-nullable Tipo, so this call compiles only against
                /// the non-nullable mapping overload. As a result, an unmatched Tipo throws rather
                /// than turning into null. Null input returns null.
                /// </summary>
                public static FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista AModeloDeRespuesta(IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista p_valor) {
                    if (p_valor != null)
                        return new FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista(
                            p_valor.Campo,
                            p_valor.Descripcion,
                            FiltrosAlbaranTipoOtrosExtensiones.AModeloDeRespuesta(p_valor.Tipo),
                            p_valor.N_digitos,
                            p_valor.N_decimales
                        );
                    else
                        return null;
                }

                /// <summary>
                /// Alias for AModeloDeRespuesta with identical behaviour.
                /// </summary>
                public static FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista DeModeloDeCasoDeUso(IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista p_valor) {
                    return AModeloDeRespuesta(p_valor);
                }

                /// <summary>
                /// Holds two overloads, for a plain and a nullable source value; they are plain
                /// static methods called by class name, not extension methods, since they declare
                /// no this parameter.
                /// </summary>
                public static class FiltrosAlbaranTipoOtrosExtensiones
                {
                    /// <summary>
                    /// Maps by member name, not by number: a source Importe becomes Importe here
                    /// whatever integer the source enum gives it. Adding a member to the source
                    /// enum without adding a case here makes that member throw.
                    /// </summary>
                    public static FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros AModeloDeRespuesta(IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros p_valor) {
                        switch (p_valor) {
                            case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Texto:
                                return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Texto;
                            case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Numero:
                                return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Numero;
                            case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Importe:
                                return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Importe;
                            case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Porcentaje:
                                return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Porcentaje;
                            case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Fecha:
                                return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Fecha;
                            // Reached only for a value that matches none of the five names, such
                            // as an integer cast to the enum type. Nothing here catches the
                            // exception, so it propagates out of the top-level conversion.
                            default:
                                throw new ParametrosIncorrectosException();
                        }
                    }

                    /// <summary>
                    /// Same mapping as the plain overload, except that a null input returns null
                    /// instead of reaching the switch.
                    /// </summary>
                    public static FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros? AModeloDeRespuesta(IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros? p_valor) {
                        if (p_valor == null)
                            return null;

                        // Reading .Value cannot fail here because the null case has already
                        // returned.
                        switch (p_valor.Value) {
                            case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Texto:
                                return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Texto;
                            case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Numero:
                                return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Numero;
                            case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Importe:
                                return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Importe;
                            case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Porcentaje:
                                return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Porcentaje;
                            case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Fecha:
                                return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Fecha;
                            // Nothing matched, so an undefined underlying value throws here just
                            // as in the plain overload.
                            default:
                                throw new ParametrosIncorrectosException();
                        }
                    }

                }

                /// <summary>
                /// The converter writes each member as its EnumMember text, so Fecha appears in
                /// JSON as "FECHA" rather than 4. Because the integer values are explicit,
                /// reordering the members does not change their numbers.
                /// </summary>
                [JsonConverter(typeof(JsonStringEnumMemberConverter))]
                [DataContract(Name = "FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.OtrosCamposListaFiltrosAlbaranTipoOtros")]
                public enum FiltrosAlbaranTipoOtros
                {

                    /// <summary>
                    /// Changing this Value changes the JSON text clients receive; renaming the C#
                    /// member does not.
                    /// </summary>
                    [EnumMember(Value = (@"TEXTO"))]
                    Texto = 0,

                    [EnumMember(Value = (@"NUMERO"))]
                    Numero = 1,

                    [EnumMember(Value = (@"IMPORTE"))]
                    Importe = 2,

                    [EnumMember(Value = (@"PORCENTAJE"))]
                    Porcentaje = 3,

                    [EnumMember(Value = (@"FECHA"))]
                    Fecha = 4,
                }

            }

            /// <summary>
            /// Same two-overload pattern as FiltrosAlbaranTipoOtrosExtensiones, applied to the
            /// filter's own type enum.
            /// </summary>
            public static class FiltrosAlbaranTipoExtensiones
            {
                /// <summary>
                /// Maps the five members by name; for example, a source Porcentaje returns
                /// Porcentaje, serialized as "PORCENTAJE".
                /// </summary>
                public static FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.FiltrosAlbaranTipo AModeloDeRespuesta(IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.FiltrosAlbaranTipo p_valor) {
                    switch (p_valor) {
                        case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.FiltrosAlbaranTipo.Texto:
                            return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.FiltrosAlbaranTipo.Texto;
                        case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.FiltrosAlbaranTipo.Numero:
                            return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.FiltrosAlbaranTipo.Numero;
                        case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.FiltrosAlbaranTipo.Importe:
                            return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.FiltrosAlbaranTipo.Importe;
                        case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.FiltrosAlbaranTipo.Porcentaje:
                            return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.FiltrosAlbaranTipo.Porcentaje;
                        case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.FiltrosAlbaranTipo.Fecha:
                            return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.FiltrosAlbaranTipo.Fecha;
                        // Only an undefined underlying value gets here, and it throws
                        // ParametrosIncorrectosException out of the conversion.
                        default:
                            throw new ParametrosIncorrectosException();
                    }
                }

                /// <summary>
                /// For a nullable source value: null returns null. Filtro.AModeloDeRespuesta needs
                /// a non-nullable result, so it binds to the other overload.
                /// </summary>
                public static FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.FiltrosAlbaranTipo? AModeloDeRespuesta(IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.FiltrosAlbaranTipo? p_valor) {
                    if (p_valor == null)
                        return null;

                    switch (p_valor.Value) {
                        case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.FiltrosAlbaranTipo.Texto:
                            return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.FiltrosAlbaranTipo.Texto;
                        case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.FiltrosAlbaranTipo.Numero:
                            return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.FiltrosAlbaranTipo.Numero;
                        case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.FiltrosAlbaranTipo.Importe:
                            return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.FiltrosAlbaranTipo.Importe;
                        case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.FiltrosAlbaranTipo.Porcentaje:
                            return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.FiltrosAlbaranTipo.Porcentaje;
                        case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.FiltrosAlbaranTipo.Fecha:
                            return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.FiltrosAlbaranTipo.Fecha;
                        default:
                            throw new ParametrosIncorrectosException();
                    }
                }

            }

            /// <summary>
            /// Maps the ten format members, using the same null handling and exception rules as the
            /// type mappings.
            /// </summary>
            public static class FiltrosAlbaranFormatoExtensiones
            {
                /// <summary>
                /// Maps by name; for example, Lista_compacta_seleccion_unica returns the member of
                /// the same name, written to JSON as "LISTA-COMPACTA-SELECCION-UNICA".
                /// </summary>
                public static FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.FiltrosAlbaranFormato AModeloDeRespuesta(IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato p_valor) {
                    switch (p_valor) {
                        case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Desde_hasta:
                            return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Desde_hasta;
                        case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista:
                            return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista;
                        case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_paginada:
                            return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_paginada;
                        case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_seleccion_unica:
                            return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_seleccion_unica;
                        case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_seleccion_unica_paginada:
                            return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_seleccion_unica_paginada;
                        case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_compacta:
                            return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_compacta;
                        case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_compacta_paginada:
                            return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_compacta_paginada;
                        case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_compacta_seleccion_unica:
                            return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_compacta_seleccion_unica;
                        case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_compacta_seleccion_unica_paginada:
                            return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_compacta_seleccion_unica_paginada;
                        case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Libre:
                            return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Libre;
                        // Any value outside the ten listed members throws, so adding a format to
                        // the source enum also needs a case here and in the nullable overload.
                        default:
                            throw new ParametrosIncorrectosException();
                    }
                }

                /// <summary>
                /// Null returns null; any other value follows the same ten cases as the plain
                /// overload.
                /// </summary>
                public static FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.FiltrosAlbaranFormato? AModeloDeRespuesta(IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato? p_valor) {
                    if (p_valor == null)
                        return null;

                    switch (p_valor.Value) {
                        case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Desde_hasta:
                            return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Desde_hasta;
                        case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista:
                            return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista;
                        case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_paginada:
                            return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_paginada;
                        case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_seleccion_unica:
                            return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_seleccion_unica;
                        case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_seleccion_unica_paginada:
                            return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_seleccion_unica_paginada;
                        case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_compacta:
                            return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_compacta;
                        case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_compacta_paginada:
                            return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_compacta_paginada;
                        case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_compacta_seleccion_unica:
                            return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_compacta_seleccion_unica;
                        case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_compacta_seleccion_unica_paginada:
                            return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_compacta_seleccion_unica_paginada;
                        case IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Libre:
                            return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Libre;
                        default:
                            throw new ParametrosIncorrectosException();
                    }
                }

            }
            /// <summary>
            /// One selectable value of a filter, a code paired with its description, used as the
            /// element type of Filtro.Valores.
            /// </summary>
            [DataContract(Name = "FiltrosAlbaranCompraDameListaOkAgrupacionFiltroFiltroValor")]
            public class Valor
            {
                /// <summary>
                /// Copied unchanged from the source, with no check for null or empty text.
                /// </summary>
                public string Cod {
                    get;
                    init;
                }

                public string Descrip {
                    get;
                    init;
                }

                public Valor(string p_cod, string p_descrip) {
                    this.Cod = p_cod;
                    this.Descrip = p_descrip;
                }

                /// <summary>
                /// Copies both strings. A null source element returns null, leaving a null slot in
                /// Valores at the same index.
                /// </summary>
                public static FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.Valor AModeloDeRespuesta(IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.Valor p_valor) {
                    if (p_valor != null)
                        return new FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.Valor(
                            p_valor.Cod,
                            p_valor.Descrip
                        );
                    else
                        return null;
                }

                /// <summary>
                /// Alias for AModeloDeRespuesta with identical behaviour.
                /// </summary>
                public static FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.Filtro.Valor DeModeloDeCasoDeUso(IFiltrosAlbaranCompraDameLista.AgrupacionFiltro.Filtro.Valor p_valor) {
                    return AModeloDeRespuesta(p_valor);
                }
            }

            /// <summary>
            /// Each member's JSON text is upper case with hyphens where the C# name has
            /// underscores; for example, Lista_seleccion_unica_paginada is written as
            /// "LISTA-SELECCION-UNICA-PAGINADA". The integers 0 to 9 are fixed explicitly.
            /// </summary>
            [JsonConverter(typeof(JsonStringEnumMemberConverter))]
            [DataContract(Name = "FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.FiltroFiltrosAlbaranFormato")]
            public enum FiltrosAlbaranFormato
            {

                /// <summary>
                /// This text is what appears in JSON for Desde_hasta; changing the Value changes
                /// the wire format, while renaming the member does not.
                /// </summary>
                [EnumMember(Value = (@"DESDE-HASTA"))]
                Desde_hasta = 0,

                [EnumMember(Value = (@"LISTA"))]
                Lista = 1,

                [EnumMember(Value = (@"LISTA-PAGINADA"))]
                Lista_paginada = 2,

                [EnumMember(Value = (@"LISTA-SELECCION-UNICA"))]
                Lista_seleccion_unica = 3,

                [EnumMember(Value = (@"LISTA-SELECCION-UNICA-PAGINADA"))]
                Lista_seleccion_unica_paginada = 4,

                [EnumMember(Value = (@"LISTA-COMPACTA"))]
                Lista_compacta = 5,

                [EnumMember(Value = (@"LISTA-COMPACTA-PAGINADA"))]
                Lista_compacta_paginada = 6,

                [EnumMember(Value = (@"LISTA-COMPACTA-SELECCION-UNICA"))]
                Lista_compacta_seleccion_unica = 7,

                [EnumMember(Value = (@"LISTA-COMPACTA-SELECCION-UNICA-PAGINADA"))]
                Lista_compacta_seleccion_unica_paginada = 8,

                [EnumMember(Value = (@"LIBRE"))]
                Libre = 9,
            }

            /// <summary>
            /// Uses the same five JSON texts as FiltrosAlbaranTipoOtros but is a distinct type with
            /// its own DataContract name, so the two enums must be kept in step by hand if a member
            /// is added to one.
            /// </summary>
            [JsonConverter(typeof(JsonStringEnumMemberConverter))]
            [DataContract(Name = "FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.FiltroFiltrosAlbaranTipo")]
            public enum FiltrosAlbaranTipo
            {

                [EnumMember(Value = (@"TEXTO"))]
                Texto = 0,

                [EnumMember(Value = (@"NUMERO"))]
                Numero = 1,

                [EnumMember(Value = (@"IMPORTE"))]
                Importe = 2,

                [EnumMember(Value = (@"PORCENTAJE"))]
                Porcentaje = 3,

                [EnumMember(Value = (@"FECHA"))]
                Fecha = 4,
            }

        }

    }

}
