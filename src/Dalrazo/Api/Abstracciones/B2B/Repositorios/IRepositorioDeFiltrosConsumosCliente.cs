using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

/// <summary>What the customer's consumption list can be filtered by (the articles' classifications).</summary>
public partial interface IRepositorioDeFiltrosConsumosCliente
{
    /// <summary>One row per value of each classification type the list can be filtered by, with the
    /// type's field name (Campo) in the list's rows.</summary>
    IEnumerable<Filtro> DameLista(string p_empgrupo_cod, string p_emp_cod);

    /// <summary>The values of the classification field p_campo (its API name, e.g. clasifCli1).</summary>
    IEnumerable<Valor> DameValores(string p_empgrupo_cod, string p_emp_cod, string p_campo, Condicion? p_filtros, int? p_pagina, int? p_elementos);

    public record Filtro(string Campo, string Ggclatip_cod, string? Ggclatip_pad, string Descripcion, string Num_sn, int? N_digitos, int? N_decim, string Ggclasif_cod, string Descrip);
    public record Valor(string Cod, string Descrip, string? Padre);
}
