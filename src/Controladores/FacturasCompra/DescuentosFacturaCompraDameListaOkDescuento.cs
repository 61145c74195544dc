#if NETCOREAPP
#elif NETFRAMEWORK
#else
#warning framework o versi贸n no soportada
#endif

using System.Runtime.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasCompra;

namespace Dalrazo.Api.Modulo.B2B.Controladores.FacturasCompra;

[DataContract(Name = "DescuentosFacturaCompraDameListaOkDescuento")]
public class DescuentosFacturaCompraDameListaOkDescuento(
	string p_ggdtotip_cod,
	string p_ggdtotip_des,
	decimal p_base,
	decimal p_pj_dto,
	decimal p_importe,
	string p_monedas_cod,
	string p_monedas_des,
	string p_monedas_iso)
{
	public string Ggdtotip_cod { get; init; } = p_ggdtotip_cod;

	public string Ggdtotip_des { get; init; } = p_ggdtotip_des;

	public decimal Base { get; init; } = p_base;

	public decimal Pj_dto { get; init; } = p_pj_dto;

	public decimal Importe { get; init; } = p_importe;

	public string Monedas_cod { get; init; } = p_monedas_cod;

	public string Monedas_des { get; init; } = p_monedas_des;

	public string Monedas_iso { get; init; } = p_monedas_iso;

	[System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:Quitar el par谩metro que no se utiliza", Justification = "Necesario para coincidencia de nombres en generaci贸n autom谩ticas")]
	public static DescuentosFacturaCompraDameListaOkDescuento? AModeloDeRespuesta(
		IDescuentosFacturaCompraDameLista.Descuento? p_valor)
	{
		return p_valor == null
			? null
			: new DescuentosFacturaCompraDameListaOkDescuento(
				p_valor.Ggdtotip_cod,
				p_valor.Ggdtotip_des,
				p_valor.Base,
				p_valor.Pj_dto,
				p_valor.Importe,
				p_valor.Monedas_cod,
				p_valor.Monedas_des,
				p_valor.Monedas_iso);
	}

	[System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:Quitar el par谩metro que no se utiliza", Justification = "Necesario para coincidencia de nombres en generaci贸n autom谩ticas")]
	public static DescuentosFacturaCompraDameListaOkDescuento? DeModeloDeCasoDeUso(
		IDescuentosFacturaCompraDameLista.Descuento? p_valor)
	{
		return AModeloDeRespuesta(p_valor);
	}
}

public static class Extensiones
{
	#region Convertir colecci贸n a colecciones de modelos de Controladores

	#endregion

	#region Convertir a DescuentosFacturaCompraDameListaOkDescuento

	public static DescuentosFacturaCompraDameListaOkDescuento? AModeloDeRespuesta(
		this IDescuentosFacturaCompraDameLista.Descuento? p_valor)
	{
		return DescuentosFacturaCompraDameListaOkDescuento.AModeloDeRespuesta(p_valor);
	}

	public static DescuentosFacturaCompraDameListaOkDescuento? ModeloDeRespuesta(
		this IDescuentosFacturaCompraDameLista.Descuento? p_valor)
	{
		return AModeloDeRespuesta(p_valor);
	}


	#endregion

	#region Convertir a FacturasCompraDameFichaOkFactura

	public static FacturasCompraDameFichaOkFactura? AModeloDeRespuesta(
		this IFacturasCompraDameFicha.Factura? p_valor)
	{
		return FacturasCompraDameFichaOkFactura.AModeloDeRespuesta(p_valor);
	}

	public static FacturasCompraDameFichaOkFactura? ModeloDeRespuesta(
		this IFacturasCompraDameFicha.Factura? p_valor)
	{
		return AModeloDeRespuesta(p_valor);
	}


	#endregion

	#region Convertir a FacturasCompraDameListaOkFactura

	public static FacturasCompraDameListaOkFactura? AModeloDeRespuesta(
		this IFacturasCompraDameLista.Factura? p_valor)
	{
		return FacturasCompraDameListaOkFactura.AModeloDeRespuesta(p_valor);
	}

	public static FacturasCompraDameListaOkFactura? ModeloDeRespuesta(
		this IFacturasCompraDameLista.Factura? p_valor)
	{
		return AModeloDeRespuesta(p_valor);
	}


	#endregion

	#region Convertir a LineasFacturaCompraDameListaOkLinea

	public static LineasFacturaCompraDameListaOkLinea? AModeloDeRespuesta(
		this ILineasFacturaCompraDameLista.Linea? p_valor)
	{
		return LineasFacturaCompraDameListaOkLinea.AModeloDeRespuesta(p_valor);
	}

	public static LineasFacturaCompraDameListaOkLinea? ModeloDeRespuesta(
		this ILineasFacturaCompraDameLista.Linea? p_valor)
	{
		return AModeloDeRespuesta(p_valor);
	}


	#endregion

	#region Convertir a RecargosFacturaCompraDameListaOkRecargo

	public static RecargosFacturaCompraDameListaOkRecargo? AModeloDeRespuesta(
		this IRecargosFacturaCompraDameLista.Recargo? p_valor)
	{
		return RecargosFacturaCompraDameListaOkRecargo.AModeloDeRespuesta(p_valor);
	}

	public static RecargosFacturaCompraDameListaOkRecargo? ModeloDeRespuesta(
		this IRecargosFacturaCompraDameLista.Recargo? p_valor)
	{
		return AModeloDeRespuesta(p_valor);
	}

	#endregion
}
