/*
 * Builds the response body for a confirmed order from the use case's Pedido. AModeloDeRespuesta
 * reads each Pedido field in constructor order. It also has PedidoPortPagExtensions turn the use
 * case's PedidoPortPag into this class's own enum, which has the same four member names.
 * Properties are init-only, so a response cannot change after construction. A null Pedido gives a
 * null response. An enum value outside the four named members stops the whole conversion with
 * ParametrosIncorrectosException.
 */
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Conversores;

using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta;

using CasosDeUso = Abstracciones.B2B.CasosDeUso.OfertasVenta.IRevisionesOfertaVentaConfirma;

/// <summary>
/// The nested enum's contract name joins this class name with its own, which keeps it apart from
/// the offer response's enum of the same four members.
/// </summary>
[DataContract(Name = nameof(RevisionesOfertaVentaConfirmaOkPedido))]
public class RevisionesOfertaVentaConfirmaOkPedido
{
	[Required]
	public string Ggpedtip_cod { get; init; }
	public string? Ggpedtip_des { get; init; }
	[Required]
	public int N_pedido { get; init; }
	[Required]
	public int Ggclipr_cod { get; init; }
	public string? Ggclipr_nom { get; init; }
	public int? Gvagente_cod { get; init; }
	public string? Gvagente_nom { get; init; }
	[Required]
	[JsonConverter(typeof(ConversorDate))]
	public DateTime F_ped { get; init; }
	[Required]
	public string Ggestado_cod { get; init; }
	public string? Ggestado_des { get; init; }
	[Required]
	public string Rsocial_cod { get; init; }
	public string? Rsocial_nom { get; init; }
	public string? Monedas_cod { get; init; }
	public string? Monedas_des { get; init; }
	public string? Ggmenvio_cod { get; init; }
	public string? Ggmenvio_des { get; init; }
	public PedidoPortPag Portpag { get; init; }
	public string? Atte { get; init; }
	public decimal Importe_lineas { get; init; }
	public decimal Importe_dto { get; init; }
	public decimal Importe_impu { get; init; }
	public decimal Importe_total { get; init; }
	public string Hist_sn { get; init; }
	public string? Su_ref_ped { get; init; }
	public string? ClasifCli1 { get; init; }
	public string? ClasifCli2 { get; init; }
	public string? ClasifCli3 { get; init; }
	public string? Comentario { get; init; }
	public decimal Importe_rec { get; init; }
	public string? Monedas_iso { get; init; }

	/// <summary>
	/// Copies each argument straight into its property with no checks, so a null passed for a
	/// non-nullable string such as Hist_sn ends up in the response unchanged. AModeloDeRespuesta
	/// depends on this parameter order. The four adjacent decimal amounts (lineas, dto, impu,
	/// total) would still compile if two of them were swapped there.
	/// </summary>
	public RevisionesOfertaVentaConfirmaOkPedido(string p_ggpedtip_cod, string? p_ggpedtip_des, int p_n_pedido, int p_ggclipr_cod, string? p_ggclipr_nom, int? p_gvagente_cod, string? p_gvagente_nom, DateTime p_f_ped, string p_ggestado_cod, string? p_ggestado_des, string p_rsocial_cod, string? p_rsocial_nom, string? p_monedas_cod, string? p_monedas_des, string? p_ggmenvio_cod, string? p_ggmenvio_des, PedidoPortPag p_portpag, string? p_atte, decimal p_importe_lineas, decimal p_importe_dto, decimal p_importe_impu, decimal p_importe_total, string p_hist_sn, string? p_su_ref_ped, string? p_clasifCli1, string? p_clasifCli2, string? p_clasifCli3, string? p_comentario, decimal p_importe_rec, string? p_monedas_iso)
	{
		Ggpedtip_cod = p_ggpedtip_cod;
		Ggpedtip_des = p_ggpedtip_des;
		N_pedido = p_n_pedido;
		Ggclipr_cod = p_ggclipr_cod;
		Ggclipr_nom = p_ggclipr_nom;
		Gvagente_cod = p_gvagente_cod;
		Gvagente_nom = p_gvagente_nom;
		F_ped = p_f_ped;
		Ggestado_cod = p_ggestado_cod;
		Ggestado_des = p_ggestado_des;
		Rsocial_cod = p_rsocial_cod;
		Rsocial_nom = p_rsocial_nom;
		Monedas_cod = p_monedas_cod;
		Monedas_des = p_monedas_des;
		Ggmenvio_cod = p_ggmenvio_cod;
		Ggmenvio_des = p_ggmenvio_des;
		Portpag = p_portpag;
		Atte = p_atte;
		Importe_lineas = p_importe_lineas;
		Importe_dto = p_importe_dto;
		Importe_impu = p_importe_impu;
		Importe_total = p_importe_total;
		Hist_sn = p_hist_sn;
		Su_ref_ped = p_su_ref_ped;
		ClasifCli1 = p_clasifCli1;
		ClasifCli2 = p_clasifCli2;
		ClasifCli3 = p_clasifCli3;
		Comentario = p_comentario;
		Importe_rec = p_importe_rec;
		Monedas_iso = p_monedas_iso;
		
	}

	/// <summary>
	/// Indica si en el pedido están pagados, debidos, cargados... 
	/// </summary>
	[JsonConverter(typeof(JsonStringEnumMemberConverter))]
	[DataContract(Name = nameof(RevisionesOfertaVentaConfirmaOkPedido) + nameof(PedidoPortPag))]
	public enum PedidoPortPag
	{
		/// <summary> ((pagados)) </summary>
		[EnumMember(Value = "PAGADOS")]
		Pagados = 0,
		/// <summary> ((debidos)) </summary>
		[EnumMember(Value = "DEBIDOS")]
		Debidos = 1,
		/// <summary> ((cargados)) </summary>
		[EnumMember(Value = "CARGADOS")]
		Cargados = 2,
		/// <summary> ((Sin determinar)) </summary>
		[EnumMember(Value = "SIN-DETERMINAR")]
		Sin_determinar = 3,
	}

	/// <summary>
	/// Returns null for a null Pedido instead of throwing. Otherwise every field is passed in
	/// constructor order. Portpag goes through PedidoPortPagExtensions, so an unmapped value throws
	/// from here before any response object exists.
	/// </summary>
	public static RevisionesOfertaVentaConfirmaOkPedido? AModeloDeRespuesta(CasosDeUso.Pedido p_valor)
	{
		return p_valor != null
			? new RevisionesOfertaVentaConfirmaOkPedido(p_valor.Ggpedtip_cod, p_valor.Ggpedtip_des, p_valor.N_pedido, p_valor.Ggclipr_cod, p_valor.Ggclipr_nom, p_valor.Gvagente_cod, p_valor.Gvagente_nom, p_valor.F_ped, p_valor.Ggestado_cod, p_valor.Ggestado_des, p_valor.Rsocial_cod, p_valor.Rsocial_nom, p_valor.Monedas_cod, p_valor.Monedas_des, p_valor.Ggmenvio_cod, p_valor.Ggmenvio_des, PedidoPortPagExtensiones.AModeloDeRespuesta(p_valor.Portpag), p_valor.Atte, p_valor.Importe_lineas, p_valor.Importe_dto, p_valor.Importe_impu, p_valor.Importe_total, p_valor.Hist_sn, p_valor.Su_ref_ped, p_valor.ClasifCli1, p_valor.ClasifCli2, p_valor.ClasifCli3, p_valor.Comentario, p_valor.Importe_rec, p_valor.Monedas_iso)
			: default;
	}
	/// <summary>
	/// Second name for AModeloDeRespuesta; since it only delegates, both give the same result for
	/// every input.
	/// </summary>
	public static RevisionesOfertaVentaConfirmaOkPedido? DeModeloDeCasoDeUso(CasosDeUso.Pedido p_valor) => AModeloDeRespuesta(p_valor);

	/// <summary>
	/// Maps by member name, not by number. Renumbering either enum leaves the mapping intact, but a
	/// member added to the use-case enum falls to the discard arm and throws.
	/// </summary>
	public static class PedidoPortPagExtensiones
	{
		public static PedidoPortPag AModeloDeRespuesta(CasosDeUso.Pedido.PedidoPortPag p_valor)
		{
			// An undefined value, for instance one cast from an integer that has no named member,
			// reaches the discard arm and throws ParametrosIncorrectosException.
			return p_valor switch
			{
				CasosDeUso.Pedido.PedidoPortPag.Pagados => PedidoPortPag.Pagados,
				CasosDeUso.Pedido.PedidoPortPag.Debidos => PedidoPortPag.Debidos,
				CasosDeUso.Pedido.PedidoPortPag.Cargados => PedidoPortPag.Cargados,
				CasosDeUso.Pedido.PedidoPortPag.Sin_determinar => PedidoPortPag.Sin_determinar,
				_ => throw new ParametrosIncorrectosException()
			};
		}
		/// <summary>
		/// Nullable form: a missing value returns null without reaching the switch. A present value
		/// follows the same four-way mapping, and the same exception, as the overload above.
		/// </summary>
		public static PedidoPortPag? AModeloDeRespuesta(CasosDeUso.Pedido.PedidoPortPag? p_valor)
		{
			if (!p_valor.HasValue)
			{ return default; }
			return p_valor.Value switch
			{
				CasosDeUso.Pedido.PedidoPortPag.Pagados => PedidoPortPag.Pagados,
				CasosDeUso.Pedido.PedidoPortPag.Debidos => PedidoPortPag.Debidos,
				CasosDeUso.Pedido.PedidoPortPag.Cargados => PedidoPortPag.Cargados,
				CasosDeUso.Pedido.PedidoPortPag.Sin_determinar => PedidoPortPag.Sin_determinar,
				_ => throw new ParametrosIncorrectosException()
			};

		}
	}
}
