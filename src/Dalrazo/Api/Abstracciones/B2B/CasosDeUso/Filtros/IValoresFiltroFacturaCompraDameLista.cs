using System.Runtime.Serialization;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;

/// <summary>The values of one filter of the purchase invoices list.</summary>
public interface IValoresFiltroFacturaCompraDameLista
{
    Valor[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, Campo p_campo, Condicion p_filtros, int? p_pagina);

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
        [EnumMember(Value = "factutipo_cod")]
        Factutipo_cod,
        [EnumMember(Value = "n_factura")]
        N_factura,
        [EnumMember(Value = "clasifPro1")]
        UUEE = ClasifPro1,
        [EnumMember(Value = "clasifPro2")]
        Proveedor = ClasifPro2,
        [EnumMember(Value = "clasifPro3")]
        FormaPago = ClasifPro3,
        [EnumMember(Value = "factutipo_cod")]
        Tipo = Factutipo_cod,
        [EnumMember(Value = "n_factura")]
        Factura = N_factura,
    }
}
