/*
 * Two-value choice read as "FAC" or "ENV", with the same values and order as
 * DireccionesPedidoVentaActualizaTipo but a separate type.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Mvc.Binders;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta;

[ModelBinder(typeof(EnumBinder<DireccionesPedidoVentaDameFichaTipo>))]
[JsonConverter(typeof(JsonStringEnumMemberConverter))]
[DataContract(Name = "DireccionesPedidoVentaDameFichaTipo")]
public enum DireccionesPedidoVentaDameFichaTipo
{
    [EnumMember(Value = "FAC")]
    Fac,

    /// <summary>
    /// Env is 1; inserting a member above it would change that number.
    /// </summary>
    [EnumMember(Value = "ENV")]
    Env,

}
