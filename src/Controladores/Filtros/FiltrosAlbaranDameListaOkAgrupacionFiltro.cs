/*
 * Converts the grouped filter definitions for a delivery-note list from the use-case model
 * (aliased CUFiltros) into response objects that the API serializes. The entry point is
 * AModeloDeRespuesta on the outer class, which hands each filter to Filtro.AModeloDeRespuesta.
 * That method in turn maps its OtrosCamposLista and Valor entries and converts its enums through
 * the switch-based helper classes. Each level returns null for null input, keeps null arrays as
 * null, and preserves element order. Enum values are matched by member name, and any value not
 * listed throws ParametrosIncorrectosException, which aborts the whole conversion. The classes
 * share no state, and every property is set once through its constructor and init accessors.
 */
using Dalrazo.CasosDeUso.Excepciones;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

using CUFiltros = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosAlbaranDameLista;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros;

/// <summary>
/// One named group of filters as returned to the client, with the group label in Agrupacion and its
/// filters in Filtros. The DataContract name is fixed explicitly, so renaming the C# class does not
/// change the contract name.
/// </summary>
[DataContract(Name = "FiltrosAlbaranDameListaOkAgrupacionFiltro")]
public class FiltrosAlbaranDameListaOkAgrupacionFiltro
{
	/// <summary>Agrupación</summary>
	/// <example>Datos generales</example>
	public string Agrupacion { get; init; }

	/// <summary>Filtro</summary>
	public Filtro[]? Filtros { get; init; }

	/// <summary>
	/// Stores both arguments without checks or copies, so the Filtros array is the very array the
	/// caller passed. A null label is accepted here even though the property is declared
	/// non-nullable.
	/// </summary>
	public FiltrosAlbaranDameListaOkAgrupacionFiltro(string p_agrupacion, Filtro[]? p_filtros)
	{
		Agrupacion = p_agrupacion;
		Filtros = p_filtros;
	}

	/// <summary>
	/// Builds the response group from a use-case group, or returns null for null input. The label
	/// is copied as is, and each filter is converted through Filtro.AModeloDeRespuesta, so an
	/// unmapped enum value in any filter propagates out of this call as an exception.
	/// </summary>
	public static FiltrosAlbaranDameListaOkAgrupacionFiltro? AModeloDeRespuesta(CUFiltros.AgrupacionFiltro? p_valor)
	{
		if (p_valor != null)
		{
			string __agrupacion = p_valor.Agrupacion;
			CUFiltros.AgrupacionFiltro.Filtro[]? __filtros = p_valor.Filtros;
			Filtro[]? __filtrosResponse;
			// Keeps null and empty apart. A null use-case array stays null, while an empty one
			// reaches the Select branch and becomes an empty array, so clients can tell the
			// difference.
			if (__filtros == null)
			{
				__filtrosResponse = null;
			}
			else
			{
				// ToArray runs the mapping right away, so any enum exception is raised here and
				// not later during serialization. Order is preserved, and a null element yields a
				// null entry rather than being dropped.
				__filtrosResponse = __filtros.Select(p_valor_Filtros_sub => Filtro.AModeloDeRespuesta(p_valor_Filtros_sub)).ToArray();
			}
			return new FiltrosAlbaranDameListaOkAgrupacionFiltro(__agrupacion, __filtrosResponse);
		}
		return null;
	}
	/// <summary>
	/// Same result as AModeloDeRespuesta; it only gives the conversion a second name.
	/// </summary>
	public static FiltrosAlbaranDameListaOkAgrupacionFiltro? DeModeloDeCasoDeUso(CUFiltros.AgrupacionFiltro? p_valor)
	{
		return AModeloDeRespuesta(p_valor);
	}

	/// <summary>
	/// One filterable field inside a group. It combines a field name and label, the value type,
	/// optional numeric precision, how the client should present it (Formato), and, for list
	/// formats, the selectable values.
	/// </summary>
	[DataContract(Name = "FiltrosAlbaranDameListaOkAgrupacionFiltroFiltro")]
	public class Filtro
	{
		/// <summary>Campo</summary>
		/// <example>Numero_albaran</example>
		public string Campo { get; init; }

		/// <summary>Otros campos</summary>
		public OtrosCamposLista[]? OtrosCampos { get; init; }

		/// <summary>Descripcion</summary>
		/// <example>Numero de albaran</example>
		public string Descripcion { get; init; }

		/// <summary>Tipo</summary>
		/// <example><code>TEXTO</code>,<code>NUMERO</code>,<code>IMPORTE</code>,<code>PORCENTAJE</code> o <code>FECHA</code></example>
		public FiltrosAlbaranTipo Tipo { get; init; }

		/// <summary>N digitos</summary>
		/// <example>10</example>
		public int? N_digitos { get; init; }

		/// <summary>N decim</summary>
		/// <example>2</example>
		public int? N_decim { get; init; }

		/// <summary>Campo pad</summary>
		/// <example>Numero_albaran</example>
		public string? Campo_pad { get; init; }

		/// <summary>Formato</summary>
		/// <example><code>LISTA</code>,<code>LISTA-PAGINADA</code>,<code>LISTA-SELECCION-UNICA</code> o <code>DESDE-HASTA</code></example>
		public FiltrosAlbaranFormato Formato { get; init; }

		/// <summary>Valor maximo</summary>
		/// <example>1</example>
		public float? ValorMaximo { get; init; }

		/// <summary>Valores</summary>
		/// <remarks>Este parámetro se habrá de informar cuando el campo <code>Formato</code> se le asigne el valor <code>LISTA</code>,<code>LISTA-PAGINADA</code> o <code>LISTA-SELECCION-UNICA</code></remarks>
		public Valor[]? Valores { get; init; }

		/// <summary>
		/// Assigns all ten values in parameter order without validation. Callers must keep that
		/// order, since several parameters share a type (string, int?) and a swap would still
		/// compile.
		/// </summary>
		public Filtro(string p_campo, OtrosCamposLista[]? p_otrosCampos, string p_descripcion, FiltrosAlbaranTipo p_tipo, int? p_n_digitos, int? p_n_decim, string? p_campo_pad, FiltrosAlbaranFormato p_formato, float? p_valorMaximo, Valor[]? p_valores)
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
		/// Converts one use-case filter field by field in declaration order. Scalars are copied
		/// unchanged, the two enums go through their helper classes, and the OtrosCampos and
		/// Valores arrays are mapped element by element. Returns null only when the input itself is
		/// null.
		/// </summary>
		public static Filtro? AModeloDeRespuesta(CUFiltros.AgrupacionFiltro.Filtro? p_valor)
		{
			if (p_valor != null)
			{
				string __campo = p_valor.Campo;
				CUFiltros.AgrupacionFiltro.Filtro.OtrosCamposLista[]? __otrosCampos = p_valor.OtrosCampos;
				OtrosCamposLista[]? __otrosCamposResponse;
				// Same null-versus-empty rule as for the group's filters: null stays null and an
				// empty array stays empty.
				if (__otrosCampos == null)
				{
					__otrosCamposResponse = null;
				}
				else
				{
					// Each extra field goes through OtrosCamposLista.AModeloDeRespuesta, which can
					// throw if its Tipo is not one of the five known members.
					__otrosCamposResponse = __otrosCampos.Select(p_valor_OtrosCampos_sub => OtrosCamposLista.AModeloDeRespuesta(p_valor_OtrosCampos_sub)).ToArray();
				}
				string __descripcion = p_valor.Descripcion;
				// Calls the non-nullable overload because the use-case Tipo is passed as a plain
				// enum. For example, use-case Porcentaje becomes response Porcentaje through the
				// switch, not through a numeric cast.
				FiltrosAlbaranTipo __tipoResponse = FiltrosAlbaranTipoExtensiones.AModeloDeRespuesta(p_valor.Tipo);
				int? __n_digitos = p_valor.N_digitos;
				int? __n_decim = p_valor.N_decim;
				string? __campo_pad = p_valor.Campo_pad;
				// Same approach for Formato. For example, use-case Lista_paginada maps to response
				// Lista_paginada, which serializes as LISTA-PAGINADA.
				FiltrosAlbaranFormato __formatoResponse = FiltrosAlbaranFormatoExtensiones.AModeloDeRespuesta(p_valor.Formato);
				float? __valorMaximo = p_valor.ValorMaximo;
				CUFiltros.AgrupacionFiltro.Filtro.Valor[]? __valores = p_valor.Valores;
				Valor[]? __valoresResponse;
				// Valores is mapped even for formats such as Desde_hasta. The code does not
				// enforce the remark that ties it to list formats, so whatever the use case
				// supplies is passed through.
				if (__valores == null)
				{
					__valoresResponse = null;
				}
				else
				{
					__valoresResponse = __valores.Select(p_valor_Valores_sub => Valor.AModeloDeRespuesta(p_valor_Valores_sub)).ToArray();
				}
				// Argument order must follow the constructor signature exactly. In particular,
				// N_digitos comes before N_decim, and both are int?, so a swap would compile
				// silently.
				return new Filtro(__campo, __otrosCamposResponse, __descripcion, __tipoResponse, __n_digitos, __n_decim, __campo_pad, __formatoResponse, __valorMaximo, __valoresResponse);
			}
			return null;
		}
		public static Filtro? DeModeloDeCasoDeUso(CUFiltros.AgrupacionFiltro.Filtro? p_valor)
		{
			return AModeloDeRespuesta(p_valor);
		}

		/// <summary>
		/// An extra field related to a filter. Unlike Filtro, its N_digitos and N_decimales are
		/// plain ints, so the use-case values must be non-null ints as well.
		/// </summary>
		[DataContract(Name = "FiltrosAlbaranDameListaOkAgrupacionFiltroFiltroOtrosCamposLista")]
		public class OtrosCamposLista
		{
			/// <summary>Campo</summary>
			/// <example>Importe_total_albaran</example>
			public string Campo { get; init; }

			/// <summary>Descripcion</summary>
			/// <example>Importe total del albarán</example>
			public string Descripcion { get; init; }

			/// <summary>Tipo</summary>
			/// <example><code>TEXTO</code>,<code>NUMERO</code>,<code>IMPORTE</code>,<code>PORCENTAJE</code> o <code>FECHA</code></example>
			public FiltrosAlbaranTipoOtros Tipo { get; init; }

			/// <summary>N digitos</summary>
			/// <example>10</example>
			public int N_digitos { get; init; }

			/// <summary>N decimales</summary>
			/// <example>2</example>
			public int N_decimales { get; init; }

			/// <summary>
			/// Stores the five values as given, with no range check on the digit or decimal counts.
			/// </summary>
			public OtrosCamposLista(string p_campo, string p_descripcion, FiltrosAlbaranTipoOtros p_tipo, int p_n_digitos, int p_n_decimales)
			{
				Campo = p_campo;
				Descripcion = p_descripcion;
				Tipo = p_tipo;
				N_digitos = p_n_digitos;
				N_decimales = p_n_decimales;
			}

			/// <summary>
			/// Returns null for null input. Otherwise it copies the scalars and converts Tipo
			/// through FiltrosAlbaranTipoOtrosExtensiones, whose exception escapes uncaught.
			/// </summary>
			public static OtrosCamposLista? AModeloDeRespuesta(CUFiltros.AgrupacionFiltro.Filtro.OtrosCamposLista? p_valor)
			{
				if (p_valor != null)
				{
					return new OtrosCamposLista(p_valor.Campo, p_valor.Descripcion, FiltrosAlbaranTipoOtrosExtensiones.AModeloDeRespuesta(p_valor.Tipo), p_valor.N_digitos, p_valor.N_decimales);
				}
				return null;
			}
			/// <summary>
			/// Alias of AModeloDeRespuesta with identical behaviour.
			/// </summary>
			public static OtrosCamposLista? DeModeloDeCasoDeUso(CUFiltros.AgrupacionFiltro.Filtro.OtrosCamposLista? p_valor)
			{
				return AModeloDeRespuesta(p_valor);
			}

			/// <summary>
			/// Has the same five members and wire strings as FiltrosAlbaranTipo but is a separate
			/// type. Values of one cannot be assigned to the other without going through a mapping.
			/// </summary>
			[JsonConverter(typeof(JsonStringEnumMemberConverter))]
			[DataContract(Name = "FiltrosAlbaranDameListaOkAgrupacionFiltro.Filtro.OtrosCamposListaFiltrosAlbaranTipoOtros")]
			public enum FiltrosAlbaranTipoOtros : int
			{
				[EnumMember(Value = "TEXTO")]
				Texto = 0,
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
			/// The methods here take no this parameter, so they are called as ordinary static
			/// methods and not with extension syntax.
			/// </summary>
			public static class FiltrosAlbaranTipoOtrosExtensiones
			{
				/// <summary>
				/// Maps by member name, one case per member. For example, use-case Fecha returns
				/// response Fecha. Any value outside the five cases, such as an integer cast into
				/// the use-case enum, reaches default and throws ParametrosIncorrectosException.
				/// Adding a member to the use-case enum therefore requires a new case here.
				/// </summary>
				public static FiltrosAlbaranTipoOtros AModeloDeRespuesta(CUFiltros.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros p_valor)
				{
					switch (p_valor)
					{
						case (CUFiltros.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Texto):
							{
								return FiltrosAlbaranTipoOtros.Texto;
							}
						case (CUFiltros.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Numero):
							{
								return FiltrosAlbaranTipoOtros.Numero;
							}
						case (CUFiltros.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Importe):
							{
								return FiltrosAlbaranTipoOtros.Importe;
							}
						case (CUFiltros.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Porcentaje):
							{
								return FiltrosAlbaranTipoOtros.Porcentaje;
							}
						case (CUFiltros.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Fecha):
							{
								return FiltrosAlbaranTipoOtros.Fecha;
							}
						default:
							{
								throw new ParametrosIncorrectosException();
							}
					}
				}
				/// <summary>
				/// Nullable overload. A missing value returns null before the switch, and a present
				/// value follows the same case list and the same exception as the non-nullable
				/// version.
				/// </summary>
				public static FiltrosAlbaranTipoOtros? AModeloDeRespuesta(CUFiltros.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros? p_valor)
				{
					if (!p_valor.HasValue)
					{
						return null;
					}
					switch (p_valor.Value)
					{
						case (CUFiltros.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Texto):
							{
								return FiltrosAlbaranTipoOtros.Texto;
							}
						case (CUFiltros.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Numero):
							{
								return FiltrosAlbaranTipoOtros.Numero;
							}
						case (CUFiltros.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Importe):
							{
								return FiltrosAlbaranTipoOtros.Importe;
							}
						case (CUFiltros.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Porcentaje):
							{
								return FiltrosAlbaranTipoOtros.Porcentaje;
							}
						case (CUFiltros.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Fecha):
							{
								return FiltrosAlbaranTipoOtros.Fecha;
							}
						default:
							{
								throw new ParametrosIncorrectosException();
							}
					}
				}
			}
		}

		/// <summary>
		/// Name-based conversions for the filter's main Tipo, with one overload for plain values
		/// and one for nullable values.
		/// </summary>
		public static class FiltrosAlbaranTipoExtensiones
		{
			/// <summary>
			/// Handles the five Tipo members by name. For example, use-case Importe gives response
			/// Importe, and anything else throws ParametrosIncorrectosException.
			/// </summary>
			public static FiltrosAlbaranTipo AModeloDeRespuesta(CUFiltros.AgrupacionFiltro.Filtro.FiltrosAlbaranTipo p_valor)
			{
				switch (p_valor)
				{
					case (CUFiltros.AgrupacionFiltro.Filtro.FiltrosAlbaranTipo.Texto):
						{
							return FiltrosAlbaranTipo.Texto;
						}
					case (CUFiltros.AgrupacionFiltro.Filtro.FiltrosAlbaranTipo.Numero):
						{
							return FiltrosAlbaranTipo.Numero;
						}
					case (CUFiltros.AgrupacionFiltro.Filtro.FiltrosAlbaranTipo.Importe):
						{
							return FiltrosAlbaranTipo.Importe;
						}
					case (CUFiltros.AgrupacionFiltro.Filtro.FiltrosAlbaranTipo.Porcentaje):
						{
							return FiltrosAlbaranTipo.Porcentaje;
						}
					case (CUFiltros.AgrupacionFiltro.Filtro.FiltrosAlbaranTipo.Fecha):
						{
							return FiltrosAlbaranTipo.Fecha;
						}
					default:
						{
							throw new ParametrosIncorrectosException();
						}
				}
			}
			/// <summary>
			/// Returns null when no value is present. Otherwise it behaves like the non-nullable
			/// overload above, including throwing on unknown values.
			/// </summary>
			public static FiltrosAlbaranTipo? AModeloDeRespuesta(CUFiltros.AgrupacionFiltro.Filtro.FiltrosAlbaranTipo? p_valor)
			{
				if (!p_valor.HasValue)
				{
					return null;
				}
				switch (p_valor.Value)
				{
					case (CUFiltros.AgrupacionFiltro.Filtro.FiltrosAlbaranTipo.Texto):
						{
							return FiltrosAlbaranTipo.Texto;
						}
					case (CUFiltros.AgrupacionFiltro.Filtro.FiltrosAlbaranTipo.Numero):
						{
							return FiltrosAlbaranTipo.Numero;
						}
					case (CUFiltros.AgrupacionFiltro.Filtro.FiltrosAlbaranTipo.Importe):
						{
							return FiltrosAlbaranTipo.Importe;
						}
					case (CUFiltros.AgrupacionFiltro.Filtro.FiltrosAlbaranTipo.Porcentaje):
						{
							return FiltrosAlbaranTipo.Porcentaje;
						}
					case (CUFiltros.AgrupacionFiltro.Filtro.FiltrosAlbaranTipo.Fecha):
						{
							return FiltrosAlbaranTipo.Fecha;
						}
					default:
						{
							throw new ParametrosIncorrectosException();
						}
				}
			}
		}

		/// <summary>
		/// Name-based conversions for Formato, which has ten members rather than the five of the
		/// Tipo enums.
		/// </summary>
		public static class FiltrosAlbaranFormatoExtensiones
		{
			/// <summary>
			/// Each of the ten use-case formats maps to the response member of the same name. For
			/// example, Lista_compacta_seleccion_unica_paginada maps to the member serialized as
			/// LISTA-COMPACTA-SELECCION-UNICA-PAGINADA. The case list must grow whenever either
			/// enum does, or new values will throw.
			/// </summary>
			public static FiltrosAlbaranFormato AModeloDeRespuesta(CUFiltros.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato p_valor)
			{
				switch (p_valor)
				{
					case (CUFiltros.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Desde_hasta):
						{
							return FiltrosAlbaranFormato.Desde_hasta;
						}
					case (CUFiltros.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista):
						{
							return FiltrosAlbaranFormato.Lista;
						}
					case (CUFiltros.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_paginada):
						{
							return FiltrosAlbaranFormato.Lista_paginada;
						}
					case (CUFiltros.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_seleccion_unica):
						{
							return FiltrosAlbaranFormato.Lista_seleccion_unica;
						}
					case (CUFiltros.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_seleccion_unica_paginada):
						{
							return FiltrosAlbaranFormato.Lista_seleccion_unica_paginada;
						}
					case (CUFiltros.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_compacta):
						{
							return FiltrosAlbaranFormato.Lista_compacta;
						}
					case (CUFiltros.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_compacta_paginada):
						{
							return FiltrosAlbaranFormato.Lista_compacta_paginada;
						}
					case (CUFiltros.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_compacta_seleccion_unica):
						{
							return FiltrosAlbaranFormato.Lista_compacta_seleccion_unica;
						}
					case (CUFiltros.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_compacta_seleccion_unica_paginada):
						{
							return FiltrosAlbaranFormato.Lista_compacta_seleccion_unica_paginada;
						}
					case (CUFiltros.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Libre):
						{
							return FiltrosAlbaranFormato.Libre;
						}
					default:
						{
							throw new ParametrosIncorrectosException();
						}
				}
			}
			/// <summary>
			/// Nullable variant. Null gives null, and any present value runs through the same ten
			/// cases and the same default exception.
			/// </summary>
			public static FiltrosAlbaranFormato? AModeloDeRespuesta(CUFiltros.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato? p_valor)
			{
				if (!p_valor.HasValue)
				{
					return null;
				}
				switch (p_valor.Value)
				{
					case (CUFiltros.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Desde_hasta):
						{
							return FiltrosAlbaranFormato.Desde_hasta;
						}
					case (CUFiltros.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista):
						{
							return FiltrosAlbaranFormato.Lista;
						}
					case (CUFiltros.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_paginada):
						{
							return FiltrosAlbaranFormato.Lista_paginada;
						}
					case (CUFiltros.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_seleccion_unica):
						{
							return FiltrosAlbaranFormato.Lista_seleccion_unica;
						}
					case (CUFiltros.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_seleccion_unica_paginada):
						{
							return FiltrosAlbaranFormato.Lista_seleccion_unica_paginada;
						}
					case (CUFiltros.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_compacta):
						{
							return FiltrosAlbaranFormato.Lista_compacta;
						}
					case (CUFiltros.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_compacta_paginada):
						{
							return FiltrosAlbaranFormato.Lista_compacta_paginada;
						}
					case (CUFiltros.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_compacta_seleccion_unica):
						{
							return FiltrosAlbaranFormato.Lista_compacta_seleccion_unica;
						}
					case (CUFiltros.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista_compacta_seleccion_unica_paginada):
						{
							return FiltrosAlbaranFormato.Lista_compacta_seleccion_unica_paginada;
						}
					case (CUFiltros.AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Libre):
						{
							return FiltrosAlbaranFormato.Libre;
						}
					default:
						{
							throw new ParametrosIncorrectosException();
						}
				}
			}
		}

		/// <summary>
		/// One selectable option of a list-type filter, with Cod as the value sent back and Descrip
		/// as the text shown. Cod is a string even when it holds digits.
		/// </summary>
		[DataContract(Name = "FiltrosAlbaranDameListaOkAgrupacionFiltroFiltroValor")]
		public class Valor
		{
			/// <summary>Cod</summary>
			/// <example>1</example>
			public string Cod { get; init; }

			/// <summary>Descrip</summary>
			/// <example>Pendiente</example>
			public string Descrip { get; init; }

			/// <summary>
			/// Stores the code and label as given, without checks.
			/// </summary>
			public Valor(string p_cod, string p_descrip)
			{
				Cod = p_cod;
				Descrip = p_descrip;
			}

			/// <summary>
			/// Returns null for null input. Otherwise it copies Cod and Descrip unchanged into a
			/// new response object.
			/// </summary>
			public static Valor? AModeloDeRespuesta(CUFiltros.AgrupacionFiltro.Filtro.Valor? p_valor)
			{
				if (p_valor != null)
				{
					return new Valor(p_valor.Cod, p_valor.Descrip);
				}
				return null;
			}
			public static Valor? DeModeloDeCasoDeUso(CUFiltros.AgrupacionFiltro.Filtro.Valor? p_valor)
			{
				return AModeloDeRespuesta(p_valor);
			}
		}

		/// <summary>
		/// Presentation formats, serialized as the hyphenated EnumMember text rather than the C#
		/// name. Desde_hasta is explicitly 0, so an unset FiltrosAlbaranFormato defaults to
		/// Desde_hasta and the rest count up from 1.
		/// </summary>
		[JsonConverter(typeof(JsonStringEnumMemberConverter))]
		[DataContract(Name = "FiltrosAlbaranDameListaOkAgrupacionFiltro.FiltroFiltrosAlbaranFormato")]
		public enum FiltrosAlbaranFormato : int
		{
			[EnumMember(Value = "DESDE-HASTA")]
			Desde_hasta = 0,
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
		/// Value types, serialized by their EnumMember text. Texto is 0, so an unset Tipo defaults
		/// to Texto.
		/// </summary>
		[JsonConverter(typeof(JsonStringEnumMemberConverter))]
		[DataContract(Name = "FiltrosAlbaranDameListaOkAgrupacionFiltro.FiltroFiltrosAlbaranTipo")]
		public enum FiltrosAlbaranTipo : int
		{
			[EnumMember(Value = "TEXTO")]
			Texto = 0,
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
