/*
 * Two-value choice read from requests through EnumBinder and written as "FAC" or "ENV" in JSON and
 * DataContract output.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Mvc.Binders;

namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta;

[ModelBinder(typeof(EnumBinder<DireccionesOfertaVentaActualizaTipo>))]
[JsonConverter(typeof(JsonStringEnumMemberConverter))]
[DataContract(Name = "DireccionesOfertaVentaActualizaTipo")]
public enum DireccionesOfertaVentaActualizaTipo
{
    /// <summary>
    /// Fac is 0 and Env is 1 by declaration order.
    /// </summary>
    [EnumMember(Value = "FAC")]
    Fac,

    [EnumMember(Value = "ENV")]
    Env,

}
