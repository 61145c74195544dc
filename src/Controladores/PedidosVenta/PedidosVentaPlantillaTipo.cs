/*
 * Two-value choice between "COMPLETO" and "LINEAS", bound through EnumBinder and written by its
 * EnumMember text in JSON and DataContract output.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Mvc.Binders;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta;

[ModelBinder(typeof(EnumBinder<PedidosVentaPlantillaTipo>))]
[JsonConverter(typeof(JsonStringEnumMemberConverter))]
[DataContract(Name = "PedidosVentaPlantillaTipo")]
public enum PedidosVentaPlantillaTipo
{
    [EnumMember(Value = "COMPLETO")]
    Completo,

    /// <summary>
    /// Lineas is 1 and Completo 0, the same order as OfertaVentaPlantillaTipo.
    /// </summary>
    [EnumMember(Value = "LINEAS")]
    Lineas,
}
