/*
 * Two-value choice serialized as "FAC" or "ENV" and bound through EnumBinder, matching the
 * offer-side ActualizaTipo enum in values and order.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Mvc.Binders;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta;

[ModelBinder(typeof(EnumBinder<DireccionesPedidoVentaActualizaTipo>))]
[JsonConverter(typeof(JsonStringEnumMemberConverter))]
[DataContract(Name = "DireccionesPedidoVentaActualizaTipo")]
public enum DireccionesPedidoVentaActualizaTipo
{
    [EnumMember(Value = "FAC")]
    Fac,

    /// <summary>
    /// Env is 1 by its position after Fac.
    /// </summary>
    [EnumMember(Value = "ENV")]
    Env,

}
