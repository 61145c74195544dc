using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

public interface IRepositorioDeEmpresas
{
    VerificacionEmpresa VerificaEmpresa(string p_empgrupo_cod, string p_emp_cod);

    VerificacionEmpresa VerificaGrupoEmpresa(string p_empgrupo_cod);

    /// <summary>Each company that sells online, with each of its languages.</summary>
    IEnumerable<EmpresaIdioma> DameListaEmpresasCommerce();

    /// <summary>The companies the ERP user may work with; no ERP user: every company.</summary>
    IEnumerable<Empresa> DameLista(string? p_usrnom_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos);

    public enum VerificacionEmpresa { Ok, NoExisteEmpresa }

    public record EmpresaIdioma(string Empgrupo_cod, string Emp_cod, string CultureInfo);

    public record Empresa(string Empgrupo_cod, string Empgrupo_nombre, string Emp_cod, string Emp_nombre);
}
