/*
 * Lists the field names a filter request of this kind may name; requests bind through EnumBinder,
 * and JSON and DataContract text use each member's EnumMember value rather than its C# name.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Mvc.Binders;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros;

[ModelBinder(typeof(EnumBinder<ValoresFiltroPedidoDameListaCampo>))]
[JsonConverter(typeof(JsonStringEnumMemberConverter))]
[DataContract(Name = "ValoresFiltroPedidoDameListaCampo")]
public enum ValoresFiltroPedidoDameListaCampo
{
    /// <summary>
    /// Wire values keep their own casing, so ClasifCli1 travels as "clasifCli1"; the implicit
    /// integers follow declaration order from 0, making Gvagente_cod 8.
    /// </summary>
    [EnumMember(Value = "clasifCli1")]
    ClasifCli1,

    [EnumMember(Value = "clasifCli2")]
    ClasifCli2,

    [EnumMember(Value = "clasifCli3")]
    ClasifCli3,

    [EnumMember(Value = "ggclipr_cod")]
    Ggclipr_cod,

    [EnumMember(Value = "rsocial_cod")]
    Rsocial_cod,

    [EnumMember(Value = "ggestado_cod")]
    Ggestado_cod,

    [EnumMember(Value = "ggpedtip_cod")]
    Ggpedtip_cod,

    [EnumMember(Value = "n_pedido")]
    N_pedido,

    [EnumMember(Value = "gvagente_cod")]
    Gvagente_cod,
}
