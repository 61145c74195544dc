using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesVenta;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Dalrazo.Api.Modulo.B2B.Controladores.AlbaranesVenta;

/// <summary>
/// Datos de la linea. 
/// </summary>
/// <remarks>
/// <para>
/// <list type="bullet">
/// <item>No puede contener null. Si no hay datos no se inicializa la propiedad. </item>
/// </list>
/// </para>
/// </remarks>
[DataContract(Name = "LineasAlbaranVentaDameFichaOkLinea")]
public class LineasAlbaranVentaDameFichaOkLinea
{

	/// <summary>
	/// Linea. Numero de linea.  
	/// </summary>
	[Required]
	public int N_lin { get; init; }

	/// <summary>
	/// Articilo. Codigo.  
	/// </summary>
	public string Gaart_cod { get; init; }

	/// <summary>
	/// Articilo. Nombre.  
	/// </summary>
	public string Gaart_des { get; init; }

	/// <summary>
	/// Descripcion.  
	/// </summary>
	public string Descrip { get; init; }

	/// <summary>
	/// Almacen. Tipo de almacen. Codigo.  
	/// </summary>
	public string Gaalmnom_cod { get; init; }

	/// <summary>
	/// Almacen. Tipo de almacen. Descripcion.  
	/// </summary>
	public string Gaalmnom_des { get; init; }

	/// <summary>
	/// Cantidad de unidad 1.  
	/// </summary>
	public decimal C_uni1 { get; init; }

	/// <summary>
	/// Tipo de unidad. Codigo.  
	/// </summary>
	public string Gaunitip_uni1 { get; init; }

	/// <summary>
	/// Tipo de unidad. Descripcion.  
	/// </summary>
	public string Gaunitip_uni1_des { get; init; }

	/// <summary>
	/// Precio.  
	/// </summary>
	public decimal Pr_precio { get; init; }

	/// <summary>
	/// Descuento medio.  
	/// </summary>
	public decimal? Pj_dtomed { get; init; }

	/// <summary>
	/// Importe.  
	/// </summary>
	public decimal Importe { get; init; }

	/// <summary>
	/// Indica si el pedido es historico. Si/No virtual.  
	/// </summary>
	public string Hist_sn { get; init; }

	/// <summary>
	/// Moneda. Codigo.  
	/// </summary>
	public string Monedas_cod { get; init; }

	/// <summary>
	/// Moneda. Descripcion.  
	/// </summary>
	public string Monedas_des { get; init; }

	/// <summary>
	/// Moneda. Codigo ISO 4217.  
	/// </summary>
	public string Monedas_iso { get; init; }

	/// <summary>
	/// Constructor. 
	/// </summary>
	public LineasAlbaranVentaDameFichaOkLinea(
		int p_n_lin, 
		string p_gaart_cod, 
		string p_gaart_des, 
		string p_descrip, 
		string p_gaalmnom_cod, 
		string p_gaalmnom_des, 
		decimal p_c_uni1, 
		string p_gaunitip_uni1, 
		string p_gaunitip_uni1_des, 
		decimal p_pr_precio, 
		decimal? p_pj_dtomed, 
		decimal p_importe, 
		string p_hist_sn, 
		string p_monedas_cod, 
		string p_monedas_des, 
		string p_monedas_iso
	)
	{
		// N_lin is an int, so Required never fails on it: it can never be null, and a missing
		// value arrives as zero.
		N_lin = p_n_lin;
		Gaart_cod = p_gaart_cod;
		Gaart_des = p_gaart_des;
		Descrip = p_descrip;
		Gaalmnom_cod = p_gaalmnom_cod;
		Gaalmnom_des = p_gaalmnom_des;
		C_uni1 = p_c_uni1;
		Gaunitip_uni1 = p_gaunitip_uni1;
		Gaunitip_uni1_des = p_gaunitip_uni1_des;
		Pr_precio = p_pr_precio;
		Pj_dtomed = p_pj_dtomed;
		Importe = p_importe;
		Hist_sn = p_hist_sn;
		Monedas_cod = p_monedas_cod;
		Monedas_des = p_monedas_des;
		Monedas_iso = p_monedas_iso;
	}

	/// <summary>
	/// Builds the response line from the use case line, copying every value one to one. Amounts and
	/// quantities keep their decimal precision, and Pj_dtomed stays nullable, so a line with no
	/// discount is returned as null, not zero.
	/// </summary>
	public static LineasAlbaranVentaDameFichaOkLinea? AModeloDeRespuesta(ILineasAlbaranVentaDameFicha.Linea? p_valor)
	{
		// A null line gives a null response instead of a line with default values, so a zero N_lin
		// is never produced from missing data.
		if (p_valor is null) return null;

		// Named arguments tie each value to its parameter. Several parameters share the types
		// string and decimal, so a positional swap, such as price and amount, would compile
		// unnoticed.
		return new LineasAlbaranVentaDameFichaOkLinea(
			p_n_lin: p_valor.N_lin, 
			p_gaart_cod: p_valor.Gaart_cod, 
			p_gaart_des: p_valor.Gaart_des, 
			p_descrip: p_valor.Descrip, 
			p_gaalmnom_cod: p_valor.Gaalmnom_cod, 
			p_gaalmnom_des: p_valor.Gaalmnom_des, 
			p_c_uni1: p_valor.C_uni1, 
			p_gaunitip_uni1: p_valor.Gaunitip_uni1, 
			p_gaunitip_uni1_des: p_valor.Gaunitip_uni1_des, 
			p_pr_precio: p_valor.Pr_precio, 
			p_pj_dtomed: p_valor.Pj_dtomed, 
			p_importe: p_valor.Importe, 
			p_hist_sn: p_valor.Hist_sn, 
			p_monedas_cod: p_valor.Monedas_cod, 
			p_monedas_des: p_valor.Monedas_des, 
			p_monedas_iso: p_valor.Monedas_iso
		);
	}

	/// <summary>
	/// Alias of AModeloDeRespuesta under the use case naming; keep both returning the same result.
	/// </summary>
	public static LineasAlbaranVentaDameFichaOkLinea? DeModeloDeCasoDeUso(ILineasAlbaranVentaDameFicha.Linea? p_valor)
	{
		return AModeloDeRespuesta(p_valor);
	}
}
