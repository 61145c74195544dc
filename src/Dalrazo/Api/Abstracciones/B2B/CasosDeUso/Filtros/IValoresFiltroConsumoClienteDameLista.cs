using System.Runtime.Serialization;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;

/// <summary>The values of one filter of the customer's consumption list.</summary>
public interface IValoresFiltroConsumoClienteDameLista
{
    ValorDeFiltro[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, Campo p_campo, Condicion p_filtros, int? p_pagina);

    public record ValorDeFiltro(string Cod, string Descrip, string? Padre);

    /// <summary>The route's fields in the order the controller knows them; the use case's own names
    /// stand for the field whose values they list, with the same field name for the repository.</summary>
    public enum Campo
    {
        [EnumMember(Value = "clasifProd1")]
        ClasifProd1,
        [EnumMember(Value = "clasifProd2")]
        ClasifProd2,
        [EnumMember(Value = "clasifProd3")]
        ClasifProd3,
        [EnumMember(Value = "clasifProd4")]
        ClasifProd4,
        [EnumMember(Value = "clasifProd5")]
        ClasifProd5,
        [EnumMember(Value = "gaart_cod")]
        Gaart_cod,
        [EnumMember(Value = "gaart_cod")]
        Articulo = Gaart_cod,
    }
}
