/*
 * Response model for a patched cart item. It carries only the quantity, price, discount, amount
 * and date fields of IItemsCarritoModifica.Item. The other item models also hold N_item and the
 * article and unit fields; this one does not.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Macross.Json.Extensions;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Carritos;
using Dalrazo.Jsons.Conversores;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Carritos;

[DataContract(Name = "ItemsCarritoModificaOkItem")]
public class ItemsCarritoModificaOkItem
{    
	public required decimal C_uni1 { get; init; }

	public required decimal Pr_precio { get; init; }

	public decimal? Pj_dtomed { get; init; }

	public required decimal Importe { get; init; }

	/// <summary>
	/// F_entrprev is serialized through ConversorDate and may be null.
	/// </summary>
	[JsonConverter(typeof(ConversorDate))]
	public DateTime? F_entrprev { get; init; }

    [SetsRequiredMembers]
	public ItemsCarritoModificaOkItem(
		decimal p_c_uni1,
		decimal p_pr_precio,
		decimal? p_pj_dtomed,
		decimal p_importe,
		DateTime? p_f_entrprev
	)
	{    
		C_uni1 = p_c_uni1;
		Pr_precio = p_pr_precio;
		Pj_dtomed = p_pj_dtomed;
		Importe = p_importe;
		F_entrprev = p_f_entrprev;
	}

    /// <summary>
    /// Copies the five fields in constructor order. A null source returns null, so the non-nullable
    /// Extensiones wrapper can still hand null to Ok.
    /// </summary>
    public static ItemsCarritoModificaOkItem? AModeloDeRespuesta(IItemsCarritoModifica.Item? p_valor)
    {   
        if (p_valor != null)
        {
            return new(
                p_valor.C_uni1,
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

    public static ItemsCarritoModificaOkItem? DeModeloDeCasoDeUso(IItemsCarritoModifica.Item? p_valor)
        => AModeloDeRespuesta(p_valor);
}
