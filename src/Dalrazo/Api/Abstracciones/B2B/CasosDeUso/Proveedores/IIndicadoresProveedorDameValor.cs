/*
 * Returns one indicator value for a supplier in a company. The result is typed object, so callers
 * must test its runtime type.
 */
using System.Runtime.Serialization;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Proveedores;

public interface IIndicadoresProveedorDameValor
{
    object Ejecuta(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, Indicador p_indicador);

    /// <summary>The indicator asked for; its value is the indicator's code.</summary>
    public enum Indicador
    {
        [EnumMember(Value = "PEDIDOS-PDTES")] PedidosPdtes,
        [EnumMember(Value = "ALBARANES-PDTES")] AlbaranesPdtes,
        [EnumMember(Value = "FACTURAS-PDTES")] FacturasPdtes,
    }
}
