/*
 * Returns one page of B2B users together with the links to the first, previous, next and last
 * pages. The repository read runs inside a unit of work. Each returned row is then turned into the
 * administrator or agent/customer shape outside it, with an id derived from the row's email.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Usuarios;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;
using Dalrazo.Modelos;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Usuarios;

[CasoDeUso(typeof(IUsuariosDameLista), ServiceLifetime.Scoped)]
public class UsuariosDameLista : IUsuariosDameLista
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeUsuarios repositorio;

    public UsuariosDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeUsuarios repositorio)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = repositorio;
    }

    /// <summary>
    /// Filters, order, page number and page size go straight to the repository; nulls are forwarded
    /// as they come.
    /// </summary>
    public IUsuariosDameLista.Resultados Ejecuta(Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos)
    {
        // Only the read is inside the unit of work; building Email values and ids happens
        // afterwards over the returned rows.
        var v_paginado = unidadDeTrabajo.Ejecuta(() => repositorio.DameLista(p_filtros, p_orden, p_pagina, p_elementos));

        // The element array and the four page links are passed to Resultados in that order, with
        // the links taken from the repository unchanged.
        return new IUsuariosDameLista.Resultados(v_paginado.Elementos.Select(p =>
        {
            // Each row's stored email string is wrapped in an Email. The id comes from that
            // address, so each result's id matches what IdUsuario.CreaParaEmail gives for it.
            var v_email = new Email(p.Email);
            var v_hash = IdUsuario.CreaParaEmail(v_email);

            // As in the single lookup, any type other than "AD" takes the agent or customer shape
            // and carries Xxx_cod; administrators carry Usrnom_cod.
            return p.Tip_user == "AD"
                ? (IUsuariosDameLista.IUsuario)new IUsuariosDameLista.UsuarioAdministrador(v_hash,
                                                                                            v_email,
                                                                                            p.Nombre,
                                                                                            p.Empgrupo_cod,
                                                                                            p.Empgrupo_nom,
                                                                                            p.Emp_cod,
                                                                                            p.Emp_nom,
                                                                                            p.Idiomas_cod,
                                                                                            p.Idiomas_des,
                                                                                            p.Culture_info,
                                                                                            p.Tip_user,
                                                                                            p.Usrnom_cod)
                : new IUsuariosDameLista.UsuarioAgenteOCliente(v_hash,
                                                               v_email,
                                                               p.Nombre,
                                                               p.Empgrupo_cod,
                                                               p.Empgrupo_nom,
                                                               p.Emp_cod,
                                                               p.Emp_nom,
                                                               p.Idiomas_cod,
                                                               p.Idiomas_des,
                                                               p.Culture_info,
                                                               p.Tip_user,
                                                               p.Xxx_cod);
        }).ToArray(),
        v_paginado.PaginaPrimera, 
        v_paginado.PaginaAnterior, 
        v_paginado.PaginaSiguiente, 
        v_paginado.PaginaUltima);
    }
}
