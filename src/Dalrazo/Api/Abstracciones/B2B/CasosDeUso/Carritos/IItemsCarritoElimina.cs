using Dalrazo.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Carritos;

/// <summary>Removes one line of the signed-in customer's cart.</summary>
public interface IItemsCarritoElimina
{
    void Ejecuta(string p_empgrupo_cod, string p_emp_cod, IdUsuario p_id, int p_n_item);
}
