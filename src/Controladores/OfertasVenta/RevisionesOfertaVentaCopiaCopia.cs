/*
 * Carries the request body for copying an offer revision and hands it to the copy use case. The
 * Ejecuta extension passes the route arguments through unchanged and takes the client code and
 * offer date from the body. It also converts Recalcula, which chooses between recalculating prices
 * and discounts or keeping them fixed, into the use case's enum. The Revision the use case returns
 * is passed back unchanged.
 */
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Conversores;
using Dalrazo.Mvc.Binders;

using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta;

using CasosDeUso = Abstracciones.B2B.CasosDeUso.OfertasVenta.IRevisionesOfertaVentaCopia;

[DataContract(Name = nameof(RevisionesOfertaVentaCopiaCopia))]
public class RevisionesOfertaVentaCopiaCopia
{
	public int Ggclipr_cod { get; set; }

	[JsonConverter(typeof(ConversorDate))]
	public DateTime F_ofe { get; set; }
	/// <summary>
	/// When the body leaves this unset, the property holds 0, which is Recalcula, so prices and
	/// discounts get recalculated.
	/// </summary>
	public RecalculaPreciosYDescuentos Recalcula { get; set; }

	[Microsoft.AspNetCore.Mvc.ModelBinder(typeof(EnumBinder<RecalculaPreciosYDescuentos>))]
	[JsonConverter(typeof(JsonStringEnumMemberConverter))]
	[DataContract(Name = nameof(RevisionesOfertaVentaCopiaCopia) + nameof(RecalculaPreciosYDescuentos))]
	public enum RecalculaPreciosYDescuentos
	{
		[EnumMember(Value = "RECALCULA")]
		Recalcula = 0,
		[EnumMember(Value = "FIJA")]
		Fija = 1,
	}
	public class RecalculaPreciosYDescuentosExtensiones
	{
		/// <summary>
		/// Maps by member name. Any value outside Recalcula and Fija throws
		/// ParametrosIncorrectosException before the use case is called.
		/// </summary>
		public static CasosDeUso.RecalculaPreciosYDescuentos AModeloDeCasoDeUso(RecalculaPreciosYDescuentos p_valor)
		{
			return p_valor switch
			{
				RecalculaPreciosYDescuentos.Recalcula => CasosDeUso.RecalculaPreciosYDescuentos.Recalcula,
				RecalculaPreciosYDescuentos.Fija => CasosDeUso.RecalculaPreciosYDescuentos.Fija,
				_ => throw new ParametrosIncorrectosException()
			};
		}
		public static CasosDeUso.RecalculaPreciosYDescuentos? AModeloDeCasoDeUso(RecalculaPreciosYDescuentos? p_valor)
		{
			if (!p_valor.HasValue)
			{ return default; }
			return p_valor.Value switch
			{
				RecalculaPreciosYDescuentos.Recalcula => CasosDeUso.RecalculaPreciosYDescuentos.Recalcula,
				RecalculaPreciosYDescuentos.Fija => CasosDeUso.RecalculaPreciosYDescuentos.Fija,
				_ => throw new ParametrosIncorrectosException()
			};
		}
	}
}
public static class RevisionesOfertaVentaCopiaExtensiones
{
	/// <summary>
	/// Reads the body's properties directly, so a null request fails with NullReferenceException.
	/// Recalcula is non-nullable here, so the non-nullable mapping overload is the one used.
	/// </summary>
	public static CasosDeUso.Revision Ejecuta(this CasosDeUso p_casoDeUso, string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, RevisionesOfertaVentaCopiaCopia p_peticion)
	{
		return p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_peticion.Ggclipr_cod, p_peticion.F_ofe, RevisionesOfertaVentaCopiaCopia.RecalculaPreciosYDescuentosExtensiones.AModeloDeCasoDeUso(p_peticion.Recalcula));
	}
}
