/*
 * Turns a use-case result describing one group of filters into a response object ready for
 * serialization, copying each field and rebuilding nested types by hand. The top-level mapper
 * walks the group's filter array and passes each entry to Filtro's mapper. That mapper passes its
 * extra-field list to OtrosCamposLista, its value list to Valor, and its two enum fields to the
 * matching extension classes. A null at any level comes back as null rather than as an empty
 * object, and a null array stays null. Every method is static and keeps no state, so the mappers
 * can be called in any order.
 */
using System.Linq;
using ModeloDeCasoDeUso = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros;

/// <summary>
/// The explicit contract name fixes the type name seen by DataContract-based serializers, so
/// renaming the C# class leaves it unchanged; each nested type below pins its own name the same
/// way.
/// </summary>
[System.Runtime.Serialization.DataContract(Name = "FiltrosVencimientoFacturaVentaDameListaOkAgrupacionFiltro")]
public class FiltrosVencimientoFacturaVentaDameListaOkAgrupacionFiltro
{
	/// <summary>
	/// Copied from the source as is; nothing here rejects a null or empty label.
	/// </summary>
	public string Agrupacion { get; init; }
    /// <summary>
    /// Null when the source list was null; otherwise it has the same length and order as the
    /// source, with a null entry wherever the source entry was null.
    /// </summary>
    public Filtro[] Filtros { get; init; }

	/// <summary>
	/// Properties are init-only, so once built they can only be set in an object initializer; the
	/// mappers below create instances through this constructor.
	/// </summary>
	public FiltrosVencimientoFacturaVentaDameListaOkAgrupacionFiltro(string p_agrupacion, Filtro[] p_filtros)
	{
		this.Agrupacion = p_agrupacion;
		this.Filtros = p_filtros;
	}

	/// <summary>
	/// Returns null for a null source, so callers must cope with a missing group. Example: a source
	/// with Agrupacion "A" and Filtros [f1, null] gives Agrupacion "A" and Filtros [mapped f1,
	/// null], because the null entry is passed to Filtro's mapper and comes back null.
	/// </summary>
	public static FiltrosVencimientoFacturaVentaDameListaOkAgrupacionFiltro AModeloDeRespuesta(ModeloDeCasoDeUso? p_valor)
	{
		if (p_valor != null)
		{
			// ToArray runs the Select at once, so the response owns a finished array rather than a
			// deferred query over the source list.
			return new FiltrosVencimientoFacturaVentaDameListaOkAgrupacionFiltro(
					p_valor.Agrupacion,
					p_valor.Filtros?.Select(p_valor_Filtros_sub =>
					{
						// An exception from a nested filter, such as an enum value outside the
						// known members, leaves this lambda and aborts the mapping of the whole
						// group.
						return Filtro.AModeloDeRespuesta(p_valor_Filtros_sub);
					}).ToArray()
				);
		}
		return null;
	}

	/// <summary>
	/// Has exactly the same behaviour as AModeloDeRespuesta, because it only forwards to it; a
	/// change there applies here too.
	/// </summary>
	public static FiltrosVencimientoFacturaVentaDameListaOkAgrupacionFiltro DeModeloDeCasoDeUso(ModeloDeCasoDeUso? p_valor)
	{
		return AModeloDeRespuesta(p_valor);
	}

    /// <summary>
    /// Response form of a single filter in the group; its extra-field list, value list and two
    /// enums are nested types mapped by their own helpers.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Name = "FiltrosVencimientoFacturaVentaDameListaOkAgrupacionFiltroFiltro")]
    public class Filtro
    {
        public string Campo { get; init; }
        public OtrosCamposLista[] OtrosCampos { get; init; }
        public string Descripcion { get; init; }
        /// <summary>
        /// Stored as the response enum, so serialization uses its EnumMember strings rather than
        /// the use-case enum's.
        /// </summary>
        public FiltrosVencimientoTipo Tipo { get; init; }
        /// <summary>
        /// Nullable here, unlike the non-nullable N_digitos in OtrosCamposLista; a null from the
        /// source is kept as null.
        /// </summary>
        public int? N_digitos { get; init; }
        /// <summary>
        /// Copied unchanged, null included; the mapper applies no range check.
        /// </summary>
        public int? N_decim { get; init; }
        public string Campo_pad { get; init; }
        /// <summary>
        /// Converted member by member, so a source value outside the ten listed formats makes the
        /// mapping throw instead of producing a value.
        /// </summary>
        public FiltrosVencimientoFormato Formato { get; init; }
        /// <summary>
        /// Null means the source supplied no maximum; any value is copied without bounds checking.
        /// </summary>
        public float? ValorMaximo { get; init; }
        /// <summary>
        /// Follows the same null and per-entry rules as the group's Filtros array.
        /// </summary>
        public Valor[] Valores { get; init; }

        /// <summary>
        /// Arguments are positional and several share a type (three strings and two int?), so
        /// swapping two of them in a call still compiles; keep the mapper's argument order in step
        /// with this signature.
        /// </summary>
        public Filtro(string p_campo, OtrosCamposLista[] p_otrosCampos, string p_descripcion, FiltrosVencimientoTipo p_tipo, int? p_n_digitos, int? p_n_decim, string p_campo_pad, FiltrosVencimientoFormato p_formato, float? p_valorMaximo, Valor[] p_valores)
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
        /// Builds every field from the source in constructor order; nested arrays go through their
        /// own mappers and the two enums through the extension classes, whose exceptions propagate
        /// from here.
        /// </summary>
        public static Filtro AModeloDeRespuesta(ModeloDeCasoDeUso.Filtro? p_valor)
        {
            if (p_valor != null)
            {
                // Each argument lines up with a constructor parameter by position only, so the
                // order below must match the constructor exactly.
                return new Filtro(
                        p_valor.Campo,
                        p_valor.OtrosCampos?.Select(p_valor_OtrosCampos_sub =>
                        {
                            // Each extra-field entry is mapped on its own; a null entry becomes a
                            // null element in the result array.
                            return OtrosCamposLista.AModeloDeRespuesta(p_valor_OtrosCampos_sub);
                        }).ToArray(),
                        p_valor.Descripcion,
                        FiltrosVencimientoTipoExtensiones.AModeloDeRespuesta(p_valor.Tipo),
                        p_valor.N_digitos,
                        p_valor.N_decim,
                        p_valor.Campo_pad,
                        FiltrosVencimientoFormatoExtensiones.AModeloDeRespuesta(p_valor.Formato),
                        p_valor.ValorMaximo,
                        p_valor.Valores?.Select(p_valor_Valores_sub =>
                        {
                            // Each value is mapped on its own, and ToArray fixes the result before
                            // the filter is built.
                            return Valor.AModeloDeRespuesta(p_valor_Valores_sub);
                        }).ToArray()
                    );
            }
            // A null filter gives null, which ends up as a null element in the group's array.
            return null;
        }

        /// <summary>
        /// Forwards to AModeloDeRespuesta and so behaves identically.
        /// </summary>
        public static Filtro DeModeloDeCasoDeUso(ModeloDeCasoDeUso.Filtro? p_valor)
        {
            return AModeloDeRespuesta(p_valor);
        }

        /// <summary>
        /// Describes an additional field attached to a filter, with its own type enum and numeric
        /// formatting.
        /// </summary>
        [System.Runtime.Serialization.DataContract(Name = "FiltrosVencimientoFacturaVentaDameListaOkAgrupacionFiltroFiltroOtrosCamposLista")]
        public class OtrosCamposLista
        {
            public string Campo { get; init; }
            public string Descripcion { get; init; }
            public FiltrosVencimientoTipoOtros Tipo { get; init; }
            /// <summary>
            /// Non-nullable, so the response always carries a number; the value is copied with no
            /// range check.
            /// </summary>
            public int N_digitos { get; init; }
            /// <summary>
            /// Same as N_digitos: always present and copied unchanged.
            /// </summary>
            public int N_decimales { get; init; }

            public OtrosCamposLista(string p_campo, string p_descripcion, FiltrosVencimientoTipoOtros p_tipo, int p_n_digitos, int p_n_decimales)
            {
                this.Campo = p_campo;
                this.Descripcion = p_descripcion;
                this.Tipo = p_tipo;
                this.N_digitos = p_n_digitos;
                this.N_decimales = p_n_decimales;
            }

            /// <summary>
            /// The parameter lacks the ? annotation used by the other mappers, yet a null source is
            /// still checked and yields null.
            /// </summary>
            public static OtrosCamposLista AModeloDeRespuesta(ModeloDeCasoDeUso.Filtro.OtrosCamposLista p_valor)
            {
                if (p_valor != null)
                {
                    // Campo and Descripcion are both strings, so swapping them here would compile;
                    // order must match the constructor.
                    return new OtrosCamposLista(
                            p_valor.Campo,
                            p_valor.Descripcion,
                            FiltrosVencimientoTipoOtrosExtensiones.AModeloDeRespuesta(p_valor.Tipo),
                            p_valor.N_digitos,
                            p_valor.N_decimales
                        );
                }
                return null;
            }

            /// <summary>
            /// Forwards to AModeloDeRespuesta with no extra logic.
            /// </summary>
            public static OtrosCamposLista DeModeloDeCasoDeUso(ModeloDeCasoDeUso.Filtro.OtrosCamposLista p_valor)
            {
                return AModeloDeRespuesta(p_valor);
            }

            /// <summary>
            /// The converter attribute makes System.Text.Json write this enum as text, using the
            /// EnumMember values below as the wire strings.
            /// </summary>
            [System.Text.Json.Serialization.JsonConverter(typeof(System.Text.Json.Serialization.JsonStringEnumMemberConverter))]
            [System.Runtime.Serialization.DataContract(Name = "FiltrosVencimientoFacturaVentaDameListaOkAgrupacionFiltro.Filtro.OtrosCamposListaFiltrosVencimientoTipoOtros")]
            public enum FiltrosVencimientoTipoOtros
			{
                /// <summary>
                /// The EnumMember value, not the member name, is the text on the wire, so renaming
                /// the member keeps the serialized form "TEXTO".
                /// </summary>
                [System.Runtime.Serialization.EnumMember(Value = "TEXTO")]
                Texto,
                [System.Runtime.Serialization.EnumMember(Value = "NUMERO")]
                Numero,
                [System.Runtime.Serialization.EnumMember(Value = "IMPORTE")]
                Importe,
                [System.Runtime.Serialization.EnumMember(Value = "PORCENTAJE")]
                Porcentaje,
                [System.Runtime.Serialization.EnumMember(Value = "FECHA")]
                Fecha
			}

            /// <summary>
            /// Two overloads that differ only in nullability; the nullable one returns null for
            /// null and otherwise uses the same member-by-member switch.
            /// </summary>
            public static class FiltrosVencimientoTipoOtrosExtensiones
            {
                public static FiltrosVencimientoTipoOtros AModeloDeRespuesta(ModeloDeCasoDeUso.Filtro.OtrosCamposLista.FiltrosVencimientoTipoOtros p_valor)
                {
                    // Matching by member rather than casting the number keeps the mapping correct
                    // even if either enum's members are reordered or renumbered.
                    switch (p_valor)
                    {
                        case ModeloDeCasoDeUso.Filtro.OtrosCamposLista.FiltrosVencimientoTipoOtros.Texto: return FiltrosVencimientoTipoOtros.Texto;
                        case ModeloDeCasoDeUso.Filtro.OtrosCamposLista.FiltrosVencimientoTipoOtros.Numero: return FiltrosVencimientoTipoOtros.Numero;
                        case ModeloDeCasoDeUso.Filtro.OtrosCamposLista.FiltrosVencimientoTipoOtros.Importe: return FiltrosVencimientoTipoOtros.Importe;
                        case ModeloDeCasoDeUso.Filtro.OtrosCamposLista.FiltrosVencimientoTipoOtros.Porcentaje: return FiltrosVencimientoTipoOtros.Porcentaje;
                        case ModeloDeCasoDeUso.Filtro.OtrosCamposLista.FiltrosVencimientoTipoOtros.Fecha: return FiltrosVencimientoTipoOtros.Fecha;
                        // Reached for any value that is not one of the five named members, for
                        // example an integer such as 9 cast to the source enum.
                        default:
                            {
                                throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException();
                            }
                    }
                }

                public static FiltrosVencimientoTipoOtros? AModeloDeRespuesta(ModeloDeCasoDeUso.Filtro.OtrosCamposLista.FiltrosVencimientoTipoOtros? p_valor)
                {
                    // A missing source type maps to a missing response type instead of throwing.
                    if (p_valor == null)
                    {
                        return null;
                    }

                    // Once null is ruled out, the underlying value goes through the same five
                    // cases as the non-nullable overload.
                    switch (p_valor.Value)
                    {
                        case ModeloDeCasoDeUso.Filtro.OtrosCamposLista.FiltrosVencimientoTipoOtros.Texto: return FiltrosVencimientoTipoOtros.Texto;
                        case ModeloDeCasoDeUso.Filtro.OtrosCamposLista.FiltrosVencimientoTipoOtros.Numero: return FiltrosVencimientoTipoOtros.Numero;
                        case ModeloDeCasoDeUso.Filtro.OtrosCamposLista.FiltrosVencimientoTipoOtros.Importe: return FiltrosVencimientoTipoOtros.Importe;
                        case ModeloDeCasoDeUso.Filtro.OtrosCamposLista.FiltrosVencimientoTipoOtros.Porcentaje: return FiltrosVencimientoTipoOtros.Porcentaje;
                        case ModeloDeCasoDeUso.Filtro.OtrosCamposLista.FiltrosVencimientoTipoOtros.Fecha: return FiltrosVencimientoTipoOtros.Fecha;
                        // As in the non-nullable overload, an unnamed value throws rather than
                        // being passed through.
                        default:
                            {
                                throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException();
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Same wire strings as the extra-field type enum, but a separate type with its own
        /// contract name, so the two can change independently.
        /// </summary>
        [System.Text.Json.Serialization.JsonConverter(typeof(System.Text.Json.Serialization.JsonStringEnumMemberConverter))]
        [System.Runtime.Serialization.DataContract(Name = "FiltrosVencimientoFacturaVentaDameListaOkAgrupacionFiltro.FiltroFiltrosVencimientoTipo")]
        public enum FiltrosVencimientoTipo
        {
            [System.Runtime.Serialization.EnumMember(Value = "TEXTO")]
            Texto,
            [System.Runtime.Serialization.EnumMember(Value = "NUMERO")]
            Numero,
            [System.Runtime.Serialization.EnumMember(Value = "IMPORTE")]
            Importe,
            [System.Runtime.Serialization.EnumMember(Value = "PORCENTAJE")]
            Porcentaje,
            [System.Runtime.Serialization.EnumMember(Value = "FECHA")]
            Fecha
        }

        /// <summary>
        /// Maps the use-case filter type to the response filter type; it has the same structure as
        /// the extra-field type mapper.
        /// </summary>
        public static class FiltrosVencimientoTipoExtensiones
        {
            /// <summary>
            /// Called from Filtro's mapper for the Tipo field; any value outside the five members
            /// throws ParametrosIncorrectosException.
            /// </summary>
            public static FiltrosVencimientoTipo AModeloDeRespuesta(ModeloDeCasoDeUso.Filtro.FiltrosVencimientoTipo p_valor)
            {
                switch (p_valor)
                {
                    case ModeloDeCasoDeUso.Filtro.FiltrosVencimientoTipo.Texto: return FiltrosVencimientoTipo.Texto;
                    case ModeloDeCasoDeUso.Filtro.FiltrosVencimientoTipo.Numero: return FiltrosVencimientoTipo.Numero;
                    case ModeloDeCasoDeUso.Filtro.FiltrosVencimientoTipo.Importe: return FiltrosVencimientoTipo.Importe;
                    case ModeloDeCasoDeUso.Filtro.FiltrosVencimientoTipo.Porcentaje: return FiltrosVencimientoTipo.Porcentaje;
                    case ModeloDeCasoDeUso.Filtro.FiltrosVencimientoTipo.Fecha: return FiltrosVencimientoTipo.Fecha;
                    default:
                        {
                            throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException();
                        }
                }
            }

            /// <summary>
            /// Returns null for null and otherwise applies the same five cases.
            /// </summary>
            public static FiltrosVencimientoTipo? AModeloDeRespuesta(ModeloDeCasoDeUso.Filtro.FiltrosVencimientoTipo? p_valor)
            {
                if (p_valor == null)
                {
                    return null;
                }

                switch (p_valor.Value)
                {
                    case ModeloDeCasoDeUso.Filtro.FiltrosVencimientoTipo.Texto: return FiltrosVencimientoTipo.Texto;
                    case ModeloDeCasoDeUso.Filtro.FiltrosVencimientoTipo.Numero: return FiltrosVencimientoTipo.Numero;
                    case ModeloDeCasoDeUso.Filtro.FiltrosVencimientoTipo.Importe: return FiltrosVencimientoTipo.Importe;
                    case ModeloDeCasoDeUso.Filtro.FiltrosVencimientoTipo.Porcentaje: return FiltrosVencimientoTipo.Porcentaje;
                    case ModeloDeCasoDeUso.Filtro.FiltrosVencimientoTipo.Fecha: return FiltrosVencimientoTipo.Fecha;
                    default:
                        {
                            throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException();
                        }
                }
            }
        }

        /// <summary>
        /// Ten presentation formats; their EnumMember strings, such as "LISTA-PAGINADA", use
        /// hyphens where the member names use underscores.
        /// </summary>
        [System.Text.Json.Serialization.JsonConverter(typeof(System.Text.Json.Serialization.JsonStringEnumMemberConverter))]
        [System.Runtime.Serialization.DataContract(Name = "FiltrosVencimientoFacturaVentaDameListaOkAgrupacionFiltro.FiltroFiltrosVencimientoFormato")]
        public enum FiltrosVencimientoFormato
        {
            /// <summary>
            /// On the wire this member is "DESDE-HASTA", not its C# name.
            /// </summary>
            [System.Runtime.Serialization.EnumMember(Value = "DESDE-HASTA")]
            Desde_hasta,
            [System.Runtime.Serialization.EnumMember(Value = "LISTA")]
            Lista,
            [System.Runtime.Serialization.EnumMember(Value = "LISTA-PAGINADA")]
            Lista_paginada,
            [System.Runtime.Serialization.EnumMember(Value = "LISTA-SELECCION-UNICA")]
            Lista_seleccion_unica,
            [System.Runtime.Serialization.EnumMember(Value = "LISTA-SELECCION-UNICA-PAGINADA")]
            Lista_seleccion_unica_paginada,
            [System.Runtime.Serialization.EnumMember(Value = "LISTA-COMPACTA")]
            Lista_compacta,
            [System.Runtime.Serialization.EnumMember(Value = "LISTA-COMPACTA-PAGINADA")]
            Lista_compacta_paginada,
            [System.Runtime.Serialization.EnumMember(Value = "LISTA-COMPACTA-SELECCION-UNICA")]
            Lista_compacta_seleccion_unica,
            [System.Runtime.Serialization.EnumMember(Value = "LISTA-COMPACTA-SELECCION-UNICA-PAGINADA")]
            Lista_compacta_seleccion_unica_paginada,
            /// <summary>
            /// Written as "LIBRE" by the converter attribute above.
            /// </summary>
            [System.Runtime.Serialization.EnumMember(Value = "LIBRE")]
            Libre
        }

        /// <summary>
        /// Maps formats member by member, so every new member added to either enum needs its own
        /// case here and in the nullable overload below.
        /// </summary>
        public static class FiltrosVencimientoFormatoExtensiones
        {
            /// <summary>
            /// Example: Lista_compacta_paginada in the source returns the response member of the
            /// same name, which is serialized as "LISTA-COMPACTA-PAGINADA".
            /// </summary>
            public static FiltrosVencimientoFormato AModeloDeRespuesta(ModeloDeCasoDeUso.Filtro.FiltrosVencimientoFormato p_valor)
            {
                switch (p_valor)
                {
                    case ModeloDeCasoDeUso.Filtro.FiltrosVencimientoFormato.Desde_hasta: return FiltrosVencimientoFormato.Desde_hasta;
                    case ModeloDeCasoDeUso.Filtro.FiltrosVencimientoFormato.Lista: return FiltrosVencimientoFormato.Lista;
                    case ModeloDeCasoDeUso.Filtro.FiltrosVencimientoFormato.Lista_paginada: return FiltrosVencimientoFormato.Lista_paginada;
                    case ModeloDeCasoDeUso.Filtro.FiltrosVencimientoFormato.Lista_seleccion_unica: return FiltrosVencimientoFormato.Lista_seleccion_unica;
                    case ModeloDeCasoDeUso.Filtro.FiltrosVencimientoFormato.Lista_seleccion_unica_paginada: return FiltrosVencimientoFormato.Lista_seleccion_unica_paginada;
                    case ModeloDeCasoDeUso.Filtro.FiltrosVencimientoFormato.Lista_compacta: return FiltrosVencimientoFormato.Lista_compacta;
                    case ModeloDeCasoDeUso.Filtro.FiltrosVencimientoFormato.Lista_compacta_paginada: return FiltrosVencimientoFormato.Lista_compacta_paginada;
                    case ModeloDeCasoDeUso.Filtro.FiltrosVencimientoFormato.Lista_compacta_seleccion_unica: return FiltrosVencimientoFormato.Lista_compacta_seleccion_unica;
                    case ModeloDeCasoDeUso.Filtro.FiltrosVencimientoFormato.Lista_compacta_seleccion_unica_paginada: return FiltrosVencimientoFormato.Lista_compacta_seleccion_unica_paginada;
                    case ModeloDeCasoDeUso.Filtro.FiltrosVencimientoFormato.Libre: return FiltrosVencimientoFormato.Libre;
                    // Any format without a case above lands here and stops the mapping.
                    default:
                        {
                            throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException();
                        }
                }
            }

            /// <summary>
            /// Same ten cases as the overload above, with a null source returning null first.
            /// </summary>
            public static FiltrosVencimientoFormato? AModeloDeRespuesta(ModeloDeCasoDeUso.Filtro.FiltrosVencimientoFormato? p_valor)
            {
                if (p_valor == null)
                {
                    return null;
                }

                switch (p_valor.Value)
                {
                    case ModeloDeCasoDeUso.Filtro.FiltrosVencimientoFormato.Desde_hasta: return FiltrosVencimientoFormato.Desde_hasta;
                    case ModeloDeCasoDeUso.Filtro.FiltrosVencimientoFormato.Lista: return FiltrosVencimientoFormato.Lista;
                    case ModeloDeCasoDeUso.Filtro.FiltrosVencimientoFormato.Lista_paginada: return FiltrosVencimientoFormato.Lista_paginada;
                    case ModeloDeCasoDeUso.Filtro.FiltrosVencimientoFormato.Lista_seleccion_unica: return FiltrosVencimientoFormato.Lista_seleccion_unica;
                    case ModeloDeCasoDeUso.Filtro.FiltrosVencimientoFormato.Lista_seleccion_unica_paginada: return FiltrosVencimientoFormato.Lista_seleccion_unica_paginada;
                    case ModeloDeCasoDeUso.Filtro.FiltrosVencimientoFormato.Lista_compacta: return FiltrosVencimientoFormato.Lista_compacta;
                    case ModeloDeCasoDeUso.Filtro.FiltrosVencimientoFormato.Lista_compacta_paginada: return FiltrosVencimientoFormato.Lista_compacta_paginada;
                    case ModeloDeCasoDeUso.Filtro.FiltrosVencimientoFormato.Lista_compacta_seleccion_unica: return FiltrosVencimientoFormato.Lista_compacta_seleccion_unica;
                    case ModeloDeCasoDeUso.Filtro.FiltrosVencimientoFormato.Lista_compacta_seleccion_unica_paginada: return FiltrosVencimientoFormato.Lista_compacta_seleccion_unica_paginada;
                    case ModeloDeCasoDeUso.Filtro.FiltrosVencimientoFormato.Libre: return FiltrosVencimientoFormato.Libre;
                    default:
                        {
                            // Unlike a null source, which returns null, an unnamed format value
                            // throws.
                            throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException();
                        }
                }
            }
        }

        /// <summary>
        /// A code and description pair offered as a predefined value of a filter.
        /// </summary>
        [System.Runtime.Serialization.DataContract(Name = "FiltrosVencimientoFacturaVentaDameListaOkAgrupacionFiltroFiltroValor")]
        public class Valor
        {
            public string Cod { get; init; }
            public string Descrip { get; init; }

            /// <summary>
            /// Both parameters are strings, so the call in the mapper must keep code first and
            /// description second.
            /// </summary>
            public Valor(string p_cod, string p_descrip)
            {
                this.Cod = p_cod;
                this.Descrip = p_descrip;
            }

            /// <summary>
            /// Null gives null; otherwise the two strings are copied without any check for
            /// emptiness.
            /// </summary>
            public static Valor AModeloDeRespuesta(ModeloDeCasoDeUso.Filtro.Valor? p_valor)
            {
                if (p_valor != null)
                {
                    return new Valor(
                            p_valor.Cod,
                            p_valor.Descrip
                        );
                }
                return null;
            }

            /// <summary>
            /// Forwards to AModeloDeRespuesta and shares its null handling.
            /// </summary>
            public static Valor DeModeloDeCasoDeUso(ModeloDeCasoDeUso.Filtro.Valor? p_valor)
            {
                return AModeloDeRespuesta(p_valor);
            }
        }
    }
}
