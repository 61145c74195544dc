/*
 * Lists five field names a filter request of this kind may name, bound from requests and
 * serialized through the same three attributes as the other filter enum.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Mvc.Binders;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros;

[ModelBinder(typeof(EnumBinder<ValoresFiltroVencimientoFacturaVentaDameListaCampo>))]
[JsonConverter(typeof(JsonStringEnumMemberConverter))]
[DataContract(Name = "ValoresFiltroVencimientoFacturaVentaDameListaCampo")]
public enum ValoresFiltroVencimientoFacturaVentaDameListaCampo
{
    [EnumMember(Value = "cfestado_cod")]
    Cfestado_cod,

    [EnumMember(Value = "factutipo_cod")]
    Factutipo_cod,

    [EnumMember(Value = "n_factura")]
    N_factura,

    /// <summary>
    /// Ggclipr_cod and Rsocial_cod also exist in ValoresFiltroPedidoDameListaCampo with the same
    /// text, but the two types are distinct and one cannot stand for the other without a
    /// conversion.
    /// </summary>
    [EnumMember(Value = "ggclipr_cod")]
    Ggclipr_cod,

    [EnumMember(Value = "rsocial_cod")]
    Rsocial_cod,
}
