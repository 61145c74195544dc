using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Mvc.Binders;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta;

/// <summary>
/// The kind of address a new order address is: FAC (invoicing) or ENV (shipping).
/// </summary>
[ModelBinder(typeof(EnumBinder<DireccionesPedidosVentaCreaTipo>))]
[JsonConverter(typeof(JsonStringEnumMemberConverter))]
[DataContract(Name = "DireccionesPedidosVentaCreaTipo")]
public enum DireccionesPedidosVentaCreaTipo
{
    [EnumMember(Value = "FAC")]
    Fac,

    [EnumMember(Value = "ENV")]
    Env,
}
