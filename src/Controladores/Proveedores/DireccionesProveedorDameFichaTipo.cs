/*
 * Three-value choice serialized as "SOC", "FAC" or "ENV" and bound from requests through
 * EnumBinder.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Mvc.Binders;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Proveedores;

[ModelBinder(typeof(EnumBinder<DireccionesProveedorDameFichaTipo>))]
[JsonConverter(typeof(JsonStringEnumMemberConverter))]
[DataContract(Name = "DireccionesProveedorDameFichaTipo")]
public enum DireccionesProveedorDameFichaTipo
{
    /// <summary>
    /// Soc comes first, so Fac is 1 and Env is 2 here, not 0 and 1 as in the two-value address
    /// enums.
    /// </summary>
    [EnumMember(Value = "SOC")]
    Soc,

    [EnumMember(Value = "FAC")]
    Fac,

    [EnumMember(Value = "ENV")]
    Env,

}
