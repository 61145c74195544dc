using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;
using Dalrazo.Utilidades;

using Microsoft.Extensions.DependencyInjection;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Filtros;

/// <summary>
/// Registered as a scoped use case, so each request gets its own instance bound to that request's
/// user and unit of work.
/// </summary>
[CasoDeUso( typeof( IValoresFiltroOfertaDameLista ), ServiceLifetime.Scoped )]
public class ValoresFiltroOfertaDameLista : IValoresFiltroOfertaDameLista
{
    /// <summary>
    /// Page size for the status and series lists and for sales agents, and also for
    /// EstadoOfertDocRectificada here. A page holds at most 5 values.
    /// </summary>
    private const int Elementos = 5;
    /// <summary>
    /// Page size for the quick-search lists: customers, billing entities, TipoRectificativa
    /// and corrected quotes. A page holds at most 40 values.
    /// </summary>
    private const int ElementosBusquedaRapida = 40;

    private readonly IRepositorioDeFiltrosOfertaVenta repositorio;
    private readonly IRepositorioDeClientes repositorioDeClientes;
    private readonly IRepositorioDeRsociales repositorioDeRsociales;
    private readonly IRepositorioDeOfertasVenta repositorioDeOfertas;
    private readonly IRepositorioDeAgentes repositorioDeAgentes;
    private readonly IRepositorioDeMonedas repositorioDeMonedas;
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    /// <summary>
    /// Only Perfil "A" may list customers, billing entities or sales agents. Any other profile gets
    /// NoPermitidoException before any repository is queried.
    /// </summary>
    private readonly UsuarioDePeticion usuario;

    public ValoresFiltroOfertaDameLista( IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeFiltrosOfertaVenta p_repositorio, IRepositorioDeClientes p_repositorioDeClientes, IRepositorioDeRsociales p_repositorioDeRsociales, IRepositorioDeOfertasVenta p_repositorioDeOfertas, IRepositorioDeAgentes p_repositorioDeAgentes, IRepositorioDeMonedas p_repositorioDeMonedas, UsuarioDePeticion p_usuario ) {
        this.unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = p_repositorio;
        this.repositorioDeClientes = p_repositorioDeClientes;
        this.repositorioDeRsociales = p_repositorioDeRsociales;
        this.repositorioDeOfertas = p_repositorioDeOfertas;
        this.repositorioDeAgentes = p_repositorioDeAgentes;
        this.repositorioDeMonedas = p_repositorioDeMonedas;
        this.usuario = p_usuario;
    }

    /// <summary>
    /// Runs the whole lookup inside the unit of work, so exceptions are thrown from within it.
    /// Statuses and series keep the parent code. Every other list sends null as the parent.
    /// TipoRectificativa reads from DameTipos, while EstadoOfertDocRectificada reads from
    /// DameEstados. Both lists are sorted by description. For a corrected quote, the value is the
    /// quote number alone and the label joins type and number, so type "B" with number 7 shows as
    /// "B/7". Values from different types can share the same number. Sales agents are filtered by
    /// group and user, not by company. A Campo value with no case throws
    /// ParametrosIncorrectosException.
    /// </summary>
    public IValoresFiltroOfertaDameLista.Valor[] Ejecuta( string p_empgrupo_cod, string p_emp_cod, IValoresFiltroOfertaDameLista.Campo p_campo, Condicion p_filtros, int? p_pagina ) =>
        unidadDeTrabajo.Ejecuta
        (
            () =>
                p_campo switch {
                    IValoresFiltroOfertaDameLista.Campo.EstadoOferta or IValoresFiltroOfertaDameLista.Campo.EstadoDocumentoVenta or IValoresFiltroOfertaDameLista.Campo.Serie =>
                        repositorio.DameValores( p_empgrupo_cod, p_emp_cod, p_campo.ValorEnum(), p_filtros, p_pagina, Elementos ).Select( p => new IValoresFiltroOfertaDameLista.Valor( p.Cod, p.Descrip, p.Padre ) ).ToArray(),
                    IValoresFiltroOfertaDameLista.Campo.Cliente =>
                        usuario.Perfil != "A"
                            ? throw new NoPermitidoException()
                            : repositorioDeClientes.DameLista( p_empgrupo_cod, p_emp_cod, usuario.Usrnom_cod, usuario.Perfil, usuario.Xxx_cod, p_filtros, Ordenacion.Crea( "ggclipr_nom:asc" ), p_pagina, ElementosBusquedaRapida ).Elementos
                                .Select( p => new IValoresFiltroOfertaDameLista.Valor( p.Ggclipr_cod.ToString(), p.Ggclipr_nom, null ) ).ToArray(),
                    IValoresFiltroOfertaDameLista.Campo.RecibirDe =>
                        usuario.Perfil != "A"
                            ? throw new NoPermitidoException()
                            : repositorioDeRsociales.DameLista( p_empgrupo_cod, p_emp_cod, p_filtros, Ordenacion.Crea( "rsocial_nom:asc" ), p_pagina, ElementosBusquedaRapida )
                                .Select( p => new IValoresFiltroOfertaDameLista.Valor( p.Rsocial_cod, p.Rsocial_nom, null ) ).ToArray(),
                    IValoresFiltroOfertaDameLista.Campo.EstadoOfertDocRectificada =>
                        repositorio.DameEstados( p_empgrupo_cod, p_emp_cod, p_filtros, Ordenacion.Crea( "descrip:asc" ), p_pagina, Elementos ).Select( p => new IValoresFiltroOfertaDameLista.Valor( p.Cod, p.Descrip, null ) ).ToArray(),
                    IValoresFiltroOfertaDameLista.Campo.TipoRectificativa =>
                        repositorio.DameTipos( p_empgrupo_cod, p_emp_cod, p_filtros, Ordenacion.Crea( "descrip:asc" ), p_pagina, ElementosBusquedaRapida ).Select( p => new IValoresFiltroOfertaDameLista.Valor( p.Cod, p.Descrip, null ) ).ToArray(),
                    IValoresFiltroOfertaDameLista.Campo.DocRectificada =>
                        repositorioDeOfertas.DameListaOfertas( p_empgrupo_cod, p_emp_cod, p_filtros, Ordenacion.Crea( "ggofetip_cod:asc,n_ofe:asc" ), p_pagina, ElementosBusquedaRapida ).Elementos
                            .Select( p => new IValoresFiltroOfertaDameLista.Valor( p.N_ofe.ToString(), $"{p.Ggofetip_cod}/{p.N_ofe}", null ) ).ToArray(),
                    IValoresFiltroOfertaDameLista.Campo.Viajante =>
                        usuario.Perfil != "A"
                            ? throw new NoPermitidoException()
                            : repositorioDeAgentes.DameListaAgente( p_empgrupo_cod, usuario.Usrnom_cod, p_filtros, Ordenacion.Crea( "nombre:asc" ), p_pagina, Elementos )
                                .Select( p => new IValoresFiltroOfertaDameLista.Valor( p.Cod.ToString(), p.Nombre, null ) ).ToArray(),
                    _ => throw new ParametrosIncorrectosException()
                }
        );
}
