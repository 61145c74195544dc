/*
 * Two-value choice between "COMPLETO" and "LINEAS", bound from requests through EnumBinder and
 * serialized under those exact uppercase strings.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Mvc.Binders;

namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta;

[ModelBinder(typeof(EnumBinder<OfertaVentaPlantillaTipo>))]
[JsonConverter(typeof(JsonStringEnumMemberConverter))]
[DataContract(Name = "OfertaVentaPlantillaTipo")]
public enum OfertaVentaPlantillaTipo
{
    /// <summary>
    /// Under DataContract serialization only members marked EnumMember are written, so any new
    /// member needs this attribute too.
    /// </summary>
    [EnumMember(Value = "COMPLETO")]
    Completo,

    [EnumMember(Value = "LINEAS")]
    Lineas,
}
