/*
 * Same four wire values, in the same order, as ValidacionesActualizaLineaPedidoVentaCampo, kept as
 * a distinct type with its own binder.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Mvc.Binders;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta;

[ModelBinder(typeof(EnumBinder<ValidacionesCreaLineaPedidoVentaCampo>))]
[JsonConverter(typeof(JsonStringEnumMemberConverter))]
[DataContract(Name = "ValidacionesCreaLineaPedidoVentaCampo")]
public enum ValidacionesCreaLineaPedidoVentaCampo
{
    [EnumMember(Value = "gaart_cod")]
    Gaart_cod,

    [EnumMember(Value = "f_entrprev")]
    F_entrprev,

    /// <summary>
    /// C_uni1 is the third member, so its implicit integer is 2; reordering would change it.
    /// </summary>
    [EnumMember(Value = "c_uni1")]
    C_uni1,

    [EnumMember(Value = "pr_precio")]
    Pr_precio,
}
