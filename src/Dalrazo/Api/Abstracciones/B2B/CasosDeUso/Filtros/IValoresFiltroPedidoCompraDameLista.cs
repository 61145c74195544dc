using System.Runtime.Serialization;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;

/// <summary>The values of one filter of the purchase orders list.</summary>
public interface IValoresFiltroPedidoCompraDameLista
{
    Valor[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, Campo p_campo, Condicion? p_filtros, int? p_pagina);

    public record Valor(string Cod, string Descrip, string? Padre);

    /// <summary>The route's fields in the order the controller knows them; the use case's own names
    /// stand for the field whose values they list, with the same field name for the repository.</summary>
    public enum Campo
    {
        [EnumMember(Value = "clasifPro1")]
        ClasifPro1,
        [EnumMember(Value = "clasifPro2")]
        ClasifPro2,
        [EnumMember(Value = "clasifPro3")]
        ClasifPro3,
        [EnumMember(Value = "ggestado_cod")]
        Ggestado_cod,
        [EnumMember(Value = "ggpedtip_cod")]
        Ggpedtip_cod,
        [EnumMember(Value = "n_pedido")]
        N_pedido,
        [EnumMember(Value = "clasifPro1")]
        GgProPr = ClasifPro1,
        [EnumMember(Value = "clasifPro2")]
        GgProPrDownload = ClasifPro2,
        [EnumMember(Value = "clasifPro3")]
        Division = ClasifPro3,
        [EnumMember(Value = "ggestado_cod")]
        Estado = Ggestado_cod,
        [EnumMember(Value = "ggpedtip_cod")]
        TipoPedido = Ggpedtip_cod,
        [EnumMember(Value = "n_pedido")]
        Pedido = N_pedido,
    }
}
