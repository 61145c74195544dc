/*
 * Turns the use-case model of a filter grouping into a response model built for serialization. The
 * top-level AModeloDeRespuesta copies the grouping and projects each nested Filtro. Each Filtro in
 * turn projects its OtrosCamposLista and Valor entries, and converts its enums through the
 * switch-based mapping classes. A null object at any level maps to null and a null array stays
 * null. An enum value outside the listed members throws ParametrosIncorrectosException. Every
 * DeModeloDeCasoDeUso method only delegates to the matching AModeloDeRespuesta.
 */
using System.Linq;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros;

/// <summary>
/// The DataContract name fixes the contract name this class is known by for data-contract
/// serialization. The primary-constructor parameters only seed the init-only properties, so an
/// instance can change only through object initializers or with-style construction at creation
/// time.
/// </summary>
[System.Runtime.Serialization.DataContract(Name = "FiltrosPedidoCompraDameListaOkAgrupacionFiltro")]
public class FiltrosPedidoCompraDameListaOkAgrupacionFiltro(string? p_agrupacion, FiltrosPedidoCompraDameListaOkAgrupacionFiltro.Filtro[]? p_filtros)
{
    /// <summary>
    /// Copied as is from the use-case model, so null or empty strings pass through unchanged.
    /// </summary>
    public string? Agrupacion { get; init; } = p_agrupacion;
    /// <summary>
    /// Stays null when the source list is null; it does not become an empty array.
    /// </summary>
    public Filtro[]? Filtros { get; init; } = p_filtros;

    public static FiltrosPedidoCompraDameListaOkAgrupacionFiltro? AModeloDeRespuesta(IFiltrosPedidoCompraDameLista.AgrupacionFiltro? p_valor)
    {
        // A null source returns null before anything else is read. Filtros goes through ?.Select,
        // so a null source array gives null and an empty one gives an empty array. The ! only
        // silences the nullable warning, so a null element still maps to null. For example, a
        // source [f1, null] yields a two-element array whose second slot is null. ToArray runs the
        // projection now, so any enum-mapping exception surfaces here rather than during
        // serialization.
        return p_valor is null ? null : new FiltrosPedidoCompraDameListaOkAgrupacionFiltro(p_valor.Agrupacion, p_valor.Filtros?.Select(p_valor_Filtros_sub => Filtro.AModeloDeRespuesta(p_valor_Filtros_sub)!).ToArray());
    }

    public static FiltrosPedidoCompraDameListaOkAgrupacionFiltro? DeModeloDeCasoDeUso(IFiltrosPedidoCompraDameLista.AgrupacionFiltro? p_valor)
    {
        // Gives the same result as AModeloDeRespuesta, including null for null input.
        return AModeloDeRespuesta(p_valor);
    }

    [System.Runtime.Serialization.DataContract(Name = "FiltrosPedidoCompraDameListaOkAgrupacionFiltroFiltro")]
    public class Filtro(string? p_campo, Filtro.OtrosCamposLista[]? p_otrosCampos, string? p_descripcion, Filtro.FiltrosPedidoTipo p_tipo, int? p_n_digitos, int? p_n_decim, string? p_campo_pad, Filtro.FiltrosPedidoFormato p_formato, float? p_valorMaximo, Filtro.Valor[]? p_valores)
    {
        public string? Campo { get; init; } = p_campo;
        public OtrosCamposLista[]? OtrosCampos { get; init; } = p_otrosCampos;
        public string? Descripcion { get; init; } = p_descripcion;
        public FiltrosPedidoTipo Tipo { get; init; } = p_tipo;
        /// <summary>
        /// Nullable, unlike N_digitos in OtrosCamposLista, which is a plain int.
        /// </summary>
        public int? N_digitos { get; init; } = p_n_digitos;
        public int? N_decim { get; init; } = p_n_decim;
        public string? Campo_pad { get; init; } = p_campo_pad;
        public FiltrosPedidoFormato Formato { get; init; } = p_formato;
        /// <summary>
        /// Copied without rounding or range checks.
        /// </summary>
        public float? ValorMaximo { get; init; } = p_valorMaximo;
        public Valor[]? Valores { get; init; } = p_valores;

        public static Filtro? AModeloDeRespuesta(IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro? p_valor)
        {
            // Arguments are evaluated left to right: OtrosCampos is projected before Tipo and
            // Formato are converted, and Valores comes last. An exception in any of these steps
            // abandons the whole Filtro, so no partial object is returned. The constructor takes
            // non-nullable enums, so these calls resolve to the non-nullable overloads that throw
            // on an unlisted value. Null array elements survive as null, as at the grouping level.
            return p_valor is null ? null : new Filtro(p_valor.Campo, p_valor.OtrosCampos?.Select(p_valor_OtrosCampos_sub => OtrosCamposLista.AModeloDeRespuesta(p_valor_OtrosCampos_sub)!).ToArray(), p_valor.Descripcion, FiltrosPedidoTipoExtensiones.AModeloDeRespuesta(p_valor.Tipo), p_valor.N_digitos, p_valor.N_decim, p_valor.Campo_pad, FiltrosPedidoFormatoExtensiones.AModeloDeRespuesta(p_valor.Formato), p_valor.ValorMaximo, p_valor.Valores?.Select(p_valor_Valores_sub => Valor.AModeloDeRespuesta(p_valor_Valores_sub)!).ToArray());
        }

        public static Filtro? DeModeloDeCasoDeUso(IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro? p_valor)
        {
            // Delegates to AModeloDeRespuesta, so a null input gives null.
            return AModeloDeRespuesta(p_valor);
        }

        [System.Runtime.Serialization.DataContract(Name = "FiltrosPedidoCompraDameListaOkAgrupacionFiltroFiltroOtrosCamposLista")]
        public class OtrosCamposLista(string? p_campo, string? p_descripcion, OtrosCamposLista.FiltrosPedidoTipoOtros p_tipo, int p_n_digitos, int p_n_decimales)
        {
            public string? Campo { get; init; } = p_campo;
            public string? Descripcion { get; init; } = p_descripcion;
            public FiltrosPedidoTipoOtros Tipo { get; init; } = p_tipo;
            public int N_digitos { get; init; } = p_n_digitos;
            public int N_decimales { get; init; } = p_n_decimales;

            public static OtrosCamposLista? AModeloDeRespuesta(IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista? p_valor)
            {
                // Every value is copied field by field except Tipo, which goes through
                // FiltrosPedidoTipoOtrosExtensiones.
                return p_valor is null ? null : new OtrosCamposLista(p_valor.Campo, p_valor.Descripcion, FiltrosPedidoTipoOtrosExtensiones.AModeloDeRespuesta(p_valor.Tipo), p_valor.N_digitos, p_valor.N_decimales);
            }

            public static OtrosCamposLista? DeModeloDeCasoDeUso(IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista? p_valor)
            {
                return AModeloDeRespuesta(p_valor);
            }

            /// <summary>
            /// Despite the class name, these are plain static methods without a this parameter, so
            /// callers invoke them through the class name.
            /// </summary>
            public static class FiltrosPedidoTipoOtrosExtensiones
            {
                public static FiltrosPedidoTipoOtros AModeloDeRespuesta(IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros p_valor)
                {
                    // Matches by member name, not numeric value, so the mapping holds even if the
                    // two enums order their members differently. An integer cast to the source
                    // enum that matches no listed member reaches the discard arm and throws
                    // ParametrosIncorrectosException.
                    return p_valor switch
                    {
                        IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros.Texto => FiltrosPedidoTipoOtros.Texto,
                        IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros.Numero => FiltrosPedidoTipoOtros.Numero,
                        IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros.Importe => FiltrosPedidoTipoOtros.Importe,
                        IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros.Porcentaje => FiltrosPedidoTipoOtros.Porcentaje,
                        IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros.Fecha => FiltrosPedidoTipoOtros.Fecha,
                        _ => throw new ParametrosIncorrectosException()
                    };
                }

                public static FiltrosPedidoTipoOtros? AModeloDeRespuesta(IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros? p_valor)
                {
                    // A missing value returns null before the switch. For a present value, each
                    // constant pattern tests the underlying enum, so Numero maps to Numero. An
                    // unlisted present value throws, just as in the non-nullable overload.
                    return !p_valor.HasValue ? null : p_valor switch
                    {
                        IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros.Texto => FiltrosPedidoTipoOtros.Texto,
                        IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros.Numero => FiltrosPedidoTipoOtros.Numero,
                        IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros.Importe => FiltrosPedidoTipoOtros.Importe,
                        IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros.Porcentaje => FiltrosPedidoTipoOtros.Porcentaje,
                        IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros.Fecha => FiltrosPedidoTipoOtros.Fecha,
                        _ => throw new ParametrosIncorrectosException()
                    };
                }
            }

            /// <summary>
            /// With the converter, JSON output uses each member's EnumMember string instead of its
            /// number; for example, Porcentaje is written as "PORCENTAJE".
            /// </summary>
            [System.Text.Json.Serialization.JsonConverter(typeof(System.Text.Json.Serialization.JsonStringEnumMemberConverter))]
            [System.Runtime.Serialization.DataContract(Name = "FiltrosPedidoCompraDameListaOkAgrupacionFiltro.Filtro.OtrosCamposListaFiltrosPedidoTipoOtros")]
            public enum FiltrosPedidoTipoOtros
            {
                /// <summary>
                /// Members take the implicit values 0 to 4. The mapping switches never rely on
                /// these numbers.
                /// </summary>
                [System.Runtime.Serialization.EnumMember(Value = "TEXTO")] Texto,
                [System.Runtime.Serialization.EnumMember(Value = "NUMERO")] Numero,
                [System.Runtime.Serialization.EnumMember(Value = "IMPORTE")] Importe,
                [System.Runtime.Serialization.EnumMember(Value = "PORCENTAJE")] Porcentaje,
                [System.Runtime.Serialization.EnumMember(Value = "FECHA")] Fecha
            }
        }

        /// <summary>
        /// Converts the use-case Tipo enum by member name. One overload takes a required value and
        /// the other a nullable one.
        /// </summary>
        public static class FiltrosPedidoTipoExtensiones
        {
            public static FiltrosPedidoTipo AModeloDeRespuesta(IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoTipo p_valor)
            {
                // Each of the five listed members maps to the response member of the same name,
                // and anything else throws ParametrosIncorrectosException.
                return p_valor switch
                {
                    IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoTipo.Texto => FiltrosPedidoTipo.Texto,
                    IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoTipo.Numero => FiltrosPedidoTipo.Numero,
                    IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoTipo.Importe => FiltrosPedidoTipo.Importe,
                    IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoTipo.Porcentaje => FiltrosPedidoTipo.Porcentaje,
                    IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoTipo.Fecha => FiltrosPedidoTipo.Fecha,
                    _ => throw new ParametrosIncorrectosException()
                };
            }

            public static FiltrosPedidoTipo? AModeloDeRespuesta(IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoTipo? p_valor)
            {
                // Returns null for a missing value. Otherwise it follows the same five arms as the
                // non-nullable overload, including the throw on an unlisted value.
                return !p_valor.HasValue ? null : p_valor switch
                {
                    IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoTipo.Texto => FiltrosPedidoTipo.Texto,
                    IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoTipo.Numero => FiltrosPedidoTipo.Numero,
                    IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoTipo.Importe => FiltrosPedidoTipo.Importe,
                    IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoTipo.Porcentaje => FiltrosPedidoTipo.Porcentaje,
                    IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoTipo.Fecha => FiltrosPedidoTipo.Fecha,
                    _ => throw new ParametrosIncorrectosException()
                };
            }
        }

        /// <summary>
        /// Serialized as the EnumMember strings, which match the member names written in upper
        /// case.
        /// </summary>
        [System.Text.Json.Serialization.JsonConverter(typeof(System.Text.Json.Serialization.JsonStringEnumMemberConverter))]
        [System.Runtime.Serialization.DataContract(Name = "FiltrosPedidoCompraDameListaOkAgrupacionFiltro.FiltroFiltrosPedidoTipo")]
        public enum FiltrosPedidoTipo
        {
            /// <summary>
            /// Same members and wire strings as FiltrosPedidoTipoOtros, but a separate type with
            /// its own contract name, so the two cannot be assigned to each other without mapping.
            /// </summary>
            [System.Runtime.Serialization.EnumMember(Value = "TEXTO")] Texto,
            [System.Runtime.Serialization.EnumMember(Value = "NUMERO")] Numero,
            [System.Runtime.Serialization.EnumMember(Value = "IMPORTE")] Importe,
            [System.Runtime.Serialization.EnumMember(Value = "PORCENTAJE")] Porcentaje,
            [System.Runtime.Serialization.EnumMember(Value = "FECHA")] Fecha
        }

        /// <summary>
        /// The wire strings use hyphens where the member names use underscores. For example,
        /// Lista_compacta_seleccion_unica_paginada is written as
        /// "LISTA-COMPACTA-SELECCION-UNICA-PAGINADA".
        /// </summary>
        [System.Text.Json.Serialization.JsonConverter(typeof(System.Text.Json.Serialization.JsonStringEnumMemberConverter))]
        [System.Runtime.Serialization.DataContract(Name = "FiltrosPedidoCompraDameListaOkAgrupacionFiltro.FiltroFiltrosPedidoFormato")]
        public enum FiltrosPedidoFormato
        {
            /// <summary>
            /// Desde_hasta is written as "DESDE-HASTA". Readers of the JSON see only these strings,
            /// so renaming a member changes nothing on the wire unless its EnumMember value changes
            /// too.
            /// </summary>
            [System.Runtime.Serialization.EnumMember(Value = "DESDE-HASTA")] Desde_hasta,
            [System.Runtime.Serialization.EnumMember(Value = "LISTA")] Lista,
            [System.Runtime.Serialization.EnumMember(Value = "LISTA-PAGINADA")] Lista_paginada,
            [System.Runtime.Serialization.EnumMember(Value = "LISTA-SELECCION-UNICA")] Lista_seleccion_unica,
            [System.Runtime.Serialization.EnumMember(Value = "LISTA-SELECCION-UNICA-PAGINADA")] Lista_seleccion_unica_paginada,
            [System.Runtime.Serialization.EnumMember(Value = "LISTA-COMPACTA")] Lista_compacta,
            [System.Runtime.Serialization.EnumMember(Value = "LISTA-COMPACTA-PAGINADA")] Lista_compacta_paginada,
            [System.Runtime.Serialization.EnumMember(Value = "LISTA-COMPACTA-SELECCION-UNICA")] Lista_compacta_seleccion_unica,
            [System.Runtime.Serialization.EnumMember(Value = "LISTA-COMPACTA-SELECCION-UNICA-PAGINADA")] Lista_compacta_seleccion_unica_paginada,
            /// <summary>
            /// The ten members take the implicit values 0 to 9. The mapping below pairs them by
            /// name, not by these numbers.
            /// </summary>
            [System.Runtime.Serialization.EnumMember(Value = "LIBRE")] Libre
        }

        /// <summary>
        /// Converts the use-case Formato enum by member name. It has required and nullable
        /// overloads, like the Tipo mappers.
        /// </summary>
        public static class FiltrosPedidoFormatoExtensiones
        {
            public static FiltrosPedidoFormato AModeloDeRespuesta(IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato p_valor)
            {
                // There is one arm for each of the ten members. Adding a member to either enum
                // without adding an arm here makes that value throw ParametrosIncorrectosException
                // at mapping time.
                return p_valor switch
                {
                    IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Desde_hasta => FiltrosPedidoFormato.Desde_hasta,
                    IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista => FiltrosPedidoFormato.Lista,
                    IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_paginada => FiltrosPedidoFormato.Lista_paginada,
                    IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_seleccion_unica => FiltrosPedidoFormato.Lista_seleccion_unica,
                    IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_seleccion_unica_paginada => FiltrosPedidoFormato.Lista_seleccion_unica_paginada,
                    IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_compacta => FiltrosPedidoFormato.Lista_compacta,
                    IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_compacta_paginada => FiltrosPedidoFormato.Lista_compacta_paginada,
                    IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_compacta_seleccion_unica => FiltrosPedidoFormato.Lista_compacta_seleccion_unica,
                    IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_compacta_seleccion_unica_paginada => FiltrosPedidoFormato.Lista_compacta_seleccion_unica_paginada,
                    IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Libre => FiltrosPedidoFormato.Libre,
                    _ => throw new ParametrosIncorrectosException()
                };
            }

            public static FiltrosPedidoFormato? AModeloDeRespuesta(IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato? p_valor)
            {
                // A missing value returns null. For a present value, the ten arms and the throw
                // behave exactly as in the non-nullable overload.
                return !p_valor.HasValue ? null : p_valor switch
                {
                    IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Desde_hasta => FiltrosPedidoFormato.Desde_hasta,
                    IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista => FiltrosPedidoFormato.Lista,
                    IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_paginada => FiltrosPedidoFormato.Lista_paginada,
                    IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_seleccion_unica => FiltrosPedidoFormato.Lista_seleccion_unica,
                    IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_seleccion_unica_paginada => FiltrosPedidoFormato.Lista_seleccion_unica_paginada,
                    IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_compacta => FiltrosPedidoFormato.Lista_compacta,
                    IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_compacta_paginada => FiltrosPedidoFormato.Lista_compacta_paginada,
                    IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_compacta_seleccion_unica => FiltrosPedidoFormato.Lista_compacta_seleccion_unica,
                    IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_compacta_seleccion_unica_paginada => FiltrosPedidoFormato.Lista_compacta_seleccion_unica_paginada,
                    IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Libre => FiltrosPedidoFormato.Libre,
                    _ => throw new ParametrosIncorrectosException()
                };
            }
        }

        [System.Runtime.Serialization.DataContract(Name = "FiltrosPedidoCompraDameListaOkAgrupacionFiltroFiltroValor")]
        public class Valor(string? p_cod, string? p_descrip)
        {
            public string? Cod { get; init; } = p_cod;
            public string? Descrip { get; init; } = p_descrip;

            public static Valor? AModeloDeRespuesta(IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.Valor? p_valor)
            {
                // A null source yields null, which leaves a null slot in the parent Valores array.
                return p_valor is null ? null : new Valor(p_valor.Cod, p_valor.Descrip);
            }

            public static Valor? DeModeloDeCasoDeUso(IFiltrosPedidoCompraDameLista.AgrupacionFiltro.Filtro.Valor? p_valor)
            {
                // Delegates to AModeloDeRespuesta, so both names give identical results.
                return AModeloDeRespuesta(p_valor);
            }
        }
    }
}
