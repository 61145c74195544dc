using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

public interface IRepositorioDeEmpresas
{
    VerificacionEmpresa VerificaEmpresa(string p_empgrupo_cod, string p_emp_cod);

    VerificacionEmpresa VerificaGrupoEmpresa(string p_empgrupo_cod);

    /// <summary>Each company that sells online, with each of its languages.</summary>
    IEnumerable<EmpresaIdioma> DameListaEmpresasCommerce();

    public enum VerificacionEmpresa { Ok, NoExisteEmpresa }

    public record EmpresaIdioma(string Empgrupo_cod, string Emp_cod, string CultureInfo);
}
