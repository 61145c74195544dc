using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

/// <summary>What the purchase orders list can be filtered by.</summary>
public partial interface IRepositorioDeFiltrosPedidoCompra
{
    /// <summary>One row per value of each classification type the list can be filtered by, with the
    /// type's field name (Campo) in the list's rows.</summary>
    IEnumerable<Filtro> DameListaClatip(string p_empgrupo_cod, string p_emp_cod);

    /// <summary>The values of the classification field p_campo (its API name, e.g. clasifCli1).</summary>
    IEnumerable<Valor> DameValoresFiltros(string p_empgrupo_cod, string p_emp_cod, string p_campo, Condicion? p_filtros, int? p_pagina, int? p_elementos);

    /// <summary>The types of the documents of the company.</summary>
    IEnumerable<Elemento> DameTiposPedido(string p_empgrupo_cod, string p_emp_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos);

    /// <summary>The states of the documents of the company.</summary>
    IEnumerable<Elemento> DameEstados(string p_empgrupo_cod, string p_emp_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos);

    public record Filtro(string Campo, string Ggclatip_cod, string? Ggclatip_pad, string Descripcion, string Num_sn, int? N_digitos, int? N_decim, string Ggclasif_cod, string Descrip);
    public record Elemento(string Cod, string Descrip);
    public record Valor(string Cod, string Descrip, string? Padre);
}
