/*
 * Returns the selectable values for one client filter field, choosing a data source by the
 * requested Campo and mapping each row to a ValorDeFiltro of code, description and optional
 * parent. UUEE, FormaPago and RutaDeVenta share one generic filter repository with small pages.
 * Clientes, Rsocial, Poblacion and Provincia each query their own repository with larger pages and
 * a fixed name ordering. Clientes and Rsocial first require the request user's Perfil to be "A".
 * All repository work is wrapped in unidadDeTrabajo.Ejecuta.
 */
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Utilidades;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Filtros;

[CasoDeUso(typeof(IValoresFiltroClienteDameLista), ServiceLifetime.Scoped)]
public class ValoresFiltroClienteDameLista : IValoresFiltroClienteDameLista
{
    private readonly IRepositorioDeFiltrosCliente repositorioDeFiltros;
    private readonly IRepositorioDeClientes repositorioDeClientes;
    private readonly IRepositorioDeRsociales repositorioDeRsociales;
    private readonly IRepositorioDeProvincias repositorioDeProvincias;
    private readonly IRepositorioDePoblaciones repositorioDePoblaciones;
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    /// <summary>
    /// Per-request user whose Perfil gates the Clientes and Rsocial lists; its Usrnom_cod, Perfil
    /// and Xxx_cod are also passed to the client query.
    /// </summary>
    private readonly UsuarioDePeticion usuario;

    /// <summary>
    /// Page size for the generic DameValores lookups, while ElementosBusquedaRapida (40) is the
    /// page size for the name-ordered quick-search lists.
    /// </summary>
    private const int Elementos = 5;
    private const int ElementosBusquedaRapida = 40;
    
    public ValoresFiltroClienteDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, 
    IRepositorioDeFiltrosCliente repositorioDeFiltros, 
    IRepositorioDeClientes repositorioDeClientes, 
    UsuarioDePeticion usuario, 
    IRepositorioDeRsociales repositorioDeRsociales, 
    IRepositorioDeProvincias repositorioDeProvincias,
    IRepositorioDePoblaciones repositorioDePoblaciones)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorioDeFiltros = repositorioDeFiltros;
        this.repositorioDeClientes = repositorioDeClientes;
        this.usuario = usuario;
        this.repositorioDeRsociales = repositorioDeRsociales;
        this.repositorioDeProvincias = repositorioDeProvincias;
        this.repositorioDePoblaciones = repositorioDePoblaciones;
    }
    
    public IValoresFiltroClienteDameLista.ValorDeFiltro[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, IValoresFiltroClienteDameLista.Campo p_campo, Dalrazo.Filtros.Condicion p_filtros, int? p_pagina)
    {
        return unidadDeTrabajo.Ejecuta(() =>
        {
            switch (p_campo)
            {
                case IValoresFiltroClienteDameLista.Campo.UUEE:
                case IValoresFiltroClienteDameLista.Campo.FormaPago:
                case IValoresFiltroClienteDameLista.Campo.RutaDeVenta:
                    // DameValores receives the field as p_campo.ValorEnum(), so one repository
                    // call serves all three fields, and these are the only cases that keep a
                    // parent code in Padre.
                    return repositorioDeFiltros
                        .DameValores(p_empgrupo_cod, p_emp_cod, p_campo.ValorEnum(), p_filtros, p_pagina, Elementos)
                        .Select(p => new IValoresFiltroClienteDameLista.ValorDeFiltro(p.Cod, p.Descrip, p.Padre))
                        .ToArray();
                
                case IValoresFiltroClienteDameLista.Campo.Clientes: 
                        // Any Perfil other than exactly "A" is rejected before the repository is
                        // touched, so no client rows are read for other profiles.
                        if (usuario.Perfil != "A") throw new NoPermitidoException();
                        // The client repository returns a wrapper whose Elementos holds the page
                        // rows, ordered by ggclipr_nom ascending, and the Ggclipr_cod of each row
                        // is turned into text for the value code.
                        return repositorioDeClientes
                            .DameLista(p_empgrupo_cod, p_emp_cod, usuario.Usrnom_cod, usuario.Perfil, usuario.Xxx_cod, p_filtros, Dalrazo.Filtros.Ordenacion.Crea("ggclipr_nom:asc"), p_pagina, ElementosBusquedaRapida)
                            .Elementos
                            .Select(p => new IValoresFiltroClienteDameLista.ValorDeFiltro(p.Ggclipr_cod.ToString(), p.Ggclipr_nom, null))
                            .ToArray();
                    
                case IValoresFiltroClienteDameLista.Campo.Rsocial:
                        if (usuario.Perfil != "A") throw new NoPermitidoException();
                        return repositorioDeRsociales
                            .DameLista(p_empgrupo_cod, p_emp_cod, p_filtros,Dalrazo.Filtros.Ordenacion.Crea("rsocial_nom:asc"), p_pagina, ElementosBusquedaRapida)
                            .Select(p => new IValoresFiltroClienteDameLista.ValorDeFiltro(p.Rsocial_cod, p.Rsocial_nom, null))
                            .ToArray();
                    
                // Poblacion and Provincia pass null where the other lists pass company codes, so
                // p_empgrupo_cod and p_emp_cod play no part in these two lists.
                case IValoresFiltroClienteDameLista.Campo.Poblacion: 
                    return repositorioDePoblaciones
                        .DameLista(null, null, p_filtros, Dalrazo.Filtros.Ordenacion.Crea("poblac_nom:asc"), p_pagina, ElementosBusquedaRapida)
                        .Select(p=>new IValoresFiltroClienteDameLista.ValorDeFiltro(p.Poblac_cod, p.Nombre, null))
                        .ToArray();
                    
                case IValoresFiltroClienteDameLista.Campo.Provincia:
                    return repositorioDeProvincias
                        .DameLista(null, p_filtros, Dalrazo.Filtros.Ordenacion.Crea("provi_nombre:asc"), p_pagina, ElementosBusquedaRapida)
                        .Select(p => new IValoresFiltroClienteDameLista.ValorDeFiltro(p.Provi_cod, p.Provi_nombre, null))
                        .ToArray();
                
                // Any other Campo, including a value outside the enum's declared members, ends in
                // ParametrosIncorrectosException.
                default:
                    throw new ParametrosIncorrectosException();
            }
        });
    }
}
