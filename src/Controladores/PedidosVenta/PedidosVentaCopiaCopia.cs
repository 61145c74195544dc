/*
 * Defines the request body for copying an existing sales order and forwards it to the copy use
 * case. The body carries the client code, the order date and whether prices and discounts are
 * recalculated or kept fixed. The extension method `Ejecuta` takes the identifying group, company,
 * order type and order number alongside this body. It converts the body's enum into the use-case
 * enum and calls `IPedidosVentaCopia.Ejecuta` with all values in order. The enum is read from
 * bound values through `EnumBinder` and from JSON as its `EnumMember` strings.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.CasosDeUso.Excepciones;
using System.Text.Json.Serialization;
using System.Runtime.Serialization;
using Dalrazo.Jsons.Conversores;
using Dalrazo.Mvc.Binders;
using Microsoft.AspNetCore.Mvc;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta;


[DataContract(Name = "PedidosVentaCopiaCopia")]
public class PedidosVentaCopiaCopia
{
    public int Ggclipr_cod { get; set; }


    /// <summary>
    /// The order date is read and written through `ConversorDate`, so that converter defines the
    /// accepted JSON date format.
    /// </summary>
    [JsonConverter(typeof(ConversorDate))]
    public DateTime F_ped { get; set; }

    /// <summary>
    /// This is a non-nullable enum, so a body that omits it gets the default value 0, which is
    /// `Recalcula`.
    /// </summary>
    public RecalculaPreciosYDescuentos Recalcula { get; set; }

    

    public class RecalculaPreciosYDescuentosExtensiones
    {
        public static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaCopia.RecalculaPreciosYDescuentos AModeloDeCasoDeUso(RecalculaPreciosYDescuentos p_valor)
        {
            // Values are mapped member by member, by name and not by numeric value, so reordering
            // either enum does not change the result.
            switch (p_valor)
            {
                case RecalculaPreciosYDescuentos.Recalcula:
                    return Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaCopia.RecalculaPreciosYDescuentos.Recalcula;
                case RecalculaPreciosYDescuentos.Fija:
                    return Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaCopia.RecalculaPreciosYDescuentos.Fija;
                default:
                    // Only reached by a value outside the two named members, for example
                    // `(RecalculaPreciosYDescuentos)5`, which raises
                    // `ParametrosIncorrectosException`.
                    throw new ParametrosIncorrectosException();
            }
        }
        /// <summary>
        /// This nullable overload returns null for null instead of throwing. `Ejecuta` passes the
        /// non-nullable property, so overload resolution picks the overload above.
        /// </summary>
        public static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaCopia.RecalculaPreciosYDescuentos? AModeloDeCasoDeUso(RecalculaPreciosYDescuentos? p_valor)
        {
            if (p_valor == null)
            {
                return null;
            }
            switch (p_valor)
            {
                case RecalculaPreciosYDescuentos.Recalcula:
                    return Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaCopia.RecalculaPreciosYDescuentos.Recalcula;
                case RecalculaPreciosYDescuentos.Fija:
                    return Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaCopia.RecalculaPreciosYDescuentos.Fija;
                default:
                    throw new ParametrosIncorrectosException();
            }
        }
    }

    [ModelBinder(typeof(EnumBinder<RecalculaPreciosYDescuentos>))]
    [DataContract(Name = "PedidosVentaCopiaCopiaRecalculaPreciosYDescuentos")]
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    public enum RecalculaPreciosYDescuentos
    {
    
        /// <summary>
        /// These strings are the JSON names, so a body must send "RECALCULA" or "FIJA" rather than
        /// the C# member names.
        /// </summary>
        [EnumMember(Value="RECALCULA")]
        Recalcula,    
        
        [EnumMember(Value="FIJA")]
        Fija    
    }

}

public static class PedidosVentaCopiaExtensiones
{
    public static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaCopia.Pedido
        Ejecuta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaCopia p_casoDeUso, 
            string p_empgrupo_cod,
            string p_emp_cod,
            string p_ggpedtip_cod,
            int p_n_pedido,
            PedidosVentaCopiaCopia p_peticion)
    {
        // Arguments are positional: the four identifying values first, then client, date and
        // recalculation mode. Swapping two arguments of the same type would still compile.
        return p_casoDeUso.Ejecuta(
            p_empgrupo_cod,
            p_emp_cod,
            p_ggpedtip_cod,
            p_n_pedido,
            p_peticion.Ggclipr_cod,
            p_peticion.F_ped,
            PedidosVentaCopiaCopia.RecalculaPreciosYDescuentosExtensiones.AModeloDeCasoDeUso(
                p_peticion.Recalcula));
    }
}
