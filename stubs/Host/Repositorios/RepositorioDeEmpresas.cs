// Stand-in of the data layer: companies and company groups.
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Api.Procesos.B2B.Contextos;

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
}
