using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesVenta;
using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.AlbaranesVenta;

/// <summary>
/// Datos del recargo. 
/// </summary>
/// <remarks>
/// <para>
/// <list type="bullet">
/// <item>No puede contener null. Si no hay datos no se inicializa la propiedad. </item>
/// </list>
/// </para>
/// </remarks>
[DataContract(Name = "RecargosAlbaranVentaDameListaOkRecargo")]
public class RecargosAlbaranVentaDameListaOkRecargo
{

	/// <summary>
	/// Recargo de cabecera. Tipo. Codigo.  
	/// </summary>
	public string Ggdtotip_cod { get; init; }

	/// <summary>
	/// Recargo de cabecera. Tipo. Descripcion.  
	/// </summary>
	public string Ggdtotip_des { get; init; }

	/// <summary>
	/// Recargo de cabecera. Base.  
	/// </summary>
	public decimal Base { get; init; }

	/// <summary>
	/// Recargo de cabecera. Porcentaje.  
	/// </summary>
	public decimal Pj_dto { get; init; }

	/// <summary>
	/// Recargo de cabecera. Importe.  
	/// </summary>
	public decimal Importe { get; init; }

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
	public RecargosAlbaranVentaDameListaOkRecargo(
		string p_ggdtotip_cod, 
		string p_ggdtotip_des, 
		decimal p_base, 
		decimal p_pj_dto, 
		decimal p_importe, 
		string p_monedas_cod, 
		string p_monedas_des, 
		string p_monedas_iso
	)
	{
		// Properties are init-only, so these assignments fix the values, apart from object
		// initializers. Currency fields travel with each surcharge, so one list can hold amounts
		// in different currencies.
		Ggdtotip_cod = p_ggdtotip_cod;
		Ggdtotip_des = p_ggdtotip_des;
		Base = p_base;
		Pj_dto = p_pj_dto;
		Importe = p_importe;
		Monedas_cod = p_monedas_cod;
		Monedas_des = p_monedas_des;
		Monedas_iso = p_monedas_iso;
	}

	/// <summary>
	/// Builds the response surcharge from the use case surcharge. Base, percentage and amount are
	/// copied as given and never recalculated here, so any mismatch between them comes from the use
	/// case.
	/// </summary>
	public static RecargosAlbaranVentaDameListaOkRecargo? AModeloDeRespuesta(IRecargosAlbaranVentaDameLista.Recargo? p_valor)
	{
		// A null surcharge gives a null response rather than an object with zero amounts, which a
		// client could not tell apart from a real zero surcharge.
		if (p_valor is null) return null;

		// Named arguments matter here because Base, Pj_dto and Importe are all decimal; a
		// positional swap would compile and report the percentage as an amount.
		return new RecargosAlbaranVentaDameListaOkRecargo(
			p_ggdtotip_cod: p_valor.Ggdtotip_cod, 
			p_ggdtotip_des: p_valor.Ggdtotip_des, 
			p_base: p_valor.Base, 
			p_pj_dto: p_valor.Pj_dto, 
			p_importe: p_valor.Importe, 
			p_monedas_cod: p_valor.Monedas_cod, 
			p_monedas_des: p_valor.Monedas_des, 
			p_monedas_iso: p_valor.Monedas_iso
		);
	}

	/// <summary>
	/// Alias of AModeloDeRespuesta under the use case naming; keep both returning the same result.
	/// </summary>
	public static RecargosAlbaranVentaDameListaOkRecargo? DeModeloDeCasoDeUso(IRecargosAlbaranVentaDameLista.Recargo? p_valor)
	{
		return AModeloDeRespuesta(p_valor);
	}
}
