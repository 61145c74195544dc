/*
 * Response model for a sales offer type that copies Cod and Descrip from the use-case model. Both
 * properties carry Required, although Descrip is declared nullable.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposOfertaVenta;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using TipoOfertaVenta = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposOfertaVenta.ITiposOfertaVentaDameListaOld.TipoOfertaVenta;

namespace Dalrazo.Api.Modulo.B2B.Controladores.TiposOfertaVenta
{
	[DataContract(Name = "TiposOfertaVentaDameListaOldOkTipoOfertaVenta")]
	public class TiposOfertaVentaDameListaOldOkTipoOfertaVenta
	{
		[Required] public string	Cod		{ get; init; }
		[Required] public string?	Descrip	{ get; init; }

		public TiposOfertaVentaDameListaOldOkTipoOfertaVenta(string p_cod, string? p_descrip)
		{
			this.Cod = p_cod;
			this.Descrip = p_descrip;
		}

		public static TiposOfertaVentaDameListaOldOkTipoOfertaVenta DeModeloDeCasoDeUso(TipoOfertaVenta? p_valor)
		{
			// A null input produces null instead of an object.
			if (p_valor is null) return null;
			return new(p_valor.Cod, p_valor.Descrip);
		}
	}
}
