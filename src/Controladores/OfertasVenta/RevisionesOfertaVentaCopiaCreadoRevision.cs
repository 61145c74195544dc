/*
 * Builds the response body for a revision created by copying an offer, from the copy use case's
 * Revision. AModeloDeRespuesta reads each Revision field in constructor order. It also has
 * OfertaPortPagExtensions turn the use case's OfertaPortPag into this class's own enum, which has
 * the same four member names. Properties are init-only, so a response cannot change after
 * construction. A null Revision gives a null response. An enum value outside the four named
 * members stops the conversion with ParametrosIncorrectosException.
 */
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Conversores;

using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta;

using CasosDeUso = Abstracciones.B2B.CasosDeUso.OfertasVenta.IRevisionesOfertaVentaCopia;

/// <summary>
/// Ggofetip_cod, N_ofe and N_revision are the same three keys that the copy request's Ejecuta takes
/// for the source revision.
/// </summary>
[DataContract(Name = nameof(RevisionesOfertaVentaCopiaCreadoRevision))]
public class RevisionesOfertaVentaCopiaCreadoRevision
{
	[Required]
	public string Ggofetip_cod { get; init; }
	public string? Ggofetip_des { get; init; }
	[Required]
	public int N_ofe { get; init; }
	[Required]
	public int N_revision { get; init; }
	[Required]
	public int Ggclipr_cod { get; init; }
	public string? Ggclipr_nom { get; init; }
	public int? Gvagente_cod { get; init; }
	public string? Gvagente_nom { get; init; }
	[Required]
	[JsonConverter(typeof(ConversorDate))]
	public DateTime F_ofe { get; init; }
	[Required]
	public string Ggestado_cod { get; init; }
	public string? Ggestado_des { get; init; }
	[Required]
	public string Rsocial_cod { get; init; }
	public string? Rsocial_nom { get; init; }
	public string? Monedas_cod { get; init; }
	public string? Monedas_des { get; init; }
	public decimal Importe_lineas { get; init; }
	public decimal Importe_dto { get; init; }
	public decimal Importe_total { get; init; }
	public string Hist_sn { get; init; }
	public string? Su_ref_ofe { get; init; }
	public string? ClasifCli1 { get; init; }
	public string? ClasifCli2 { get; init; }
	public string? ClasifCli3 { get; init; }
	public string? Comentario { get; init; }
	public decimal Importe_rec { get; init; }
	public decimal Importe_impu { get; init; }
	public string? Monedas_iso { get; init; }
	public OfertaPortPag Portpag { get; init; }

	/// <summary>
	/// Copies each argument into its property with no checks. The order differs from the order
	/// response: Importe_impu comes after Importe_rec rather than after Importe_dto, and Portpag is
	/// last. Adjacent decimals such as Importe_rec and Importe_impu would still compile if swapped
	/// in a call.
	/// </summary>
	public RevisionesOfertaVentaCopiaCreadoRevision(string p_ggofetip_cod, string? p_ggofetip_des, int p_n_ofe, int p_n_revision, int p_ggclipr_cod, string? p_ggclipr_nom, int? p_gvagente_cod, string? p_gvagente_nom, DateTime p_f_ofe, string p_ggestado_cod, string? p_ggestado_des, string p_rsocial_cod, string? p_rsocial_nom, string? p_monedas_cod, string? p_monedas_des, decimal p_importe_lineas, decimal p_importe_dto, decimal p_importe_total, string p_hist_sn, string? p_su_ref_ofe, string? p_clasifCli1, string? p_clasifCli2, string? p_clasifCli3, string? p_comentario, decimal p_importe_rec, decimal p_importe_impu, string? p_monedas_iso, OfertaPortPag p_portpag)
	{
		Ggofetip_cod = p_ggofetip_cod;
		Ggofetip_des = p_ggofetip_des;
		N_ofe = p_n_ofe;
		N_revision = p_n_revision;
		Ggclipr_cod = p_ggclipr_cod;
		Ggclipr_nom = p_ggclipr_nom;
		Gvagente_cod = p_gvagente_cod;
		Gvagente_nom = p_gvagente_nom;
		F_ofe = p_f_ofe;
		Ggestado_cod = p_ggestado_cod;
		Ggestado_des = p_ggestado_des;
		Rsocial_cod = p_rsocial_cod;
		Rsocial_nom = p_rsocial_nom;
		Monedas_cod = p_monedas_cod;
		Monedas_des = p_monedas_des;
		Importe_lineas = p_importe_lineas;
		Importe_dto = p_importe_dto;
		Importe_total = p_importe_total;
		Hist_sn = p_hist_sn;
		Su_ref_ofe = p_su_ref_ofe;
		ClasifCli1 = p_clasifCli1;
		ClasifCli2 = p_clasifCli2;
		ClasifCli3 = p_clasifCli3;
		Comentario = p_comentario;
		Importe_rec = p_importe_rec;
		Importe_impu = p_importe_impu;
		Monedas_iso = p_monedas_iso;
		Portpag = p_portpag;
		
	}

	/// <summary>
	/// Indica si en la oferta están pagados, debidos, cargados... 
	/// </summary>
	[JsonConverter(typeof(JsonStringEnumMemberConverter))]
	[DataContract(Name = nameof(RevisionesOfertaVentaCopiaCreadoRevision) + nameof(OfertaPortPag))]
	public enum OfertaPortPag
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
	/// Returns null for a null Revision instead of throwing. Otherwise each field is read in
	/// constructor order, and Portpag is converted last through OfertaPortPagExtensions. That
	/// method's exception on an unmapped value aborts the whole conversion.
	/// </summary>
	public static RevisionesOfertaVentaCopiaCreadoRevision? AModeloDeRespuesta(CasosDeUso.Revision p_valor)
	{
		return p_valor != null
			? new RevisionesOfertaVentaCopiaCreadoRevision(p_valor.Ggofetip_cod, p_valor.Ggofetip_des, p_valor.N_ofe, p_valor.N_revision, p_valor.Ggclipr_cod, p_valor.Ggclipr_nom, p_valor.Gvagente_cod, p_valor.Gvagente_nom, p_valor.F_ofe, p_valor.Ggestado_cod, p_valor.Ggestado_des, p_valor.Rsocial_cod, p_valor.Rsocial_nom, p_valor.Monedas_cod, p_valor.Monedas_des, p_valor.Importe_lineas, p_valor.Importe_dto, p_valor.Importe_total, p_valor.Hist_sn, p_valor.Su_ref_ofe, p_valor.ClasifCli1, p_valor.ClasifCli2, p_valor.ClasifCli3, p_valor.Comentario, p_valor.Importe_rec, p_valor.Importe_impu, p_valor.Monedas_iso, OfertaPortPagExtensiones.AModeloDeRespuesta(p_valor.Portpag))
			: default;
	}
	/// <summary>
	/// Second name for AModeloDeRespuesta; since it only delegates, both give the same result for
	/// every input.
	/// </summary>
	public static RevisionesOfertaVentaCopiaCreadoRevision? DeModeloDeCasoDeUso(CasosDeUso.Revision p_valor) => AModeloDeRespuesta(p_valor);

	/// <summary>
	/// Maps by member name, not by number. Renumbering either enum leaves the mapping intact, but a
	/// member added to the use-case enum falls to the discard arm and throws.
	/// </summary>
	public static class OfertaPortPagExtensiones
	{
		public static OfertaPortPag AModeloDeRespuesta(CasosDeUso.Revision.OfertaPortPag p_valor)
		{
			// An undefined value, for instance one cast from an integer that has no named member,
			// reaches the discard arm and throws ParametrosIncorrectosException.
			return p_valor switch
			{
				CasosDeUso.Revision.OfertaPortPag.Pagados => OfertaPortPag.Pagados,
				CasosDeUso.Revision.OfertaPortPag.Debidos => OfertaPortPag.Debidos,
				CasosDeUso.Revision.OfertaPortPag.Cargados => OfertaPortPag.Cargados,
				CasosDeUso.Revision.OfertaPortPag.Sin_determinar => OfertaPortPag.Sin_determinar,
				_ => throw new ParametrosIncorrectosException()
			};
		}
		/// <summary>
		/// Nullable form: a missing value returns null without reaching the switch. A present value
		/// follows the same four-way mapping, and the same exception, as the overload above.
		/// </summary>
		public static OfertaPortPag? AModeloDeRespuesta(CasosDeUso.Revision.OfertaPortPag? p_valor)
		{
			if (!p_valor.HasValue)
			{ return default; }
			return p_valor.Value switch
			{
				CasosDeUso.Revision.OfertaPortPag.Pagados => OfertaPortPag.Pagados,
				CasosDeUso.Revision.OfertaPortPag.Debidos => OfertaPortPag.Debidos,
				CasosDeUso.Revision.OfertaPortPag.Cargados => OfertaPortPag.Cargados,
				CasosDeUso.Revision.OfertaPortPag.Sin_determinar => OfertaPortPag.Sin_determinar,
				_ => throw new ParametrosIncorrectosException()
			};

		}
	}
}
