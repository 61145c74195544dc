/*
 * Extension methods that let a use-case result map itself to its response model. Each one forwards
 * to that model's static AModeloDeRespuesta. Every result type has two names that behave the same,
 * AModeloDeRespuesta and ModeloDeRespuesta, and the controller calls the latter.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Carritos;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Carritos;

public static class Extensiones
{    
	public static CarritosConfirmaOkPedido AModeloDeRespuesta(this ICarritosConfirma.Pedido p_valor)  
		=> CarritosConfirmaOkPedido.AModeloDeRespuesta(p_valor);

	public static CarritosConfirmaOkPedido ModeloDeRespuesta(this ICarritosConfirma.Pedido p_valor)  
		=> CarritosConfirmaOkPedido.AModeloDeRespuesta(p_valor);

	/// <summary>
	/// An extension method can be invoked on a null receiver, so a null Carrito reaches the static
	/// mapper and comes back as null, whatever the declared return type.
	/// </summary>
	public static CarritosDameFichaOkCarrito AModeloDeRespuesta(this ICarritosDameFicha.Carrito p_valor)  
		=> CarritosDameFichaOkCarrito.AModeloDeRespuesta(p_valor);

	public static CarritosDameFichaOkCarrito ModeloDeRespuesta(this ICarritosDameFicha.Carrito p_valor)  
		=> CarritosDameFichaOkCarrito.AModeloDeRespuesta(p_valor);

	/// <summary>
	/// The controller maps created items through ItemsCarritoCreaOkItem.DeModeloDeCasoDeUso rather
	/// than through this extension; both reach the same mapper.
	/// </summary>
	public static ItemsCarritoCreaOkItem AModeloDeRespuesta(this IItemsCarritoCrea.Item p_valor)  
		=> ItemsCarritoCreaOkItem.AModeloDeRespuesta(p_valor);

	public static ItemsCarritoCreaOkItem ModeloDeRespuesta(this IItemsCarritoCrea.Item p_valor)  
		=> ItemsCarritoCreaOkItem.AModeloDeRespuesta(p_valor);

	public static ItemsCarritoDameFichaOkItem AModeloDeRespuesta(this IItemsCarritoDameFicha.Item p_valor)  
		=> ItemsCarritoDameFichaOkItem.AModeloDeRespuesta(p_valor);

	public static ItemsCarritoDameFichaOkItem ModeloDeRespuesta(this IItemsCarritoDameFicha.Item p_valor)  
		=> ItemsCarritoDameFichaOkItem.AModeloDeRespuesta(p_valor);

	public static ItemsCarritoDameListaOkItem AModeloDeRespuesta(this IItemsCarritoDameLista.Item p_valor)  
		=> ItemsCarritoDameListaOkItem.AModeloDeRespuesta(p_valor);

	public static ItemsCarritoDameListaOkItem ModeloDeRespuesta(this IItemsCarritoDameLista.Item p_valor)  
		=> ItemsCarritoDameListaOkItem.AModeloDeRespuesta(p_valor);

	/// <summary>
	/// Produces the smaller Modifica model, which has none of the article or line-number fields of
	/// the other item models.
	/// </summary>
	public static ItemsCarritoModificaOkItem AModeloDeRespuesta(this IItemsCarritoModifica.Item p_valor)  
		=> ItemsCarritoModificaOkItem.AModeloDeRespuesta(p_valor);

	public static ItemsCarritoModificaOkItem ModeloDeRespuesta(this IItemsCarritoModifica.Item p_valor)  
		=> ItemsCarritoModificaOkItem.AModeloDeRespuesta(p_valor);
}
