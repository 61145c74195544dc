/*
 * Lets a controller ask for a supplier indicator using the API's
 * IndicadoresProveedorDameValorIndicador enum. Ejecuta converts that enum to the use case's
 * Indicador and passes it, with the group, company and supplier codes, to the use case's own
 * Ejecuta, returning its result as object unchanged.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Proveedores;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Proveedores;

public static class IndicadoresProveedorDameValorExtensiones
{
	public static object Ejecuta(
	   this IIndicadoresProveedorDameValor p_casoDeUso,
	   string p_empgrupo_cod,
	   string p_emp_cod,
	   int p_ggclipr_cod,
	   IndicadoresProveedorDameValorIndicador p_indicador)
		   => p_casoDeUso.Ejecuta(
				 p_empgrupo_cod: p_empgrupo_cod,
				 p_emp_cod: p_emp_cod, p_ggclipr_cod: p_ggclipr_cod,
				 p_indicador: IndicadoresProveedorDameValorIndicadorExtensiones.AModeloDeCasoDeUso(p_indicador));
}

public class IndicadoresProveedorDameValorIndicadorExtensiones
{
	/// <summary>
	/// Pedidos_pdtes, Albaranes_pdtes and Facturas_pdtes map to PedidosPdtes, AlbaranesPdtes and
	/// FacturasPdtes; any other value throws ParametrosIncorrectosException before the use case
	/// runs.
	/// </summary>
	public static IIndicadoresProveedorDameValor.Indicador AModeloDeCasoDeUso(IndicadoresProveedorDameValorIndicador p_valor)
	   => p_valor switch
	   {
		   IndicadoresProveedorDameValorIndicador.Pedidos_pdtes => IIndicadoresProveedorDameValor.Indicador.PedidosPdtes,
		   IndicadoresProveedorDameValorIndicador.Albaranes_pdtes => IIndicadoresProveedorDameValor.Indicador.AlbaranesPdtes,
		   IndicadoresProveedorDameValorIndicador.Facturas_pdtes => IIndicadoresProveedorDameValor.Indicador.FacturasPdtes,
		   _ => throw new ParametrosIncorrectosException()
	   };

	/// <summary>
	/// Nullable form: null maps to null, everything else as in the overload above.
	/// </summary>
	public static IIndicadoresProveedorDameValor.Indicador? AModeloDeCasoDeUso(IndicadoresProveedorDameValorIndicador? p_valor)
	   => p_valor == null ? null : p_valor.Value switch
	   {
		   IndicadoresProveedorDameValorIndicador.Pedidos_pdtes => IIndicadoresProveedorDameValor.Indicador.PedidosPdtes,
		   IndicadoresProveedorDameValorIndicador.Albaranes_pdtes => IIndicadoresProveedorDameValor.Indicador.AlbaranesPdtes,
		   IndicadoresProveedorDameValorIndicador.Facturas_pdtes => IIndicadoresProveedorDameValor.Indicador.FacturasPdtes,
		   _ => throw new ParametrosIncorrectosException()
	   };
}
