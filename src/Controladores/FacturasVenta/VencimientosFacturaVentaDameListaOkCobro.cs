#if NETCOREAPP
#elif NETFRAMEWORK
#else
#warning framework o versi贸n no soportada
#endif

using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Conversores;
using ResultadosCobro = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta.IVencimientosFacturaVentaDameLista.Resultados.ResultadosCobro;

namespace Dalrazo.Api.Modulo.B2B.Controladores.FacturasVenta;

[DataContract(Name = "VencimientosFacturaVentaDameListaOkCobro")]
public class VencimientosFacturaVentaDameListaOkCobro(
	int p_n_sec,
	DateTime p_f_vcto,
	decimal p_i_monemp,
	string p_tefect_cod,
	string p_tefect_des,
	string p_cfestado_cod,
	string p_cfestado_des,
	string p_factutipo_cod,
	string p_factutipo_des,
	int p_n_factura,
	DateTime p_f_factura,
	string p_s_factura,
	int? p_ggclipr_cod,
	string p_ggclipr_nom,
	string p_rsocial_cod,
	string p_rsocial_nom,
	VencimientosFacturaVentaDameListaOkCobro.FiltroTipo p_situacion,
	string p_monedas_cod,
	string p_monedas_des)
{
	public int N_sec { get; init; } = p_n_sec;

	[JsonConverter(typeof(ConversorDate))]
	public DateTime F_vcto { get; init; } = p_f_vcto;

	public decimal I_monemp { get; init; } = p_i_monemp;

	[MaxLength(4)] public string Tefect_cod { get; init; } = p_tefect_cod;

	[MaxLength(25)] public string Tefect_des { get; init; } = p_tefect_des;

	[MaxLength(4)] public string Cfestado_cod { get; init; } = p_cfestado_cod;

	[MaxLength(40)] public string Cfestado_des { get; init; } = p_cfestado_des;

	[MaxLength(6)] public string Factutipo_cod { get; init; } = p_factutipo_cod;


	public string Factutipo_des { get; init; } = p_factutipo_des;

	public int N_factura { get; init; } = p_n_factura;

	[JsonConverter(typeof(ConversorDate))]
	public DateTime F_factura { get; init; } = p_f_factura;

	[MaxLength(100)] public string S_factura { get; init; } = p_s_factura;

	public int? Ggclipr_cod { get; init; } = p_ggclipr_cod;

	[MaxLength(40)] public string Ggclipr_nom { get; init; } = p_ggclipr_nom;

	[MaxLength(20)] public string Rsocial_cod { get; init; } = p_rsocial_cod;

	[MaxLength(40)] public string Rsocial_nom { get; init; } = p_rsocial_nom;

	public FiltroTipo Situacion { get; init; } = p_situacion;

	[MaxLength(4)] public string Monedas_cod { get; init; } = p_monedas_cod;

	[MaxLength(25)] public string Monedas_des { get; init; } = p_monedas_des;

	[System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:Quitar el par谩metro que no se utiliza", Justification = "Necesario para coincidencia de nombres en generaci贸n autom谩ticas")]
	public static VencimientosFacturaVentaDameListaOkCobro? AModeloDeRespuesta(ResultadosCobro? p_valor)
	{
		return p_valor == null
			? null
			: new VencimientosFacturaVentaDameListaOkCobro(
				p_valor.N_sec,
				p_valor.F_vcto,
				p_valor.I_monemp,
				p_valor.Tefect_cod,
				p_valor.Tefect_des,
				p_valor.Cfestado_cod,
				p_valor.Cfestado_des,
				p_valor.Factutipo_cod,
				p_valor.Factutipo_des,
				p_valor.N_factura,
				p_valor.F_factura,
				p_valor.S_factura,
				p_valor.Ggclipr_cod,
				p_valor.Ggclipr_nom,
				p_valor.Rsocial_cod,
				p_valor.Rsocial_nom,
				FiltroTipoExtensiones.AModeloDeRespuesta(p_valor.Situacion),
				p_valor.Monedas_cod,
				p_valor.Monedas_des);
	}

	[System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:Quitar el par谩metro que no se utiliza", Justification = "Necesario para coincidencia de nombres en generaci贸n autom谩ticas")]
	public static VencimientosFacturaVentaDameListaOkCobro? DeModeloDeCasoDeUso(ResultadosCobro? p_valor)
	{
		return AModeloDeRespuesta(p_valor);
	}

	public static class FiltroTipoExtensiones
	{
		#region

		public static FiltroTipo AModeloDeRespuesta(ResultadosCobro.FiltroTipo p_valor)
		{
			return p_valor switch
			{
				ResultadosCobro.FiltroTipo.Cobrado => FiltroTipo.Cobrado,
				ResultadosCobro.FiltroTipo.Pendiente => FiltroTipo.Pendiente,
				_ => throw new ParametrosIncorrectosException()
			};
		}

		public static FiltroTipo? AModeloDeRespuesta(ResultadosCobro.FiltroTipo? p_valor)
		{
			return p_valor switch
			{
				null => null,
				ResultadosCobro.FiltroTipo.Cobrado => FiltroTipo.Cobrado,
				ResultadosCobro.FiltroTipo.Pendiente => FiltroTipo.Pendiente,
				_ => throw new ParametrosIncorrectosException()
			};
		}

		#endregion
	}

	[DataContract(Name = "VencimientosFacturaVentaDameListaOkCobroFiltroTipo")]
	[JsonConverter(typeof(JsonStringEnumMemberConverter))]
	public enum FiltroTipo
	{
		[EnumMember(Value = "COBRADO")] Cobrado,

		[EnumMember(Value = "PENDIENTE")] Pendiente
	}
}
