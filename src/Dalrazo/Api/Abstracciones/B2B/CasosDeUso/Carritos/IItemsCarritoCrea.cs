using Dalrazo.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Carritos;

/// <summary>Adds a quantity of an article to the signed-in customer's cart and answers the new line.</summary>
public interface IItemsCarritoCrea
{
    Item Ejecuta(string p_empgrupo_cod, string p_emp_cod, IdUsuario p_id, string p_gaart_cod, decimal p_c_uni1);

    public record Item(int N_item, string Gaart_cod, string Gaart_des, string Descrip, decimal C_uni1, string Gaunitip_uni1, string Gaunitip_uni1_des, decimal Pr_precio, decimal? Pj_dtomed, decimal Importe, DateTime? F_entrprev);
}
