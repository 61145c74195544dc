/*
 * Contract returning the value of one customer indicator chosen from four. The EnumMember texts
 * use hyphens and upper case, while the C# names use underscores, so the texts, not the names, are
 * what gets serialized.
 */
using System.Runtime.Serialization;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;

public interface IIndicadoresClienteDameValor
{
    /// <summary>The value's type depends on the indicator.</summary>
    object Ejecuta(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, Indicador p_indicador);

    public enum Indicador
    {
        [EnumMember(Value = "OFERTAS-PDTES")]
        Ofertas_pdtes,
        [EnumMember(Value = "PEDIDOS-PDTES")]
        Pedidos_pdtes,
        [EnumMember(Value = "ALBARANES-PDTES")]
        Albaranes_pdtes,
        [EnumMember(Value = "FACTURAS-PDTES")]
        Facturas_pdtes,
    }
}
