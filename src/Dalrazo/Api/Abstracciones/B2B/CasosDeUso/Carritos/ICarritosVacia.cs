using Dalrazo.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Carritos;

/// <summary>Removes every line of the signed-in customer's cart in a company.</summary>
public interface ICarritosVacia
{
    void Ejecuta(string p_empgrupo_cod, string p_emp_cod, IdUsuario p_id);
}
