/*
 * Carries the same two wire values as DireccionesOfertaVentaActualizaTipo, "FAC" and "ENV", as a
 * separate type with its own binder.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Mvc.Binders;

namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta;

[ModelBinder(typeof(EnumBinder<DireccionesOfertaVentaDameFichaTipo>))]
[JsonConverter(typeof(JsonStringEnumMemberConverter))]
[DataContract(Name = "DireccionesOfertaVentaDameFichaTipo")]
public enum DireccionesOfertaVentaDameFichaTipo
{
    [EnumMember(Value = "FAC")]
    Fac,

    /// <summary>
    /// Adding a member before Env would shift its integer value from 1.
    /// </summary>
    [EnumMember(Value = "ENV")]
    Env,

}
