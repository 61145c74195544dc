/*
 * Contract removing a customer address of type FAC or ENV, the only two texts its Tipo serializes
 * to.
 */
using System.Runtime.Serialization;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;

public interface IDireccionesClienteBorra
{
    void Ejecuta(string p_empgrupo_cod, int p_ggclipr_cod, string p_emp_cod, Tipo p_tipo);

    public enum Tipo
    {
        [EnumMember(Value = "FAC")]
        Fac,
        [EnumMember(Value = "ENV")]
        Env,
    }
}
