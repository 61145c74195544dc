/*
 * Lists the companies available to the current request's user, as group code, group name, company
 * code and company name. Ejecuta runs the repository query through the unit of work, passing the
 * Usrnom_cod of the injected UsuarioDePeticion along with the caller's filters, ordering and
 * paging, then projects each row into the interface's Empresa record.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Empresas;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;
using System.Linq;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Empresas;

[CasoDeUso(typeof(IEmpresasDameLista), ServiceLifetime.Scoped)]
public class EmpresasDameLista : IEmpresasDameLista
{
    private readonly IRepositorioDeEmpresas repositorio;
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly UsuarioDePeticion usuario;

    public EmpresasDameLista(        IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeEmpresas repositorio,
            UsuarioDePeticion p_usuario)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = repositorio;
        usuario = p_usuario;
    }

    public IEmpresasDameLista.Empresa[] Ejecuta(Condicion p_filtros,
        Ordenacion p_orden, int? p_pagina, int? p_elementos)
    {
        // Paging values are passed through unchanged, so a null page or size is left to the
        // repository to handle.
        return unidadDeTrabajo.Ejecuta(
            () => repositorio.DameLista(usuario.Usrnom_cod, p_filtros, p_orden, p_pagina, p_elementos))
            .Select(p => new IEmpresasDameLista.Empresa(p.Empgrupo_cod, p.Empgrupo_nombre, p.Emp_cod, p.Emp_nombre))
            .ToArray();
    }
}
