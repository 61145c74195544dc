/*
 * Response model for a newly created cart item. It holds the item number, article and unit fields,
 * and price, discount and amount values, all immutable and filled through the constructor. The
 * controller builds it from IItemsCarritoCrea.Item and sends it as the 201 body. Its N_item also
 * supplies the n_item segment of the Location link.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Macross.Json.Extensions;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Carritos;
using Dalrazo.Jsons.Conversores;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Carritos;

[DataContract(Name = "ItemsCarritoCreaOkItem")]
public class ItemsCarritoCreaOkItem
{    
	public required int N_item { get; init; }

	public required string Gaart_cod { get; init; }

	public required string Gaart_des { get; init; }

	public required string Descrip { get; init; }

	public required decimal C_uni1 { get; init; }

	public required string Gaunitip_uni1 { get; init; }

	public required string Gaunitip_uni1_des { get; init; }

	public required decimal Pr_precio { get; init; }

	public decimal? Pj_dtomed { get; init; }

	public required decimal Importe { get; init; }

	/// <summary>
	/// F_entrprev is written and read through ConversorDate instead of the serializer's default
	/// DateTime handling. A null value stays null.
	/// </summary>
	[JsonConverter(typeof(ConversorDate))]
	public DateTime? F_entrprev { get; init; }

    /// <summary>
    /// Marked SetsRequiredMembers because it assigns every required property, which lets the mapper
    /// below call new(...) with no object initializer.
    /// </summary>
    [SetsRequiredMembers]
	public ItemsCarritoCreaOkItem(
		int p_n_item,
		string p_gaart_cod,
		string p_gaart_des,
		string p_descrip,
		decimal p_c_uni1,
		string p_gaunitip_uni1,
		string p_gaunitip_uni1_des,
		decimal p_pr_precio,
		decimal? p_pj_dtomed,
		decimal p_importe,
		DateTime? p_f_entrprev
	)
	{    
		N_item = p_n_item;
		Gaart_cod = p_gaart_cod;
		Gaart_des = p_gaart_des;
		Descrip = p_descrip;
		C_uni1 = p_c_uni1;
		Gaunitip_uni1 = p_gaunitip_uni1;
		Gaunitip_uni1_des = p_gaunitip_uni1_des;
		Pr_precio = p_pr_precio;
		Pj_dtomed = p_pj_dtomed;
		Importe = p_importe;
		F_entrprev = p_f_entrprev;
	}

    /// <summary>
    /// Copies all eleven fields in constructor order; swapping two arguments of the same type would
    /// compile but mix up values. A null source returns null.
    /// </summary>
    public static ItemsCarritoCreaOkItem? AModeloDeRespuesta(IItemsCarritoCrea.Item? p_valor)
    {   
        if (p_valor != null)
        {
            return new(
                p_valor.N_item,
                p_valor.Gaart_cod,
                p_valor.Gaart_des,
                p_valor.Descrip,
                p_valor.C_uni1,
                p_valor.Gaunitip_uni1,
                p_valor.Gaunitip_uni1_des,
                p_valor.Pr_precio,
                p_valor.Pj_dtomed,
                p_valor.Importe,
                p_valor.F_entrprev
            );
         }   
         else
         {
             return null;
         }
    }

    /// <summary>
    /// Another name for AModeloDeRespuesta that the controller uses after creation.
    /// </summary>
    public static ItemsCarritoCreaOkItem? DeModeloDeCasoDeUso(IItemsCarritoCrea.Item? p_valor)
        => AModeloDeRespuesta(p_valor);
}
