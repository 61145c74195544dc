/*
 * Converts filter descriptions returned by the B2B list-filter use cases into their response-model
 * types through extension methods, so controller code can write source.AModeloDeRespuesta()
 * without naming the target type. Eleven list use cases each get four methods: two that convert a
 * filter grouping and two that convert a single filter value. In each pair, the AModeloDeRespuesta
 * and ModeloDeRespuesta names pass the argument unchanged to the same static AModeloDeRespuesta
 * factory on the response type. The class holds no state and needs no call order; all mapping,
 * including what happens to a null input, is decided by those factories.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros;
/// <summary>
/// Overloads are chosen by the static type of the receiver, so supporting a new list filter means
/// adding a method whose this-parameter is that filter's nested type; without one, a call on that
/// type finds no matching method here.
/// </summary>
public static class Extensiones
{
	/// <summary>
	/// Converts the AlbaranCompra grouping; the call is qualified with the response type name, so
	/// it binds to that type's static factory and not back to this extension method.
	/// </summary>
	public static FiltrosAlbaranCompraDameListaOkAgrupacionFiltro AModeloDeRespuesta(
				this IFiltrosAlbaranCompraDameLista.AgrupacionFiltro p_valor)
	{
		return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.AModeloDeRespuesta(p_valor);
	}

	/// <summary>
	/// Makes exactly the same call as the method above with the same argument, so switching a
	/// caller between the two names does not change its result.
	/// </summary>
	public static FiltrosAlbaranCompraDameListaOkAgrupacionFiltro ModeloDeRespuesta(
				this IFiltrosAlbaranCompraDameLista.AgrupacionFiltro p_valor)
	{
		return FiltrosAlbaranCompraDameListaOkAgrupacionFiltro.AModeloDeRespuesta(p_valor);
	}

	/// <summary>
	/// The receiver is IFiltrosAlbaranDameLista.AgrupacionFiltro, a different nested type from the
	/// AlbaranCompra one, so this overload and the one above never compete for the same call.
	/// </summary>
	public static FiltrosAlbaranDameListaOkAgrupacionFiltro AModeloDeRespuesta(
				this IFiltrosAlbaranDameLista.AgrupacionFiltro p_valor)
	{
		return FiltrosAlbaranDameListaOkAgrupacionFiltro.AModeloDeRespuesta(p_valor);
	}

	public static FiltrosAlbaranDameListaOkAgrupacionFiltro ModeloDeRespuesta(
				this IFiltrosAlbaranDameLista.AgrupacionFiltro p_valor)
	{
		return FiltrosAlbaranDameListaOkAgrupacionFiltro.AModeloDeRespuesta(p_valor);
	}

	/// <summary>
	/// Articulo grouping; its response type comes from FiltrosArticuloDameListaOkAgrupacionFiltro,
	/// following the same Filtros{use case}DameListaOk prefix as every other grouping here.
	/// </summary>
	public static FiltrosArticuloDameListaOkAgrupacionFiltro AModeloDeRespuesta(
				this IFiltrosArticuloDameLista.AgrupacionFiltro p_valor)
	{
		return FiltrosArticuloDameListaOkAgrupacionFiltro.AModeloDeRespuesta(p_valor);
	}

	public static FiltrosArticuloDameListaOkAgrupacionFiltro ModeloDeRespuesta(
				this IFiltrosArticuloDameLista.AgrupacionFiltro p_valor)
	{
		return FiltrosArticuloDameListaOkAgrupacionFiltro.AModeloDeRespuesta(p_valor);
	}

	public static FiltrosClienteDameListaOkAgrupacionFiltro AModeloDeRespuesta(
				this IFiltrosClienteDameLista.AgrupacionFiltro p_valor)
	{
		return FiltrosClienteDameListaOkAgrupacionFiltro.AModeloDeRespuesta(p_valor);
	}

	public static FiltrosClienteDameListaOkAgrupacionFiltro ModeloDeRespuesta(
				this IFiltrosClienteDameLista.AgrupacionFiltro p_valor)
	{
		return FiltrosClienteDameListaOkAgrupacionFiltro.AModeloDeRespuesta(p_valor);
	}

	/// <summary>
	/// ConsumoCliente grouping; the result is whatever the response type's factory builds, with no
	/// extra checks or defaults added in this class.
	/// </summary>
	public static FiltrosConsumoClienteDameListaOkAgrupacionFiltro AModeloDeRespuesta(
				this IFiltrosConsumoClienteDameLista.AgrupacionFiltro p_valor)
	{
		return FiltrosConsumoClienteDameListaOkAgrupacionFiltro.AModeloDeRespuesta(p_valor);
	}

	public static FiltrosConsumoClienteDameListaOkAgrupacionFiltro ModeloDeRespuesta(
				this IFiltrosConsumoClienteDameLista.AgrupacionFiltro p_valor)
	{
		return FiltrosConsumoClienteDameListaOkAgrupacionFiltro.AModeloDeRespuesta(p_valor);
	}

	public static FiltrosFacturaCompraDameListaOkAgrupacionFiltro AModeloDeRespuesta(
				this IFiltrosFacturaCompraDameLista.AgrupacionFiltro p_valor)
	{
		return FiltrosFacturaCompraDameListaOkAgrupacionFiltro.AModeloDeRespuesta(p_valor);
	}

	public static FiltrosFacturaCompraDameListaOkAgrupacionFiltro ModeloDeRespuesta(
				this IFiltrosFacturaCompraDameLista.AgrupacionFiltro p_valor)
	{
		return FiltrosFacturaCompraDameListaOkAgrupacionFiltro.AModeloDeRespuesta(p_valor);
	}

	/// <summary>
	/// Factura grouping, distinct from the FacturaCompra overload above only by its receiver type.
	/// </summary>
	public static FiltrosFacturaDameListaOkAgrupacionFiltro AModeloDeRespuesta(
				this IFiltrosFacturaDameLista.AgrupacionFiltro p_valor)
	{
		return FiltrosFacturaDameListaOkAgrupacionFiltro.AModeloDeRespuesta(p_valor);
	}

	public static FiltrosFacturaDameListaOkAgrupacionFiltro ModeloDeRespuesta(
				this IFiltrosFacturaDameLista.AgrupacionFiltro p_valor)
	{
		return FiltrosFacturaDameListaOkAgrupacionFiltro.AModeloDeRespuesta(p_valor);
	}

	public static FiltrosOfertaDameListaOkAgrupacionFiltro AModeloDeRespuesta(
				this IFiltrosOfertaDameLista.AgrupacionFiltro p_valor)
	{
		return FiltrosOfertaDameListaOkAgrupacionFiltro.AModeloDeRespuesta(p_valor);
	}

	public static FiltrosOfertaDameListaOkAgrupacionFiltro ModeloDeRespuesta(
				this IFiltrosOfertaDameLista.AgrupacionFiltro p_valor)
	{
		return FiltrosOfertaDameListaOkAgrupacionFiltro.AModeloDeRespuesta(p_valor);
	}

	/// <summary>
	/// PedidoCompra grouping; like every method here, it is a single expression, so any change to
	/// the mapping belongs in the factory rather than in this method.
	/// </summary>
	public static FiltrosPedidoCompraDameListaOkAgrupacionFiltro AModeloDeRespuesta(
				this IFiltrosPedidoCompraDameLista.AgrupacionFiltro p_valor)
	{
		return FiltrosPedidoCompraDameListaOkAgrupacionFiltro.AModeloDeRespuesta(p_valor);
	}

	public static FiltrosPedidoCompraDameListaOkAgrupacionFiltro ModeloDeRespuesta(
				this IFiltrosPedidoCompraDameLista.AgrupacionFiltro p_valor)
	{
		return FiltrosPedidoCompraDameListaOkAgrupacionFiltro.AModeloDeRespuesta(p_valor);
	}

	public static FiltrosPedidoDameListaOkAgrupacionFiltro AModeloDeRespuesta(
				this IFiltrosPedidoDameLista.AgrupacionFiltro p_valor)
	{
		return FiltrosPedidoDameListaOkAgrupacionFiltro.AModeloDeRespuesta(p_valor);
	}

	public static FiltrosPedidoDameListaOkAgrupacionFiltro ModeloDeRespuesta(
				this IFiltrosPedidoDameLista.AgrupacionFiltro p_valor)
	{
		return FiltrosPedidoDameListaOkAgrupacionFiltro.AModeloDeRespuesta(p_valor);
	}

	/// <summary>
	/// Last grouping conversion; the value conversions below cover the same eleven use cases in the
	/// same order, which makes a missing counterpart easy to spot.
	/// </summary>
	public static FiltrosVencimientoFacturaVentaDameListaOkAgrupacionFiltro AModeloDeRespuesta(
				this IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro p_valor)
	{
		return FiltrosVencimientoFacturaVentaDameListaOkAgrupacionFiltro.AModeloDeRespuesta(p_valor);
	}

	public static FiltrosVencimientoFacturaVentaDameListaOkAgrupacionFiltro ModeloDeRespuesta(
				this IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro p_valor)
	{
		return FiltrosVencimientoFacturaVentaDameListaOkAgrupacionFiltro.AModeloDeRespuesta(p_valor);
	}


	/// <summary>
	/// Value conversions start here; these methods accept a single filter value instead of a
	/// grouping and return the matching ValoresFiltro...Ok type.
	/// </summary>
	public static ValoresFiltroAlbaranCompraDameListaOkValor AModeloDeRespuesta(
				this IValoresFiltroAlbaranCompraDameLista.Valor p_valor)
	{
		return ValoresFiltroAlbaranCompraDameListaOkValor.AModeloDeRespuesta(p_valor);
	}

	public static ValoresFiltroAlbaranCompraDameListaOkValor ModeloDeRespuesta(
				this IValoresFiltroAlbaranCompraDameLista.Valor p_valor)
	{
		return ValoresFiltroAlbaranCompraDameListaOkValor.AModeloDeRespuesta(p_valor);
	}

	public static ValoresFiltroAlbaranDameListaOkValor AModeloDeRespuesta(
				this IValoresFiltroAlbaranDameLista.Valor p_valor)
	{
		return ValoresFiltroAlbaranDameListaOkValor.AModeloDeRespuesta(p_valor);
	}

	public static ValoresFiltroAlbaranDameListaOkValor ModeloDeRespuesta(
				this IValoresFiltroAlbaranDameLista.Valor p_valor)
	{
		return ValoresFiltroAlbaranDameListaOkValor.AModeloDeRespuesta(p_valor);
	}

	/// <summary>
	/// Articulo, Cliente and ConsumoCliente expose their value as a nested type named
	/// ValorDeFiltro, and their response types end in ValorDeFiltro; the other eight use cases use
	/// Valor.
	/// </summary>
	public static ValoresFiltroArticuloDameListaOkValorDeFiltro AModeloDeRespuesta(
				this IValoresFiltroArticuloDameLista.ValorDeFiltro p_valor)
	{
		return ValoresFiltroArticuloDameListaOkValorDeFiltro.AModeloDeRespuesta(p_valor);
	}

	public static ValoresFiltroArticuloDameListaOkValorDeFiltro ModeloDeRespuesta(
				this IValoresFiltroArticuloDameLista.ValorDeFiltro p_valor)
	{
		return ValoresFiltroArticuloDameListaOkValorDeFiltro.AModeloDeRespuesta(p_valor);
	}

	public static ValoresFiltroClienteDameListaOkValorDeFiltro AModeloDeRespuesta(
				this IValoresFiltroClienteDameLista.ValorDeFiltro p_valor)
	{
		return ValoresFiltroClienteDameListaOkValorDeFiltro.AModeloDeRespuesta(p_valor);
	}

	public static ValoresFiltroClienteDameListaOkValorDeFiltro ModeloDeRespuesta(
				this IValoresFiltroClienteDameLista.ValorDeFiltro p_valor)
	{
		return ValoresFiltroClienteDameListaOkValorDeFiltro.AModeloDeRespuesta(p_valor);
	}

	/// <summary>
	/// ConsumoCliente value; the receiver's nested type must match exactly, since a value from
	/// another use case has a different type even when its shape looks the same.
	/// </summary>
	public static ValoresFiltroConsumoClienteDameListaOkValorDeFiltro AModeloDeRespuesta(
				this IValoresFiltroConsumoClienteDameLista.ValorDeFiltro p_valor)
	{
		return ValoresFiltroConsumoClienteDameListaOkValorDeFiltro.AModeloDeRespuesta(p_valor);
	}

	public static ValoresFiltroConsumoClienteDameListaOkValorDeFiltro ModeloDeRespuesta(
				this IValoresFiltroConsumoClienteDameLista.ValorDeFiltro p_valor)
	{
		return ValoresFiltroConsumoClienteDameListaOkValorDeFiltro.AModeloDeRespuesta(p_valor);
	}

	/// <summary>
	/// FacturaCompra goes back to the nested type named Valor and a response type ending in Valor.
	/// </summary>
	public static ValoresFiltroFacturaCompraDameListaOkValor AModeloDeRespuesta(
				this IValoresFiltroFacturaCompraDameLista.Valor p_valor)
	{
		return ValoresFiltroFacturaCompraDameListaOkValor.AModeloDeRespuesta(p_valor);
	}

	public static ValoresFiltroFacturaCompraDameListaOkValor ModeloDeRespuesta(
				this IValoresFiltroFacturaCompraDameLista.Valor p_valor)
	{
		return ValoresFiltroFacturaCompraDameListaOkValor.AModeloDeRespuesta(p_valor);
	}

	public static ValoresFiltroFacturaDameListaOkValor AModeloDeRespuesta(
				this IValoresFiltroFacturaDameLista.Valor p_valor)
	{
		return ValoresFiltroFacturaDameListaOkValor.AModeloDeRespuesta(p_valor);
	}

	public static ValoresFiltroFacturaDameListaOkValor ModeloDeRespuesta(
				this IValoresFiltroFacturaDameLista.Valor p_valor)
	{
		return ValoresFiltroFacturaDameListaOkValor.AModeloDeRespuesta(p_valor);
	}

	public static ValoresFiltroOfertaDameListaOkValor AModeloDeRespuesta(
				this IValoresFiltroOfertaDameLista.Valor p_valor)
	{
		return ValoresFiltroOfertaDameListaOkValor.AModeloDeRespuesta(p_valor);
	}

	public static ValoresFiltroOfertaDameListaOkValor ModeloDeRespuesta(
				this IValoresFiltroOfertaDameLista.Valor p_valor)
	{
		return ValoresFiltroOfertaDameListaOkValor.AModeloDeRespuesta(p_valor);
	}

	/// <summary>
	/// PedidoCompra value, kept apart from the Pedido overload below only by the receiver's
	/// interface.
	/// </summary>
	public static ValoresFiltroPedidoCompraDameListaOkValor AModeloDeRespuesta(
				this IValoresFiltroPedidoCompraDameLista.Valor p_valor)
	{
		return ValoresFiltroPedidoCompraDameListaOkValor.AModeloDeRespuesta(p_valor);
	}

	public static ValoresFiltroPedidoCompraDameListaOkValor ModeloDeRespuesta(
				this IValoresFiltroPedidoCompraDameLista.Valor p_valor)
	{
		return ValoresFiltroPedidoCompraDameListaOkValor.AModeloDeRespuesta(p_valor);
	}

	public static ValoresFiltroPedidoDameListaOkValor AModeloDeRespuesta(
				this IValoresFiltroPedidoDameLista.Valor p_valor)
	{
		return ValoresFiltroPedidoDameListaOkValor.AModeloDeRespuesta(p_valor);
	}

	public static ValoresFiltroPedidoDameListaOkValor ModeloDeRespuesta(
				this IValoresFiltroPedidoDameLista.Valor p_valor)
	{
		return ValoresFiltroPedidoDameListaOkValor.AModeloDeRespuesta(p_valor);
	}

	/// <summary>
	/// Last value conversion, for VencimientoFacturaVenta; its factory is called with the receiver
	/// unchanged.
	/// </summary>
	public static ValoresFiltroVencimientoFacturaVentaDameListaOkValor AModeloDeRespuesta(
				this IValoresFiltroVencimientoFacturaVentaDameLista.Valor p_valor)
	{
		return ValoresFiltroVencimientoFacturaVentaDameListaOkValor.AModeloDeRespuesta(p_valor);
	}

	/// <summary>
	/// Second name for the same call; both names remain so callers can use either form.
	/// </summary>
	public static ValoresFiltroVencimientoFacturaVentaDameListaOkValor ModeloDeRespuesta(
				this IValoresFiltroVencimientoFacturaVentaDameLista.Valor p_valor)
	{
		return ValoresFiltroVencimientoFacturaVentaDameListaOkValor.AModeloDeRespuesta(p_valor);
	}
}
