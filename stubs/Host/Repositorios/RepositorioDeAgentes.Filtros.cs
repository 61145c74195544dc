// Stand-in of the data layer: the agents as the list filters ask for them, for an ERP user: an ERP
// user sees the agents of a group only when one of the group's companies is its own
// (usrnom_empresas); no ERP user, all the group's agents.
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Host.Repositorios;

public partial class RepositorioDeAgentes
{
    public IEnumerable<IRepositorioDeAgentes.Agente> DameListaAgente(string p_empgrupo_cod, string? p_usrnom_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        p_usrnom_cod is null || p_bd.Tabla<UsrnomEmpresa>("usrnom_empresas").Any(u => u.Usrnom_cod == p_usrnom_cod && u.Empgrupo_cod == p_empgrupo_cod)
            ? DameListaAgente(p_empgrupo_cod, p_filtros, p_orden, p_pagina, p_elementos)
            : [];
}
