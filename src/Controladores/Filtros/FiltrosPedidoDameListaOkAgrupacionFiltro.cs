/*
 * Turns the use-case model of one filter grouping into a response model that can be serialized.
 * The model is a grouping with a label and an array of filters, and each filter carries extra
 * fields, a type, a format and a list of values. Conversion runs from the top down: the grouping's
 * AModeloDeRespuesta converts each filter, and that converts its extra fields, its values and its
 * enums through the nested converters. A null object becomes null, a null array stays null, and an
 * enum value that no case matches throws ParametrosIncorrectosException. There is no shared state,
 * and every property is set only through a constructor or an init accessor.
 */
using System.Linq;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros;

#pragma warning disable CS1591

/// <summary>
/// Response model for one grouping of order filters, with a label and the filters that belong to
/// it; the DataContract name fixes the contract name used for serialization.
/// </summary>
[DataContract(Name = "FiltrosPedidoDameListaOkAgrupacionFiltro")]
public class FiltrosPedidoDameListaOkAgrupacionFiltro {
	/// <summary>
	/// Stores both arguments as they are, with no null check and no copy, so the array instance
	/// passed in is the one exposed by Filtros.
	/// </summary>
	public FiltrosPedidoDameListaOkAgrupacionFiltro(string p_agrupacion, FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro[] p_filtros) {
		Agrupacion = p_agrupacion;
		Filtros = p_filtros;
	}

	public string Agrupacion { get; init; }

	/// <summary>
	/// Null whenever the source grouping's Filtros is null, so consumers must not assume an array
	/// is always present.
	/// </summary>
	public FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro[] Filtros { get; init; }

	/// <summary>
	/// Returns null for a null source. Otherwise it copies the label unchanged and converts each
	/// filter in source order. ToArray runs the projection at once, so an unmatched enum value in
	/// any filter throws here and no partial grouping is returned. For example, a source array of
	/// two filters whose second entry is null gives an array of length 2 whose second entry is
	/// null.
	/// </summary>
	public static FiltrosPedidoDameListaOkAgrupacionFiltro AModeloDeRespuesta(IFiltrosPedidoDameLista.AgrupacionFiltro p_valor) {
		// Null maps to null instead of throwing, so callers can pass an optional grouping straight
		// through.
		if (p_valor is null) {
			return null;
		}
		return new (
			p_agrupacion: p_valor.Agrupacion,
			p_filtros: p_valor.Filtros?.Select(p_valor_Filtros_sub => {
				return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.AModeloDeRespuesta(p_valor_Filtros_sub);
			}).ToArray()
		);
	}

	/// <summary>
	/// Gives the same result as AModeloDeRespuesta, which it calls directly, so the two names can
	/// be used interchangeably.
	/// </summary>
	public static FiltrosPedidoDameListaOkAgrupacionFiltro DeModeloDeCasoDeUso(IFiltrosPedidoDameLista.AgrupacionFiltro p_valor) {
		return FiltrosPedidoDameListaOkAgrupacionFiltro.AModeloDeRespuesta(p_valor);
	}


	/// <summary>
	/// Response model for a single filter in a grouping: the field it filters on, its display
	/// description, its data type and format, numeric limits and the selectable values.
	/// </summary>
	[DataContract(Name = "FiltrosPedidoDameListaOkAgrupacionFiltroFiltro")]
	public class Filtro {
		/// <summary>
		/// Assigns every argument to its property unchanged, with no validation of how Tipo,
		/// Formato and the numeric limits fit together.
		/// </summary>
		public Filtro(string p_campo, FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista[] p_otrosCampos, string p_descripcion, FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoTipo p_tipo, System.Int32? p_n_digitos, System.Int32? p_n_decim, string p_campo_pad, FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoFormato p_formato, System.Single? p_valorMaximo, FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.Valor[] p_valores) {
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
		/// Campo del pedido objeto de distribuciòn por el que se filtrará la lista
		/// </summary>
		public string Campo { get; init; }

		/// <summary>
		/// Otros campos utilizados en la condición de filtrado
		/// </summary>
		public FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista[] OtrosCampos { get; init; }

		/// <summary>
		/// Descripción del filtro en el idima correspondiente
		/// </summary>
		public string Descripcion { get; init; }

		/// <summary>
		/// Tipo de datos del filtro que determina su aspecto gráfico y condiciones de filtrado
		/// </summary>
		public FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoTipo Tipo { get; init; }

		/// <summary>
		/// Número máximo de caracteres del valor del filtro (cuando tipo es Texto o número).
		/// </summary>
		public System.Int32? N_digitos { get; init; }

		/// <summary>
		/// Número decimales del filtro (cuando tipo es número).
		/// </summary>
		public System.Int32? N_decim { get; init; }

		/// <summary>
		/// En el caso <c>campo</c> sea código, corresponde a la descripción de dicho código.
		/// Este campo so esta informado cuando el campo no es campo de a definición del informe.	
		/// </summary>
		public string Campo_pad { get; init; }

		/// <summary>
		/// Formato del filtro.
		/// </summary>
		public FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoFormato Formato { get; init; }

		/// <summary>
		/// Valor máximo del rango a seleccionar.
		/// Esta propiedad sólo se verá informada cuando el tipo del filtro sea Numérico e importe, y además, formato sea Desde - Hasta.
		/// </summary>
		public System.Single? ValorMaximo { get; init; }

		/// <summary>
		/// Valores del filtro
		/// </summary>
		public FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.Valor[] Valores { get; init; }

		/// <summary>
		/// Returns null for a null source. Otherwise it copies the scalar properties, including the
		/// nullable N_digitos, N_decim and ValorMaximo. It converts the two enums and both nested
		/// arrays element by element, keeping their order. The constructor parameters for Tipo and
		/// Formato are non-nullable, so the non-nullable enum overloads are the ones that fit here.
		/// Any ParametrosIncorrectosException they raise ends the whole conversion.
		/// </summary>
		public static FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro AModeloDeRespuesta(IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro p_valor) {
			if (p_valor is null) {
				return null;
			}
			return new (
				p_campo: p_valor.Campo,
				p_otrosCampos: p_valor.OtrosCampos?.Select(p_valor_OtrosCampos_sub => {
					return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista.AModeloDeRespuesta(p_valor_OtrosCampos_sub);
				}).ToArray(),
				p_descripcion: p_valor.Descripcion,
				p_tipo: FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoTipoExtensiones.AModeloDeRespuesta(p_valor.Tipo),
				p_n_digitos: p_valor.N_digitos,
				p_n_decim: p_valor.N_decim,
				p_campo_pad: p_valor.Campo_pad,
				p_formato: FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoFormatoExtensiones.AModeloDeRespuesta(p_valor.Formato),
				p_valorMaximo: p_valor.ValorMaximo,
				p_valores: p_valor.Valores?.Select(p_valor_Valores_sub => {
					// Values are converted one by one in source order; a null entry becomes null
					// in the resulting array.
					return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.Valor.AModeloDeRespuesta(p_valor_Valores_sub);
				}).ToArray()
			);
		}

		/// <summary>
		/// Returns exactly what AModeloDeRespuesta returns for the same input.
		/// </summary>
		public static FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro DeModeloDeCasoDeUso(IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro p_valor) {
			return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.AModeloDeRespuesta(p_valor);
		}


		/// <summary>
		/// Extra field used in the filter condition. Unlike Filtro, its digit and decimal counts
		/// are non-nullable ints, so the source must always supply them.
		/// </summary>
		[DataContract(Name = "FiltrosPedidoDameListaOkAgrupacionFiltroFiltroOtrosCamposLista")]
		public class OtrosCamposLista {
			/// <summary>
			/// Stores the arguments as given; a zero for either count is kept as zero rather than
			/// treated as missing.
			/// </summary>
			public OtrosCamposLista(string p_campo, string p_descripcion, FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros p_tipo, System.Int32 p_n_digitos, System.Int32 p_n_decimales) {
				Campo = p_campo;
				Descripcion = p_descripcion;
				Tipo = p_tipo;
				N_digitos = p_n_digitos;
				N_decimales = p_n_decimales;
			}

			/// <summary>
			/// Campo del pedido objeto de distribuciòn por el que se filtrará la lista
			/// </summary>
			public string Campo { get; init; }

			/// <summary>
			/// Descripción que se le debe pasar al idima
			/// </summary>
			public string Descripcion { get; init; }

			/// <summary>
			/// Tipo de dato del campo
			/// </summary>
			public FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros Tipo { get; init; }

			/// <summary>
			/// N_digitos
			/// </summary>
			public System.Int32 N_digitos { get; init; }

			/// <summary>
			/// N_decimales
			/// </summary>
			public System.Int32 N_decimales { get; init; }

			/// <summary>
			/// Returns null for a null source, and otherwise copies the scalars and maps Tipo
			/// through FiltrosPedidoTipoOtrosExtensiones, which throws for any value it does not
			/// recognise.
			/// </summary>
			public static FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista AModeloDeRespuesta(IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista p_valor) {
				if (p_valor is null) {
					return null;
				}
				return new (
					p_campo: p_valor.Campo,
					p_descripcion: p_valor.Descripcion,
					p_tipo: FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtrosExtensiones.AModeloDeRespuesta(p_valor.Tipo),
					p_n_digitos: p_valor.N_digitos,
					p_n_decimales: p_valor.N_decimales
				);
			}

			/// <summary>
			/// Returns exactly what AModeloDeRespuesta returns for the same input.
			/// </summary>
			public static FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista DeModeloDeCasoDeUso(IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista p_valor) {
				return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista.AModeloDeRespuesta(p_valor);
			}

			/// <summary>
			/// Maps the use-case type enum of an extra field onto the response enum. The match is
			/// by member name through explicit cases, not by casting the number, so the two enums
			/// can differ in numeric values without changing the result.
			/// </summary>
			public static class FiltrosPedidoTipoOtrosExtensiones {
				/// <summary>
				/// Handles the five named members; any other source value, for example an integer
				/// cast to the enum with no named member, falls to the default and throws
				/// ParametrosIncorrectosException.
				/// </summary>
				public static FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros AModeloDeRespuesta(IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros p_valor) {
					switch (p_valor) {
						case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros.Texto:
							return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros.Texto;
						case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros.Numero:
							return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros.Numero;
						case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros.Importe:
							return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros.Importe;
						case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros.Porcentaje:
							return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros.Porcentaje;
						case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros.Fecha:
							return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros.Fecha;
						// Rejecting unknown values keeps unlisted types out of the response; a
						// member added to the source enum needs a case here and in the nullable
						// overload.
						default:
							throw new ParametrosIncorrectosException();
					}
				}

				/// <summary>
				/// Nullable overload: a missing value returns null without throwing. A present
				/// value follows the same five cases as the non-nullable overload, and both lists
				/// must be kept in step.
				/// </summary>
				public static System.Nullable<FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros> AModeloDeRespuesta(System.Nullable<IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros> p_valor) {
					if (!p_valor.HasValue) {
						return null;
					}
					switch (p_valor.Value) {
						case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros.Texto:
							return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros.Texto;
						case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros.Numero:
							return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros.Numero;
						case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros.Importe:
							return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros.Importe;
						case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros.Porcentaje:
							return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros.Porcentaje;
						case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros.Fecha:
							return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros.Fecha;
						default:
							throw new ParametrosIncorrectosException();
					}
				}
			}

			/// <summary>
			/// Data type of an extra field. The EnumMember values are the upper-case names used for
			/// serialization, and the attribute selects a JSON converter that works with EnumMember
			/// names.
			/// </summary>
			[JsonConverter(typeof(JsonStringEnumMemberConverter))]
			[DataContract(Name = "FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.OtrosCamposListaFiltrosPedidoTipoOtros")]
			public enum FiltrosPedidoTipoOtros {
				[EnumMember(Value = "TEXTO")]
				Texto = 0,
				[EnumMember(Value = "NUMERO")]
				Numero = 1,
				[EnumMember(Value = "IMPORTE")]
				Importe = 2,
				[EnumMember(Value = "PORCENTAJE")]
				Porcentaje = 3,
				[EnumMember(Value = "FECHA")]
				Fecha = 4,
			}
		}

		/// <summary>
		/// Maps the filter's data type from the use-case enum to the response enum. It has the same
		/// five members as the extra-field type, but it works on different enum types, so the two
		/// converters must be changed separately.
		/// </summary>
		public static class FiltrosPedidoTipoExtensiones {
			/// <summary>
			/// Each of the five named members returns its same-named response member; anything else
			/// throws ParametrosIncorrectosException.
			/// </summary>
			public static FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoTipo AModeloDeRespuesta(IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoTipo p_valor) {
				switch (p_valor) {
					case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoTipo.Texto:
						return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoTipo.Texto;
					case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoTipo.Numero:
						return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoTipo.Numero;
					case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoTipo.Importe:
						return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoTipo.Importe;
					case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoTipo.Porcentaje:
						return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoTipo.Porcentaje;
					case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoTipo.Fecha:
						return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoTipo.Fecha;
					default:
						throw new ParametrosIncorrectosException();
				}
			}

			/// <summary>
			/// Nullable overload: null stays null, and a present value goes through the same five
			/// cases, throwing for any other value.
			/// </summary>
			public static System.Nullable<FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoTipo> AModeloDeRespuesta(System.Nullable<IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoTipo> p_valor) {
				if (!p_valor.HasValue) {
					return null;
				}
				switch (p_valor.Value) {
					case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoTipo.Texto:
						return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoTipo.Texto;
					case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoTipo.Numero:
						return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoTipo.Numero;
					case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoTipo.Importe:
						return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoTipo.Importe;
					case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoTipo.Porcentaje:
						return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoTipo.Porcentaje;
					case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoTipo.Fecha:
						return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoTipo.Fecha;
					default:
						throw new ParametrosIncorrectosException();
				}
			}
		}

		/// <summary>
		/// Maps the filter format between the use-case and response enums for all ten named
		/// formats, matching by member name.
		/// </summary>
		public static class FiltrosPedidoFormatoExtensiones {
			/// <summary>
			/// Covers Desde_hasta, Libre and the eight list variants, which combine compact,
			/// single-selection and paged; any other value throws ParametrosIncorrectosException.
			/// </summary>
			public static FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoFormato AModeloDeRespuesta(IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato p_valor) {
				switch (p_valor) {
					case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Desde_hasta:
						return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoFormato.Desde_hasta;
					case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista:
						return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista;
					case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_paginada:
						return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_paginada;
					case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_seleccion_unica:
						return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_seleccion_unica;
					case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_seleccion_unica_paginada:
						return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_seleccion_unica_paginada;
					case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_compacta:
						return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_compacta;
					case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_compacta_paginada:
						return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_compacta_paginada;
					case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_compacta_seleccion_unica:
						return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_compacta_seleccion_unica;
					case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_compacta_seleccion_unica_paginada:
						return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_compacta_seleccion_unica_paginada;
					case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Libre:
						return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoFormato.Libre;
					// A format added to the source enum is rejected here until a case is added to
					// both overloads.
					default:
						throw new ParametrosIncorrectosException();
				}
			}

			/// <summary>
			/// Nullable overload: a missing format returns null, and otherwise the same ten cases
			/// apply with the same exception for any unmatched value.
			/// </summary>
			public static System.Nullable<FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoFormato> AModeloDeRespuesta(System.Nullable<IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato> p_valor) {
				if (!p_valor.HasValue) {
					return null;
				}
				switch (p_valor.Value) {
					case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Desde_hasta:
						return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoFormato.Desde_hasta;
					case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista:
						return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista;
					case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_paginada:
						return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_paginada;
					case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_seleccion_unica:
						return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_seleccion_unica;
					case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_seleccion_unica_paginada:
						return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_seleccion_unica_paginada;
					case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_compacta:
						return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_compacta;
					case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_compacta_paginada:
						return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_compacta_paginada;
					case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_compacta_seleccion_unica:
						return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_compacta_seleccion_unica;
					case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_compacta_seleccion_unica_paginada:
						return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista_compacta_seleccion_unica_paginada;
					case IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Libre:
						return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.FiltrosPedidoFormato.Libre;
					default:
						throw new ParametrosIncorrectosException();
				}
			}
		}

		/// <summary>
		/// Code and description pair for one selectable filter value.
		/// </summary>
		[DataContract(Name = "FiltrosPedidoDameListaOkAgrupacionFiltroFiltroValor")]
		public class Valor {
			/// <summary>
			/// Stores both strings as given; either may be null.
			/// </summary>
			public Valor(string p_cod, string p_descrip) {
				Cod = p_cod;
				Descrip = p_descrip;
			}

			/// <summary>
			/// Código del valor.
			/// </summary>
			public string Cod { get; init; }

			/// <summary>
			/// Descripción del valor.
			/// </summary>
			public string Descrip { get; init; }

			/// <summary>
			/// Returns null for a null source, and otherwise copies Cod and Descrip unchanged.
			/// </summary>
			public static FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.Valor AModeloDeRespuesta(IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.Valor p_valor) {
				if (p_valor is null) {
					return null;
				}
				return new(
					p_cod: p_valor.Cod,
					p_descrip: p_valor.Descrip
				);
			}

			/// <summary>
			/// Returns exactly what AModeloDeRespuesta returns for the same input.
			/// </summary>
			public static FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.Valor DeModeloDeCasoDeUso(IFiltrosPedidoDameLista.AgrupacionFiltro.Filtro.Valor p_valor) {
				return FiltrosPedidoDameListaOkAgrupacionFiltro.Filtro.Valor.AModeloDeRespuesta(p_valor);
			}
		}

		/// <summary>
		/// Data type of a filter, serialized under the upper-case EnumMember names; it is separate
		/// from the extra-field type enum even though the members match.
		/// </summary>
		[JsonConverter(typeof(JsonStringEnumMemberConverter))]
		[DataContract(Name = "FiltrosPedidoDameListaOkAgrupacionFiltro.FiltroFiltrosPedidoTipo")]
		public enum FiltrosPedidoTipo {
			[EnumMember(Value = "TEXTO")]
			Texto = 0,
			[EnumMember(Value = "NUMERO")]
			Numero = 1,
			[EnumMember(Value = "IMPORTE")]
			Importe = 2,
			[EnumMember(Value = "PORCENTAJE")]
			Porcentaje = 3,
			[EnumMember(Value = "FECHA")]
			Fecha = 4,
		}

		/// <summary>
		/// Filter format. The serialized names use hyphens where the member names use underscores,
		/// so Lista_compacta_paginada is written as "LISTA-COMPACTA-PAGINADA" and Desde_hasta as
		/// "DESDE-HASTA".
		/// </summary>
		[JsonConverter(typeof(JsonStringEnumMemberConverter))]
		[DataContract(Name = "FiltrosPedidoDameListaOkAgrupacionFiltro.FiltroFiltrosPedidoFormato")]
		public enum FiltrosPedidoFormato {
			/// <summary>
			/// Range format; per the ValorMaximo documentation, this is the format under which that
			/// property is filled for numeric and amount filters.
			/// </summary>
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
			/// <summary>
			/// Libre is the only format whose name includes neither a range nor a list.
			/// </summary>
			[EnumMember(Value = "LIBRE")]
			Libre = 9,
		}
	}
}
