// Stand-in of the data layer: companies and company groups, and the companies each ERP user may
// work with ("usrnom_empresas"); a user with no ERP user (an agent) works with every company.
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Api.Procesos.B2B.Contextos;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Host.Repositorios;

public class RepositorioDeEmpresas(ContextoSPYROVA p_bd) : IRepositorioDeEmpresas
{
    private List<Empresa> Empresas => p_bd.Tabla<Empresa>("empresas");

    public IRepositorioDeEmpresas.VerificacionEmpresa VerificaEmpresa(string p_empgrupo_cod, string p_emp_cod) =>
        Empresas.Any(e => e.Empgrupo_cod == p_empgrupo_cod && e.Emp_cod == p_emp_cod)
            ? IRepositorioDeEmpresas.VerificacionEmpresa.Ok
            : IRepositorioDeEmpresas.VerificacionEmpresa.NoExisteEmpresa;

    public IRepositorioDeEmpresas.VerificacionEmpresa VerificaGrupoEmpresa(string p_empgrupo_cod) =>
        Empresas.Any(e => e.Empgrupo_cod == p_empgrupo_cod)
            ? IRepositorioDeEmpresas.VerificacionEmpresa.Ok
            : IRepositorioDeEmpresas.VerificacionEmpresa.NoExisteEmpresa;

    public IEnumerable<IRepositorioDeEmpresas.EmpresaIdioma> DameListaEmpresasCommerce() =>
        Empresas.SelectMany(e => e.Culturas.Select(c => new IRepositorioDeEmpresas.EmpresaIdioma(e.Empgrupo_cod, e.Emp_cod, c))).ToArray();

    public IEnumerable<IRepositorioDeEmpresas.Empresa> DameLista(string? p_usrnom_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos)
    {
        var permitidas = p_bd.Tabla<UsrnomEmpresa>("usrnom_empresas").Where(u => u.Usrnom_cod == p_usrnom_cod).ToArray();
        return Consulta.Aplica(Empresas.Where(e => p_usrnom_cod is null || permitidas.Any(u => u.Empgrupo_cod == e.Empgrupo_cod && u.Emp_cod == e.Emp_cod))
            .Select(e => new IRepositorioDeEmpresas.Empresa(e.Empgrupo_cod, e.Empgrupo_nom, e.Emp_cod, e.Emp_nom)), p_filtros, p_orden, p_pagina, p_elementos);
    }
}
