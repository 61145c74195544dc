/*
 * Response model for one sales order status type, holding Cod and Descrip. DeModeloDeCasoDeUso
 * fills it from the use case's TipoEstadoPedidoVenta by copying both values.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Ajustes;

[DataContract(Name = "AjustesDameListaTiposEstadoPedidoVentaOldOkTipoEstadoPedidoVenta")]
public class AjustesDameListaTiposEstadoPedidoVentaOldOkTipoEstadoPedidoVenta
{
	/// <summary>
	/// Marked [Required] for validation and schema output. Nothing in this class rejects a null
	/// value.
	/// </summary>
	[Required] // [OBLIGATORIO-EN-RAZON-EN-CONTRA-UNICAMENTE-BD-O-COMPATIBILIDAD-VERSIONES-ANTERIORES]
	public string Cod { get; init; }
	[Required] // [OBLIGATORIO-EN-RAZON-EN-CONTRA-UNICAMENTE-BD-O-COMPATIBILIDAD-VERSIONES-ANTERIORES]
	public string Descrip { get; init; }

	public AjustesDameListaTiposEstadoPedidoVentaOldOkTipoEstadoPedidoVenta(
		string p_cod,
		string p_descrip)
	{
		Cod = p_cod;
		Descrip = p_descrip;
	}

	public static AjustesDameListaTiposEstadoPedidoVentaOldOkTipoEstadoPedidoVenta DeModeloDeCasoDeUso(IAjustesDameListaTiposEstadoPedidoVentaOld.TipoEstadoPedidoVenta p_valor)
	{
		// A null input returns null, so callers mapping a list keep null entries as null.
		return p_valor is null ? null : new AjustesDameListaTiposEstadoPedidoVentaOldOkTipoEstadoPedidoVenta(
			p_cod: p_valor.Cod,
			p_descrip: p_valor.Descrip);
	}
}
