/*
 * Carries the one date needed to create a new revision of an offer. The Ejecuta extension passes
 * that date, together with the route arguments, to the create use case and returns its Revision
 * unchanged.
 */
using Dalrazo.Jsons.Conversores;

using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta;

using CasosDeUso = Abstracciones.B2B.CasosDeUso.OfertasVenta.IRevisionesOfertaVentaCrea;

[DataContract(Name = nameof(RevisionesOfertaVentaCreaRevision))]
public class RevisionesOfertaVentaCreaRevision
{
	[JsonConverter(typeof(ConversorDate))]
	public DateTime F_revision { get; set; }
}
public static class RevisionesOfertaVentaCreaExtensiones
{
	/// <summary>
	/// Reads F_revision directly, so a null request fails with NullReferenceException.
	/// </summary>
	public static CasosDeUso.Revision Ejecuta(this CasosDeUso p_casoDeUso, string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, RevisionesOfertaVentaCreaRevision p_peticion)
	{
		return p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_peticion.F_revision);
	}
}
