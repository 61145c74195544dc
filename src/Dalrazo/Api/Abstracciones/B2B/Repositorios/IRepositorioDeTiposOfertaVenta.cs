using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

public interface IRepositorioDeTiposOfertaVenta
{
    IEnumerable<TipoOfertaVenta> DameLista(string p_empgrupo_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos);

    /// <summary>The type of the group; null: it does not exist.</summary>
    TipoOfertaVenta? DameFicha(string p_empgrupo_cod, string p_cod);

    /// <summary>A type, with the state its documents start in.</summary>
    public record TipoOfertaVenta(string Cod, string Descrip, string Ggestado_cod, string Ggestado_des);
}
