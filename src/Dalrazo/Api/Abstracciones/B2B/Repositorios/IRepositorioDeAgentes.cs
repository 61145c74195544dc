using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

public partial interface IRepositorioDeAgentes
{
    IEnumerable<Agente> DameListaAgente(string p_empgrupo_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos);

    public record Agente(int Cod, string Nombre);

    /// <summary>The agents of the group that the ERP user (p_usrnom_cod; null: no ERP user) may see.</summary>
    IEnumerable<Agente> DameListaAgente(string p_empgrupo_cod, string? p_usrnom_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos);
}
