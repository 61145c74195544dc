/*
 * Three-value choice whose wire text uses hyphens, bound through EnumBinder and serialized by each
 * member's EnumMember value.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Mvc.Binders;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Proveedores;

[ModelBinder(typeof(EnumBinder<IndicadoresProveedorDameValorIndicador>))]
[JsonConverter(typeof(JsonStringEnumMemberConverter))]
[DataContract(Name = "IndicadoresProveedorDameValorIndicador")]
public enum IndicadoresProveedorDameValorIndicador
{
    /// <summary>
    /// C# names cannot hold hyphens, so Pedidos_pdtes travels as "PEDIDOS-PDTES"; only the
    /// EnumMember value carries the hyphenated form.
    /// </summary>
    [EnumMember(Value = "PEDIDOS-PDTES")]
    Pedidos_pdtes,

    [EnumMember(Value = "ALBARANES-PDTES")]
    Albaranes_pdtes,

    [EnumMember(Value = "FACTURAS-PDTES")]
    Facturas_pdtes,
}
