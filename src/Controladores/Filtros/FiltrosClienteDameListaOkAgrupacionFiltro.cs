/*
 * Converts the use-case result of IFiltrosClienteDameLista, a named grouping of filters, into
 * response objects that carry DataContract names and string values for their enums. The walk
 * starts at AModeloDeRespuesta on the grouping, which copies Agrupacion and maps each Filtro.
 * Filtro in turn maps its OtrosCamposLista and Valor arrays and translates its Tipo and Formato
 * enums through the static extension classes. Those translations are switch expressions by member
 * name that throw ParametrosIncorrectosException for any value with no named case. Each
 * DeModeloDeCasoDeUso only forwards to AModeloDeRespuesta, and at each class level a null input
 * yields null.
 */
using System.Runtime.Serialization;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros;
[DataContract(Name = "FiltrosClienteDameListaOkAgrupacionFiltro")]
public partial class FiltrosClienteDameListaOkAgrupacionFiltro
{
	/// <summary>
	/// Grouping label copied unchanged from the use-case object; it is not checked for null or
	/// empty here.
	/// </summary>
	public string Agrupacion { get; init; }

	/// <summary>
	/// Null when the source grouping had no filter array; an empty source array gives an empty
	/// array, not null.
	/// </summary>
	public Filtro[]? Filtros { get; init; }

	/// <summary>
	/// Plain assignment with no validation; the properties are init-only, so after construction
	/// they can change only through an object initializer.
	/// </summary>
	public FiltrosClienteDameListaOkAgrupacionFiltro( string p_agrupacion, Filtro[]? p_filtros )
	{
		Agrupacion = p_agrupacion;
		Filtros = p_filtros;
	}
}

public partial class FiltrosClienteDameListaOkAgrupacionFiltro
{
	/// <summary>
	/// Builds a new response grouping. The filter array is rebuilt element by element through
	/// Filtro.AModeloDeRespuesta, so ToArray always gives a new array rather than the source one. A
	/// null source element becomes a null element, since the null-forgiving operator only silences
	/// the Filtro?[] to Filtro[] mismatch. Example: a source with Agrupacion "X" and two filters
	/// yields "X" with a two-element array in the same order.
	/// </summary>
	public static FiltrosClienteDameListaOkAgrupacionFiltro? AModeloDeRespuesta( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro? p_valor )
	{
		// A null grouping returns before any nested mapping runs, so no enum translation is
		// attempted and no exception can be raised for it.
		return p_valor is null ?
			null :
			new FiltrosClienteDameListaOkAgrupacionFiltro(
				p_valor.Agrupacion,
				p_valor.Filtros?.Select( p_valor_Filtros_sub => FiltrosClienteDameListaOkAgrupacionFiltro.Filtro.AModeloDeRespuesta( p_valor_Filtros_sub ) ).ToArray()!
			);
	}

	/// <summary>
	/// Same result as AModeloDeRespuesta, including null for null and any exception from nested
	/// enum translation.
	/// </summary>
	public static FiltrosClienteDameListaOkAgrupacionFiltro? DeModeloDeCasoDeUso( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro? p_valor )
	{
		return AModeloDeRespuesta( p_valor );
	}

	[DataContract(Name = "FiltrosClienteDameListaOkAgrupacionFiltroFiltro")]
	public partial class Filtro
	{
		public string Campo { get; init; }

		/// <summary>
		/// Null when the source filter had no extra-field list; otherwise each entry is mapped
		/// through OtrosCamposLista.AModeloDeRespuesta.
		/// </summary>
		public OtrosCamposLista[]? OtrosCampos { get; init; }

		public string Descripcion { get; init; }

		/// <summary>
		/// Response-side copy of the type enum. A source value outside Texto, Numero, Importe and
		/// Porcentaje makes the mapping of the whole grouping fail with
		/// ParametrosIncorrectosException.
		/// </summary>
		public FiltrosClienteTipo Tipo { get; init; }

		/// <summary>
		/// Nullable, unlike N_digitos in OtrosCamposLista, so a missing source value passes through
		/// as null rather than as zero.
		/// </summary>
		public int? N_digitos { get; init; }

		public int? N_decim { get; init; }

		public string? Campo_pad { get; init; }

		public FiltrosClienteFormato Formato { get; init; }

		/// <summary>
		/// Passed through with no range check; null stays null.
		/// </summary>
		public float? ValorMaximo { get; init; }

		/// <summary>
		/// Option list, with each entry rebuilt through Valor.AModeloDeRespuesta; a null list stays
		/// null.
		/// </summary>
		public Valor[]? Valores { get; init; }

		/// <summary>
		/// Takes every field by position, so this order must match the argument order in
		/// AModeloDeRespuesta below. Tipo and Formato arrive there already translated to the
		/// response enums.
		/// </summary>
		public Filtro( string p_campo, OtrosCamposLista[]? p_otrosCampos, string p_descripcion, FiltrosClienteTipo p_tipo, int? p_n_digitos, int? p_n_decim, string? p_campo_pad, FiltrosClienteFormato p_formato, float? p_valorMaximo, Valor[]? p_valores )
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
	}

	public partial class Filtro
	{
		/// <summary>
		/// Maps one use-case filter. Scalars are copied, and the two arrays are rebuilt with Select
		/// and ToArray. Tipo and Formato go through the non-nullable enum overloads, because the
		/// constructor parameters are non-nullable and a nullable result could not be passed to
		/// them. Any untranslatable enum value throws, which also aborts the mapping of the
		/// enclosing grouping.
		/// </summary>
		public static Filtro? AModeloDeRespuesta( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro? p_valor )
		{
			return p_valor is null ?
				null :
				new Filtro(
					p_valor.Campo,
					p_valor.OtrosCampos?.Select( p_valor_OtrosCampos_sub => FiltrosClienteDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista.AModeloDeRespuesta( p_valor_OtrosCampos_sub ) ).ToArray()!,
					p_valor.Descripcion,
					FiltrosClienteTipoExtensiones.AModeloDeRespuesta( p_valor.Tipo ),
					p_valor.N_digitos,
					p_valor.N_decim,
					p_valor.Campo_pad,
					FiltrosClienteFormatoExtensiones.AModeloDeRespuesta( p_valor.Formato ),
					p_valor.ValorMaximo,
					p_valor.Valores?.Select( p_valor_Valores_sub => FiltrosClienteDameListaOkAgrupacionFiltro.Filtro.Valor.AModeloDeRespuesta( p_valor_Valores_sub ) ).ToArray()!
				);
		}

		/// <summary>
		/// Forwards to AModeloDeRespuesta with no behaviour of its own.
		/// </summary>
		public static Filtro? DeModeloDeCasoDeUso( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro? p_valor )
		{
			return AModeloDeRespuesta( p_valor );
		}

		[DataContract(Name = "FiltrosClienteDameListaOkAgrupacionFiltroFiltroValor")]
		public partial class Valor
		{
			/// <summary>
			/// Both members are nullable; nothing here requires a code or a description to be
			/// present.
			/// </summary>
			public string? Cod { get; init; }

			public string? Descrip { get; init; }

			public Valor( string? p_cod, string? p_descrip )
			{
				Cod = p_cod;
				Descrip = p_descrip;
			}
		}

		public partial class Valor
		{
			/// <summary>
			/// Copies Cod and Descrip into a new Valor; a null entry in the source option array
			/// comes back as null rather than as an empty Valor.
			/// </summary>
			public static Valor? AModeloDeRespuesta( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.Valor? p_valor )
			{
				return p_valor is null ?
					null :
					new Valor( p_valor.Cod, p_valor.Descrip );
			}

			/// <summary>
			/// Same result as AModeloDeRespuesta for options.
			/// </summary>
			public static Valor? DeModeloDeCasoDeUso( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.Valor? p_valor )
			{
				return AModeloDeRespuesta( p_valor );
			}

		}

		/// <summary>
		/// The EnumMember values give the serialized string for each member under data-contract
		/// serialization; for example, Importe is written as IMPORTE.
		/// </summary>
		[System.Text.Json.Serialization.JsonConverterAttribute( typeof( System.Text.Json.Serialization.JsonStringEnumMemberConverter ) )]		[DataContract(Name = "FiltrosClienteDameListaOkAgrupacionFiltro.FiltroFiltrosClienteTipo")]
		public enum FiltrosClienteTipo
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

		/// <summary>
		/// Translates the use-case tipo enum to the response enum by member name, not by numeric
		/// value, so the two enums' numbering does not affect the result.
		/// </summary>
		public static class FiltrosClienteTipoExtensiones
		{
			/// <summary>
			/// Example: the use-case Numero maps to Numero. A value with no named member, such as
			/// an out-of-range integer cast to the source enum, reaches the discard arm and throws
			/// ParametrosIncorrectosException.
			/// </summary>
			public static FiltrosClienteTipo AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteTipo p_valor)
			{
				return p_valor switch
				{
					Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteTipo.Texto => FiltrosClienteTipo.Texto
					,Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteTipo.Numero => FiltrosClienteTipo.Numero
					,Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteTipo.Importe => FiltrosClienteTipo.Importe
					,Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteTipo.Porcentaje => FiltrosClienteTipo.Porcentaje
					,_=> throw new ParametrosIncorrectosException()
				};
			}

			/// <summary>
			/// Nullable overload: null returns null before the switch, and any non-null value
			/// follows the same arms and the same exception as the non-nullable overload. Any
			/// change to the cases has to be made in both overloads.
			/// </summary>
			public static FiltrosClienteTipo? AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteTipo? p_valor)
			{
				if(p_valor == null )
				{
					return null;
				}
				// After the null check, the constant patterns are compared against the underlying
				// value of the nullable.
				return p_valor switch
				{
					Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteTipo.Texto => FiltrosClienteTipo.Texto
					,Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteTipo.Numero => FiltrosClienteTipo.Numero
					,Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteTipo.Importe => FiltrosClienteTipo.Importe
					,Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteTipo.Porcentaje => FiltrosClienteTipo.Porcentaje
					,_=>throw new ParametrosIncorrectosException()
				};
			}
		}

		/// <summary>
		/// Wire strings use hyphens where member names use underscores; for example,
		/// Lista_seleccion_unica is written as LISTA-SELECCION-UNICA, so the member name alone does
		/// not give the serialized form.
		/// </summary>
		[System.Text.Json.Serialization.JsonConverterAttribute( typeof( System.Text.Json.Serialization.JsonStringEnumMemberConverter ) )]		[DataContract(Name = "FiltrosClienteDameListaOkAgrupacionFiltro.FiltroFiltrosClienteFormato")]
		public enum FiltrosClienteFormato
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

		/// <summary>
		/// Each overload has ten named cases, one for each member of the response Formato enum. A
		/// source member with no case here falls to the throwing arm.
		/// </summary>
		public static class FiltrosClienteFormatoExtensiones
		{
			/// <summary>
			/// Example: the use-case Lista_compacta_paginada returns the response
			/// Lista_compacta_paginada. Pairing is by name, so each arm must name the same member
			/// on both sides.
			/// </summary>
			public static FiltrosClienteFormato AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteFormato p_valor)
			{
				return p_valor switch
				{
					Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteFormato.Desde_hasta => FiltrosClienteFormato.Desde_hasta
					,Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteFormato.Lista => FiltrosClienteFormato.Lista
					,Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteFormato.Lista_paginada => FiltrosClienteFormato.Lista_paginada
					,Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteFormato.Lista_seleccion_unica => FiltrosClienteFormato.Lista_seleccion_unica
					,Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteFormato.Lista_seleccion_unica_paginada => FiltrosClienteFormato.Lista_seleccion_unica_paginada
					,Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteFormato.Lista_compacta => FiltrosClienteFormato.Lista_compacta
					,Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteFormato.Lista_compacta_paginada => FiltrosClienteFormato.Lista_compacta_paginada
					,Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteFormato.Lista_compacta_seleccion_unica => FiltrosClienteFormato.Lista_compacta_seleccion_unica
					,Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteFormato.Lista_compacta_seleccion_unica_paginada => FiltrosClienteFormato.Lista_compacta_seleccion_unica_paginada
					,Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteFormato.Libre => FiltrosClienteFormato.Libre
					,_=> throw new ParametrosIncorrectosException()
				};
			}

			/// <summary>
			/// Null passes through as null; otherwise this behaves exactly like the non-nullable
			/// overload, including the exception.
			/// </summary>
			public static FiltrosClienteFormato? AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteFormato? p_valor)
			{
				if(p_valor == null )
				{
					return null;
				}
				return p_valor switch
				{
					Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteFormato.Desde_hasta => FiltrosClienteFormato.Desde_hasta
					,Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteFormato.Lista => FiltrosClienteFormato.Lista
					,Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteFormato.Lista_paginada => FiltrosClienteFormato.Lista_paginada
					,Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteFormato.Lista_seleccion_unica => FiltrosClienteFormato.Lista_seleccion_unica
					,Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteFormato.Lista_seleccion_unica_paginada => FiltrosClienteFormato.Lista_seleccion_unica_paginada
					,Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteFormato.Lista_compacta => FiltrosClienteFormato.Lista_compacta
					,Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteFormato.Lista_compacta_paginada => FiltrosClienteFormato.Lista_compacta_paginada
					,Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteFormato.Lista_compacta_seleccion_unica => FiltrosClienteFormato.Lista_compacta_seleccion_unica
					,Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteFormato.Lista_compacta_seleccion_unica_paginada => FiltrosClienteFormato.Lista_compacta_seleccion_unica_paginada
					,Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteFormato.Libre => FiltrosClienteFormato.Libre
					,_=>throw new ParametrosIncorrectosException()
				};
			}
		}

		[DataContract(Name = "FiltrosClienteDameListaOkAgrupacionFiltroFiltroOtrosCamposLista")]
		public partial class OtrosCamposLista
		{
			/// <summary>
			/// Extra field of a filter; Campo and Descripcion are copied unchanged.
			/// </summary>
			public string Campo { get; init; }

			public string Descripcion { get; init; }

			public FiltrosClienteTipoOtros Tipo { get; init; }

			/// <summary>
			/// Non-nullable, unlike the nullable digit counts on Filtro, so each extra field always
			/// carries a number, zero included.
			/// </summary>
			public int N_digitos { get; init; }

			public int N_decimales { get; init; }

			/// <summary>
			/// Positional constructor; Tipo arrives here already translated to
			/// FiltrosClienteTipoOtros by the mapping below.
			/// </summary>
			public OtrosCamposLista( string p_campo, string p_descripcion, FiltrosClienteTipoOtros p_tipo, int p_n_digitos, int p_n_decimales )
			{
				Campo = p_campo;
				Descripcion = p_descripcion;
				Tipo = p_tipo;
				N_digitos = p_n_digitos;
				N_decimales = p_n_decimales;
			}
		}

		public partial class OtrosCamposLista
		{
			/// <summary>
			/// Copies Campo, Descripcion and the two counts, and translates Tipo. An unmapped Tipo
			/// throws ParametrosIncorrectosException, which also aborts the mapping of the owning
			/// Filtro and grouping.
			/// </summary>
			public static OtrosCamposLista? AModeloDeRespuesta( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista? p_valor )
			{
				return p_valor is null ?
					null :
					new OtrosCamposLista(
						p_valor.Campo,
						p_valor.Descripcion,
						FiltrosClienteTipoOtrosExtensiones.AModeloDeRespuesta( p_valor.Tipo ),
						p_valor.N_digitos,
						p_valor.N_decimales
					);
			}

			/// <summary>
			/// Forwards to AModeloDeRespuesta.
			/// </summary>
			public static OtrosCamposLista? DeModeloDeCasoDeUso( Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista? p_valor )
			{
				return AModeloDeRespuesta( p_valor );
			}

			/// <summary>
			/// Separate from FiltrosClienteTipo: it has the same four members plus Fecha, so an
			/// extra field can be a date while a filter's own Tipo cannot.
			/// </summary>
			[System.Text.Json.Serialization.JsonConverterAttribute( typeof( System.Text.Json.Serialization.JsonStringEnumMemberConverter ) )]			[DataContract(Name = "FiltrosClienteDameListaOkAgrupacionFiltro.Filtro.OtrosCamposListaFiltrosClienteTipoOtros")]
			public enum FiltrosClienteTipoOtros
			{
				[EnumMember(Value = "TEXTO")]
				Texto,

				[EnumMember(Value = "NUMERO")]
				Numero,

				[EnumMember(Value = "IMPORTE")]
				Importe,

				[EnumMember(Value = "PORCENTAJE")]
				Porcentaje,

				/// <summary>
				/// Present only in this enum; serialized as FECHA.
				/// </summary>
				[EnumMember(Value = "FECHA")]
				Fecha

			}

			/// <summary>
			/// Same name-based translation as FiltrosClienteTipoExtensiones but with five cases
			/// instead of four. The two classes stay separate because they take different source
			/// enum types.
			/// </summary>
			public static class FiltrosClienteTipoOtrosExtensiones
			{
				/// <summary>
				/// Example: the use-case Fecha maps to Fecha; anything outside the five named
				/// members throws ParametrosIncorrectosException.
				/// </summary>
				public static FiltrosClienteTipoOtros AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosClienteTipoOtros p_valor)
				{
					return p_valor switch
					{
						Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosClienteTipoOtros.Texto => FiltrosClienteTipoOtros.Texto
						,Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosClienteTipoOtros.Numero => FiltrosClienteTipoOtros.Numero
						,Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosClienteTipoOtros.Importe => FiltrosClienteTipoOtros.Importe
						,Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosClienteTipoOtros.Porcentaje => FiltrosClienteTipoOtros.Porcentaje
						,Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosClienteTipoOtros.Fecha => FiltrosClienteTipoOtros.Fecha
						,_=> throw new ParametrosIncorrectosException()
					};
				}

				/// <summary>
				/// Nullable overload: returns null for null, and otherwise uses the same arms and
				/// exception as the overload above.
				/// </summary>
				public static FiltrosClienteTipoOtros? AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosClienteTipoOtros? p_valor)
				{
					if(p_valor == null )
					{
						return null;
					}
					return p_valor switch
					{
						Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosClienteTipoOtros.Texto => FiltrosClienteTipoOtros.Texto
						,Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosClienteTipoOtros.Numero => FiltrosClienteTipoOtros.Numero
						,Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosClienteTipoOtros.Importe => FiltrosClienteTipoOtros.Importe
						,Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosClienteTipoOtros.Porcentaje => FiltrosClienteTipoOtros.Porcentaje
						,Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosClienteTipoOtros.Fecha => FiltrosClienteTipoOtros.Fecha
						,_=>throw new ParametrosIncorrectosException()
					};
				}
			}
		}
	}
}
