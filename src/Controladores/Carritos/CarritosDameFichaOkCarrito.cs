/*
 * Response model for reading a cart: an immutable set of required currency fields and amounts. Its
 * values come from ICarritosDameFicha.Carrito through its constructor.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Macross.Json.Extensions;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Carritos;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Carritos;

[DataContract(Name = "CarritosDameFichaOkCarrito")]
public class CarritosDameFichaOkCarrito
{    
	public required string Monedas_cod { get; init; }

	public required string Monedas_des { get; init; }

	public required decimal Importe_lineas { get; init; }

	/// <summary>
	/// Importe_dto and Importe_impu are the only nullable amounts here, and a null in the source
	/// stays null.
	/// </summary>
	public decimal? Importe_dto { get; init; }

	public required decimal Importe_total { get; init; }

	public decimal? Importe_impu { get; init; }

	public required string Monedas_iso { get; init; }

	public required decimal Importe_rec { get; init; }

    /// <summary>
    /// SetsRequiredMembers tells the compiler that this constructor assigns every required
    /// property, so new(...) compiles without an object initializer. A required property added
    /// later must also be set here.
    /// </summary>
    [SetsRequiredMembers]
	public CarritosDameFichaOkCarrito(
		string p_monedas_cod,
		string p_monedas_des,
		decimal p_importe_lineas,
		decimal? p_importe_dto,
		decimal p_importe_total,
		decimal? p_importe_impu,
		string p_monedas_iso,
		decimal p_importe_rec
	)
	{    
		Monedas_cod = p_monedas_cod;
		Monedas_des = p_monedas_des;
		Importe_lineas = p_importe_lineas;
		Importe_dto = p_importe_dto;
		Importe_total = p_importe_total;
		Importe_impu = p_importe_impu;
		Monedas_iso = p_monedas_iso;
		Importe_rec = p_importe_rec;
	}

    /// <summary>
    /// Copies the fields one by one in declaration order. A null source returns null instead of
    /// throwing, which lets the non-nullable extension in Extensiones pass a null result straight
    /// through.
    /// </summary>
    public static CarritosDameFichaOkCarrito? AModeloDeRespuesta(ICarritosDameFicha.Carrito? p_valor)
    {   
        if (p_valor != null)
        {
            return new(
                p_valor.Monedas_cod,
                p_valor.Monedas_des,
                p_valor.Importe_lineas,
                p_valor.Importe_dto,
                p_valor.Importe_total,
                p_valor.Importe_impu,
                p_valor.Monedas_iso,
                p_valor.Importe_rec
            );
         }   
         else
         {
             return null;
         }
    }

    /// <summary>
    /// Another name for AModeloDeRespuesta, with the same null handling.
    /// </summary>
    public static CarritosDameFichaOkCarrito? DeModeloDeCasoDeUso(ICarritosDameFicha.Carrito? p_valor)
        => AModeloDeRespuesta(p_valor);
}
