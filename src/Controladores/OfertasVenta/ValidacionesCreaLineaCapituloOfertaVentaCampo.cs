/*
 * Holds the same four wire values as ValidacionesActualizaLineaCapituloOfertaVentaCampo in the
 * same order, so the integers match as well, yet the types stay distinct.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Mvc.Binders;

namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta;

[ModelBinder(typeof(EnumBinder<ValidacionesCreaLineaCapituloOfertaVentaCampo>))]
[JsonConverter(typeof(JsonStringEnumMemberConverter))]
[DataContract(Name = "ValidacionesCreaLineaCapituloOfertaVentaCampo")]
public enum ValidacionesCreaLineaCapituloOfertaVentaCampo
{
    [EnumMember(Value = "gaart_cod")]
    Gaart_cod,

    [EnumMember(Value = "f_entrprev")]
    F_entrprev,

    [EnumMember(Value = "c_uni1")]
    C_uni1,

    /// <summary>
    /// If integers are ever stored, reordering these members changes which field each number maps
    /// to.
    /// </summary>
    [EnumMember(Value = "pr_precio")]
    Pr_precio,
}
