using Dalrazo.Jsons.Modelos;
using Dalrazo.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Carritos;

/// <summary>Applies a JSON patch to one line of the signed-in customer's cart and answers the line.</summary>
public interface IItemsCarritoModifica
{
    Item Ejecuta(string p_empgrupo_cod, string p_emp_cod, IdUsuario p_id, int p_n_item, JsonPatchOperacion[] p_peticion);

    public record Item(int N_item, string Gaart_cod, string Gaart_des, string Descrip, decimal C_uni1, string Gaunitip_uni1, string Gaunitip_uni1_des, decimal Pr_precio, decimal? Pj_dtomed, decimal Importe, DateTime? F_entrprev);
}
