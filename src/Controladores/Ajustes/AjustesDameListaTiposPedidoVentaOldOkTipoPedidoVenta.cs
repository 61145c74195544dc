/*
 * Response model for one sales order type with Cod and Descrip. DeModeloDeCasoDeUso copies both
 * from the use case's TipoPedidoVenta.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Ajustes;

[DataContract(Name = "AjustesDameListaTiposPedidoVentaOldOkTipoPedidoVenta")]
public class AjustesDameListaTiposPedidoVentaOldOkTipoPedidoVenta
{
	/// <summary>
	/// [Required] describes the contract only. The constructor stores the given values unchecked.
	/// </summary>
	[Required] // [OBLIGATORIO-EN-RAZON-EN-CONTRA-UNICAMENTE-BD-O-COMPATIBILIDAD-VERSIONES-ANTERIORES]
	public string Cod { get; init; }
	[Required] // [OBLIGATORIO-EN-RAZON-EN-CONTRA-UNICAMENTE-BD-O-COMPATIBILIDAD-VERSIONES-ANTERIORES]
	public string Descrip { get; init; }

	public AjustesDameListaTiposPedidoVentaOldOkTipoPedidoVenta(
		string p_cod,
		string p_descrip)
	{
		Cod = p_cod;
		Descrip = p_descrip;
	}

	public static AjustesDameListaTiposPedidoVentaOldOkTipoPedidoVenta DeModeloDeCasoDeUso(IAjustesDameListaTiposPedidoVentaOld.TipoPedidoVenta p_valor)
	{
		// A null source maps to null, not to an empty instance.
		return p_valor is null ? null : new AjustesDameListaTiposPedidoVentaOldOkTipoPedidoVenta(
			p_cod: p_valor.Cod,
			p_descrip: p_valor.Descrip);
	}
}
