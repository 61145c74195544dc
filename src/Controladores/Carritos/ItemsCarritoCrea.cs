/*
 * Request body for adding an item to a cart, plus an Ejecuta overload that unpacks it into the
 * separate arguments the use case takes.
 */
using System.Runtime.Serialization;
using Macross.Json.Extensions;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Carritos;
using Dalrazo.Modelos;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Carritos;

[DataContract(Name = "ItemsCarritoCreaItem")]
public class ItemsCarritoCreaItem
{    
	public string? Gaart_cod { get; set; }

	public required decimal C_uni1 { get; set; }
}

public static class ItemsCarritoCreaExtensiones
{    
	/// <summary>
	/// Gaart_cod may be null and is passed on unchecked; C_uni1 is a required member of the body.
	/// </summary>
	public static IItemsCarritoCrea.Item Ejecuta(this IItemsCarritoCrea p_casoDeUso, string p_empgrupo_cod, string p_emp_cod, IdUsuario p_id, ItemsCarritoCreaItem p_peticion)
	{    
		return p_casoDeUso.Ejecuta(
			p_empgrupo_cod,
			p_emp_cod,
			p_id,
			p_peticion.Gaart_cod,
			p_peticion.C_uni1
		);
	}
}
