/*
 * Response model for a sales order type, built from the use-case model's Cod and Descrip. Both
 * properties are marked Required, although Descrip allows null in its declared type.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposPedidoVenta;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using TipoPedidoVenta = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposPedidoVenta.ITiposPedidoVentaDameListaOld.TipoPedidoVenta;

namespace Dalrazo.Api.Modulo.B2B.Controladores.TiposPedidoVenta
{
	[DataContract(Name = "TiposPedidoVentaDameListaOldOkTipoPedidoVenta")]
	public class TiposPedidoVentaDameListaOldOkTipoPedidoVenta
	{
		[Required] public string	Cod		{ get; init; }
		[Required] public string?	Descrip	{ get; init; }

		public TiposPedidoVentaDameListaOldOkTipoPedidoVenta(string p_cod, string? p_descrip)
		{
			this.Cod = p_cod;
			this.Descrip = p_descrip;
		}

		public static TiposPedidoVentaDameListaOldOkTipoPedidoVenta DeModeloDeCasoDeUso(TipoPedidoVenta? p_valor)
		{
			// Null in, null out; otherwise both fields are copied as they are.
			if (p_valor is null) return null;
			return new(p_valor.Cod, p_valor.Descrip);
		}
	}
}
