// Stand-in of the data layer: the sales agents of each company group.
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Api.Procesos.B2B.Contextos;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Host.Repositorios;

public class RepositorioDeAgentes(ContextoSPYROVA p_bd) : IRepositorioDeAgentes
{
    public IEnumerable<IRepositorioDeAgentes.Agente> DameListaAgente(string p_empgrupo_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(p_bd.Tabla<Agente>("agentes").Where(a => a.Empgrupo_cod == p_empgrupo_cod)
            .Select(a => new IRepositorioDeAgentes.Agente(a.Gvagente_cod, a.Gvagente_nom)), p_filtros, p_orden, p_pagina, p_elementos);
}
