/*
 * Two-value choice serialized as "FAC" or "ENV" and bound from requests through EnumBinder for
 * this type.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Mvc.Binders;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosCompra;

[ModelBinder(typeof(EnumBinder<DireccionesPedidoCompraDameFichaTipo>))]
[JsonConverter(typeof(JsonStringEnumMemberConverter))]
[DataContract(Name = "DireccionesPedidoCompraDameFichaTipo")]
public enum DireccionesPedidoCompraDameFichaTipo
{
    [EnumMember(Value = "FAC")]
    Fac,

    /// <summary>
    /// With no SOC member ahead of them, Fac is 0 and Env is 1, unlike in
    /// DireccionesProveedorDameFichaTipo.
    /// </summary>
    [EnumMember(Value = "ENV")]
    Env,
}
