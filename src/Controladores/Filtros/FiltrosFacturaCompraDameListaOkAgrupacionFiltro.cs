/*
 * Converts a use-case grouping of filters into a serializable response shape: one grouping name
 * plus an array of filters, each with optional extra fields and optional selectable values.
 * Conversion starts at the outer AModeloDeRespuesta. It maps every filter through
 * Filtro.AModeloDeRespuesta, which maps that filter's extra fields and values and translates its
 * two enums through the extension classes. Every object mapper turns a null input into null. Every
 * enum mapper throws ParametrosIncorrectosException for a value it has no arm for, which aborts
 * the whole conversion. No state is shared: all properties are init-only and are set once by
 * constructors.
 */
using CasoDeUso = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosFacturaCompraDameLista;
using ModeloDeRespuesta = Dalrazo.Api.Modulo.B2B.Controladores.Filtros.FiltrosFacturaCompraDameListaOkAgrupacionFiltro;
using System.Linq;
using System.Text.Json.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros;

using System.Runtime.Serialization;

/// <summary>
/// Response model for one grouping. The ModeloDeRespuesta alias refers back to this class, so
/// ModeloDeRespuesta.Filtro below is the nested Filtro type, not a separate one.
/// </summary>
[DataContract(Name = "FiltrosFacturaCompraDameListaOkAgrupacionFiltro")]
public class FiltrosFacturaCompraDameListaOkAgrupacionFiltro
{
	/// <summary>
	/// One filter in the grouping, holding its field, type, display format, limits, extra fields
	/// and selectable values.
	/// </summary>
	[DataContract(Name = "FiltrosFacturaCompraDameListaOkAgrupacionFiltroFiltro")]
	public class Filtro
	{
		/// <summary>
		/// An extra field attached to a filter. Unlike the parent Filtro, its digit and decimal
		/// counts are plain ints, so they are never null in the response.
		/// </summary>
		[DataContract(Name = "FiltrosFacturaCompraDameListaOkAgrupacionFiltroFiltroOtrosCamposLista")]
		public class OtrosCamposLista
		{
			public string Campo { get; init; }
			public string Descripcion { get; init; }
			public FiltrosFacturasTipoOtros Tipo { get; init; }
			public int N_digitos { get; init; }
			public int N_decimales { get; init; }

			/// <summary>
			/// Only copies its arguments: a negative N_digitos or a null Campo passes through
			/// unchanged.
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
			/// A null source returns null, so a null element inside the source OtrosCampos array
			/// becomes a null element in the response array instead of throwing. Tipo goes through
			/// the non-nullable enum mapper, because the constructor parameter is non-nullable, so
			/// a value that mapper does not list throws.
			/// </summary>
			public static ModeloDeRespuesta.Filtro.OtrosCamposLista AModeloDeRespuesta(CasoDeUso.AgrupacionFiltro.Filtro.OtrosCamposLista p_valor)
			{
				if (p_valor != null)
				{
					return new ModeloDeRespuesta.Filtro.OtrosCamposLista(
						p_campo: p_valor.Campo,
						p_descripcion: p_valor.Descripcion,
						p_tipo: ModeloDeRespuesta.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtrosExtensiones.AModeloDeRespuesta(p_valor.Tipo),
						p_n_digitos: p_valor.N_digitos,
						p_n_decimales: p_valor.N_decimales
					);
				}

				return null;
			}
			/// <summary>
			/// Same mapping under the opposite naming direction; it adds no behaviour, so both
			/// names give the same result for every input.
			/// </summary>
			public static ModeloDeRespuesta.Filtro.OtrosCamposLista DeModeloDeCasoDeUso(CasoDeUso.AgrupacionFiltro.Filtro.OtrosCamposLista p_valor)
			{
				return AModeloDeRespuesta(p_valor);
			}

			/// <summary>
			/// Translates the use-case enum to the response enum by member name, not by underlying
			/// number, so reordering either enum keeps the mapping correct.
			/// </summary>
			public static class FiltrosFacturasTipoOtrosExtensiones
			{
				/// <exception cref="Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException"></exception>
				public static ModeloDeRespuesta.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros AModeloDeRespuesta(CasoDeUso.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros p_valor)
				{
					// Five named arms. Any other value, such as an integer cast to the enum that
					// matches none of them, reaches the discard and throws
					// ParametrosIncorrectosException.
					return p_valor switch
					{
						CasoDeUso.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros.Texto => ModeloDeRespuesta.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros.Texto,
						CasoDeUso.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros.Numero => ModeloDeRespuesta.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros.Numero,
						CasoDeUso.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros.Importe => ModeloDeRespuesta.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros.Importe,
						CasoDeUso.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros.Porcentaje => ModeloDeRespuesta.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros.Porcentaje,
						CasoDeUso.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros.Fecha => ModeloDeRespuesta.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros.Fecha,
						_ => throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException()
					};
				}

				/// <exception cref="Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException"></exception>
				public static ModeloDeRespuesta.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros? AModeloDeRespuesta(CasoDeUso.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros? p_valor)
				{
					// An empty nullable gives null rather than throwing; only a present but
					// unlisted value throws.
					if (!p_valor.HasValue) return null;

					return p_valor.Value switch
					{
						CasoDeUso.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros.Texto => ModeloDeRespuesta.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros.Texto,
						CasoDeUso.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros.Numero => ModeloDeRespuesta.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros.Numero,
						CasoDeUso.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros.Importe => ModeloDeRespuesta.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros.Importe,
						CasoDeUso.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros.Porcentaje => ModeloDeRespuesta.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros.Porcentaje,
						CasoDeUso.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros.Fecha => ModeloDeRespuesta.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros.Fecha,
						_ => throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException()
					};
				}
			}

			/// <summary>
			/// The converter makes JSON carry the EnumMember text, so Porcentaje is written as
			/// "PORCENTAJE" rather than its underlying number 3.
			/// </summary>
			[JsonConverter(typeof(JsonStringEnumMemberConverter))]
			[DataContract(Name = "FiltrosFacturaCompraDameListaOkAgrupacionFiltro.Filtro.OtrosCamposListaFiltrosFacturasTipoOtros")]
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
				Fecha,
			}
		}
		/// <summary>
		/// A selectable value of a filter, held as a code and its description text, both copied
		/// without checks.
		/// </summary>
		[DataContract(Name = "FiltrosFacturaCompraDameListaOkAgrupacionFiltroFiltroValor")]
		public class Valor
		{
			public string Cod { get; init; }
			public string Descrip { get; init; }

			public Valor(string p_cod, string p_descrip)
			{
				this.Cod = p_cod;
				this.Descrip = p_descrip;
			}

			/// <summary>
			/// A null source maps to null, matching how Filtro maps its Valores array element by
			/// element and keeps null entries.
			/// </summary>
			public static ModeloDeRespuesta.Filtro.Valor AModeloDeRespuesta(CasoDeUso.AgrupacionFiltro.Filtro.Valor p_valor)
			{
				if (p_valor != null)
				{
					return new ModeloDeRespuesta.Filtro.Valor(
						p_cod: p_valor.Cod,
						p_descrip: p_valor.Descrip
					);
				}

				return null;
			}
			public static ModeloDeRespuesta.Filtro.Valor DeModeloDeCasoDeUso(CasoDeUso.AgrupacionFiltro.Filtro.Valor p_valor)
			{
				return AModeloDeRespuesta(p_valor);
			}
		}
		/// <summary>
		/// The same name-based translation as the extra-field type enum, applied to the filter's
		/// own Tipo. The two enums have identical members but are distinct types, so each needs its
		/// own mapper.
		/// </summary>
		public static class FiltrosFacturaTipoExtensiones
		{
			/// <exception cref="Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException"></exception>
			public static ModeloDeRespuesta.Filtro.FiltrosFacturaTipo AModeloDeRespuesta(CasoDeUso.AgrupacionFiltro.Filtro.FiltrosFacturaTipo p_valor)
			{
				// For example, Importe maps to Importe; any member not listed throws
				// ParametrosIncorrectosException.
				return p_valor switch
				{
					CasoDeUso.AgrupacionFiltro.Filtro.FiltrosFacturaTipo.Texto => ModeloDeRespuesta.Filtro.FiltrosFacturaTipo.Texto,
					CasoDeUso.AgrupacionFiltro.Filtro.FiltrosFacturaTipo.Numero => ModeloDeRespuesta.Filtro.FiltrosFacturaTipo.Numero,
					CasoDeUso.AgrupacionFiltro.Filtro.FiltrosFacturaTipo.Importe => ModeloDeRespuesta.Filtro.FiltrosFacturaTipo.Importe,
					CasoDeUso.AgrupacionFiltro.Filtro.FiltrosFacturaTipo.Porcentaje => ModeloDeRespuesta.Filtro.FiltrosFacturaTipo.Porcentaje,
					CasoDeUso.AgrupacionFiltro.Filtro.FiltrosFacturaTipo.Fecha => ModeloDeRespuesta.Filtro.FiltrosFacturaTipo.Fecha,
					_ => throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException()
				};
			}

			/// <exception cref="Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException"></exception>
			public static ModeloDeRespuesta.Filtro.FiltrosFacturaTipo? AModeloDeRespuesta(CasoDeUso.AgrupacionFiltro.Filtro.FiltrosFacturaTipo? p_valor)
			{
				// An absent value gives null; a present value follows the same five arms as the
				// non-nullable overload.
				if (!p_valor.HasValue) return null;

				return p_valor.Value switch
				{
					CasoDeUso.AgrupacionFiltro.Filtro.FiltrosFacturaTipo.Texto => ModeloDeRespuesta.Filtro.FiltrosFacturaTipo.Texto,
					CasoDeUso.AgrupacionFiltro.Filtro.FiltrosFacturaTipo.Numero => ModeloDeRespuesta.Filtro.FiltrosFacturaTipo.Numero,
					CasoDeUso.AgrupacionFiltro.Filtro.FiltrosFacturaTipo.Importe => ModeloDeRespuesta.Filtro.FiltrosFacturaTipo.Importe,
					CasoDeUso.AgrupacionFiltro.Filtro.FiltrosFacturaTipo.Porcentaje => ModeloDeRespuesta.Filtro.FiltrosFacturaTipo.Porcentaje,
					CasoDeUso.AgrupacionFiltro.Filtro.FiltrosFacturaTipo.Fecha => ModeloDeRespuesta.Filtro.FiltrosFacturaTipo.Fecha,
					_ => throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException()
				};
			}
		}
		/// <summary>
		/// Maps a filter's display format; each of the ten listed members goes to the response
		/// member with the same name.
		/// </summary>
		public static class FiltrosFacturaFormatoExtensiones
		{
			/// <exception cref="Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException"></exception>
			public static ModeloDeRespuesta.Filtro.FiltrosFacturaFormato AModeloDeRespuesta(CasoDeUso.AgrupacionFiltro.Filtro.FiltrosFacturaFormato p_valor)
			{
				// Adding a format to the use-case enum needs both a new response member with its
				// EnumMember text and an arm here. Otherwise that format throws
				// ParametrosIncorrectosException during conversion.
				return p_valor switch
				{
					CasoDeUso.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Desde_hasta => ModeloDeRespuesta.Filtro.FiltrosFacturaFormato.Desde_hasta,
					CasoDeUso.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Lista => ModeloDeRespuesta.Filtro.FiltrosFacturaFormato.Lista,
					CasoDeUso.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Lista_paginada => ModeloDeRespuesta.Filtro.FiltrosFacturaFormato.Lista_paginada,
					CasoDeUso.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Lista_seleccion_unica => ModeloDeRespuesta.Filtro.FiltrosFacturaFormato.Lista_seleccion_unica,
					CasoDeUso.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Lista_seleccion_unica_paginada => ModeloDeRespuesta.Filtro.FiltrosFacturaFormato.Lista_seleccion_unica_paginada,
					CasoDeUso.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Lista_compacta => ModeloDeRespuesta.Filtro.FiltrosFacturaFormato.Lista_compacta,
					CasoDeUso.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Lista_compacta_paginada => ModeloDeRespuesta.Filtro.FiltrosFacturaFormato.Lista_compacta_paginada,
					CasoDeUso.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Lista_compacta_seleccion_unica => ModeloDeRespuesta.Filtro.FiltrosFacturaFormato.Lista_compacta_seleccion_unica,
					CasoDeUso.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Lista_compacta_seleccion_unica_paginada => ModeloDeRespuesta.Filtro.FiltrosFacturaFormato.Lista_compacta_seleccion_unica_paginada,
					CasoDeUso.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Libre => ModeloDeRespuesta.Filtro.FiltrosFacturaFormato.Libre,
					_ => throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException()
				};
			}

			/// <exception cref="Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException"></exception>
			public static ModeloDeRespuesta.Filtro.FiltrosFacturaFormato? AModeloDeRespuesta(CasoDeUso.AgrupacionFiltro.Filtro.FiltrosFacturaFormato? p_valor)
			{
				// Null stays null; a present value follows the same ten arms as the non-nullable
				// overload.
				if (!p_valor.HasValue) return null;

				return p_valor.Value switch
				{
					CasoDeUso.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Desde_hasta => ModeloDeRespuesta.Filtro.FiltrosFacturaFormato.Desde_hasta,
					CasoDeUso.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Lista => ModeloDeRespuesta.Filtro.FiltrosFacturaFormato.Lista,
					CasoDeUso.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Lista_paginada => ModeloDeRespuesta.Filtro.FiltrosFacturaFormato.Lista_paginada,
					CasoDeUso.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Lista_seleccion_unica => ModeloDeRespuesta.Filtro.FiltrosFacturaFormato.Lista_seleccion_unica,
					CasoDeUso.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Lista_seleccion_unica_paginada => ModeloDeRespuesta.Filtro.FiltrosFacturaFormato.Lista_seleccion_unica_paginada,
					CasoDeUso.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Lista_compacta => ModeloDeRespuesta.Filtro.FiltrosFacturaFormato.Lista_compacta,
					CasoDeUso.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Lista_compacta_paginada => ModeloDeRespuesta.Filtro.FiltrosFacturaFormato.Lista_compacta_paginada,
					CasoDeUso.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Lista_compacta_seleccion_unica => ModeloDeRespuesta.Filtro.FiltrosFacturaFormato.Lista_compacta_seleccion_unica,
					CasoDeUso.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Lista_compacta_seleccion_unica_paginada => ModeloDeRespuesta.Filtro.FiltrosFacturaFormato.Lista_compacta_seleccion_unica_paginada,
					CasoDeUso.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Libre => ModeloDeRespuesta.Filtro.FiltrosFacturaFormato.Libre,
					_ => throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException()
				};
			}
		}

		/// <summary>
		/// Written to JSON by its EnumMember text, so Fecha becomes "FECHA".
		/// </summary>
		[JsonConverter(typeof(JsonStringEnumMemberConverter))]
		[DataContract(Name = "FiltrosFacturaCompraDameListaOkAgrupacionFiltro.FiltroFiltrosFacturaTipo")]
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
			Fecha,
		}
		/// <summary>
		/// The EnumMember texts use hyphens where the member names use underscores, so
		/// Lista_compacta_paginada is written as "LISTA-COMPACTA-PAGINADA".
		/// </summary>
		[JsonConverter(typeof(JsonStringEnumMemberConverter))]
		[DataContract(Name = "FiltrosFacturaCompraDameListaOkAgrupacionFiltro.FiltroFiltrosFacturaFormato")]
		public enum FiltrosFacturaFormato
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

		public string Campo { get; init; }
		/// <summary>
		/// Null when the source array is null. Otherwise it has the same length and order as the
		/// source, with null entries kept as null.
		/// </summary>
		public ModeloDeRespuesta.Filtro.OtrosCamposLista[] OtrosCampos { get; init; }
		public string Descripcion { get; init; }
		public ModeloDeRespuesta.Filtro.FiltrosFacturaTipo Tipo { get; init; }
		/// <summary>
		/// Nullable here, unlike the extra-field digit count, so a missing count stays null in the
		/// response.
		/// </summary>
		public int? N_digitos { get; init; }
		public int? N_decim { get; init; }
		public string Campo_pad { get; init; }
		public ModeloDeRespuesta.Filtro.FiltrosFacturaFormato Formato { get; init; }
		/// <summary>
		/// Copied unchanged from the source, including null.
		/// </summary>
		public float? ValorMaximo { get; init; }
		public ModeloDeRespuesta.Filtro.Valor[] Valores { get; init; }

		/// <summary>
		/// Arrays are stored by reference, not copied, so later changes to a passed array show
		/// through OtrosCampos or Valores.
		/// </summary>
		public Filtro(
			string p_campo,
			ModeloDeRespuesta.Filtro.OtrosCamposLista[] p_otrosCampos,
			string p_descripcion,
			ModeloDeRespuesta.Filtro.FiltrosFacturaTipo p_tipo,
			int? p_n_digitos,
			int? p_n_decim,
			string p_campo_pad,
			ModeloDeRespuesta.Filtro.FiltrosFacturaFormato p_formato,
			float? p_valorMaximo,
			ModeloDeRespuesta.Filtro.Valor[] p_valores)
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
		/// Builds a response filter from the use-case one. Scalar fields are copied. OtrosCampos
		/// and Valores are mapped element by element behind ?., so a null array stays null. Tipo
		/// and Formato go through the non-nullable mappers because the constructor takes
		/// non-nullable enums, so an unlisted value in either throws and no filter is returned.
		/// </summary>
		public static ModeloDeRespuesta.Filtro AModeloDeRespuesta(CasoDeUso.AgrupacionFiltro.Filtro p_valor)
		{
			if (p_valor != null)
			{
				return new ModeloDeRespuesta.Filtro(
					p_campo: p_valor.Campo,
					p_otrosCampos: p_valor.OtrosCampos?.Select(p_valor_OtrosCampos_sub => { return ModeloDeRespuesta.Filtro.OtrosCamposLista.AModeloDeRespuesta(p_valor_OtrosCampos_sub); }).ToArray(),
					p_descripcion: p_valor.Descripcion,
					p_tipo: ModeloDeRespuesta.Filtro.FiltrosFacturaTipoExtensiones.AModeloDeRespuesta(p_valor.Tipo),
					p_n_digitos: p_valor.N_digitos,
					p_n_decim: p_valor.N_decim,
					p_campo_pad: p_valor.Campo_pad,
					p_formato: ModeloDeRespuesta.Filtro.FiltrosFacturaFormatoExtensiones.AModeloDeRespuesta(p_valor.Formato),
					p_valorMaximo: p_valor.ValorMaximo,
					p_valores: p_valor.Valores?.Select(p_valor_Valores_sub => { return ModeloDeRespuesta.Filtro.Valor.AModeloDeRespuesta(p_valor_Valores_sub); }).ToArray()
				);
			}

			return null;
		}
		/// <summary>
		/// Delegates to AModeloDeRespuesta, with the same null and exception behaviour.
		/// </summary>
		public static ModeloDeRespuesta.Filtro DeModeloDeCasoDeUso(CasoDeUso.AgrupacionFiltro.Filtro p_valor)
		{
			return AModeloDeRespuesta(p_valor);
		}
	}

	/// <summary>
	/// Grouping name, copied from the source unchanged.
	/// </summary>
	public string Agrupacion { get; init; }
	/// <summary>
	/// Null when the source Filtros is null. A null source filter yields a null element rather than
	/// being skipped, so positions line up with the source.
	/// </summary>
	public ModeloDeRespuesta.Filtro[] Filtros { get; init; }

	/// <summary>
	/// Stores both arguments without checks; the array is kept by reference.
	/// </summary>
	public FiltrosFacturaCompraDameListaOkAgrupacionFiltro(string p_agrupacion, ModeloDeRespuesta.Filtro[] p_filtros)
	{
		this.Agrupacion = p_agrupacion;
		this.Filtros = p_filtros;
	}

	/// <summary>
	/// Entry point of the conversion. A null grouping gives null; otherwise each source filter is
	/// mapped in order through Filtro.AModeloDeRespuesta. Because ToArray runs the mapping at once,
	/// any ParametrosIncorrectosException from an enum mapper surfaces here. For example, a
	/// grouping with three filters whose second has an unlisted Formato throws, and nothing is
	/// returned.
	/// </summary>
	public static FiltrosFacturaCompraDameListaOkAgrupacionFiltro AModeloDeRespuesta(CasoDeUso.AgrupacionFiltro p_valor)
	{
		if (p_valor != null)
		{
			return new FiltrosFacturaCompraDameListaOkAgrupacionFiltro(
				p_agrupacion: p_valor.Agrupacion,
				p_filtros: p_valor.Filtros?.Select(p_valor_Filtros_sub => { return ModeloDeRespuesta.Filtro.AModeloDeRespuesta(p_valor_Filtros_sub); }).ToArray()
			);
		}

		return null;
	}
	/// <summary>
	/// Delegates to AModeloDeRespuesta, so null input gives null and unlisted enum values throw in
	/// the same way.
	/// </summary>
	public static FiltrosFacturaCompraDameListaOkAgrupacionFiltro DeModeloDeCasoDeUso(CasoDeUso.AgrupacionFiltro p_valor)
	{
		return AModeloDeRespuesta(p_valor);
	}
}
