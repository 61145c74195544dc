/*
 * Returns the values a user can pick for one invoice filter field, each as a code, a label and an
 * optional parent code. Ejecuta runs the whole lookup inside the unit of work and picks a source
 * by the Campo value. Status and series fields go through DameValores on the filter repository.
 * The other fields go to the customer, billing-entity, rectification-type, invoice or sales-agent
 * repositories, each with a fixed sort order. Customer, RecibirDe and Viajante lists throw
 * NoPermitidoException unless the request user's profile is "A".
 */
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

[CasoDeUso( typeof( IValoresFiltroFacturaDameLista ), ServiceLifetime.Scoped )]
public class ValoresFiltroFacturaDameLista : IValoresFiltroFacturaDameLista
{
    /// <summary>
    /// Page size for the status and series lists and for sales agents. A page holds at most 5
    /// values.
    /// </summary>
    private const int Elementos = 5;
    /// <summary>
    /// Page size for the quick-search lists: customers, billing entities, TipoRectificativa and
    /// corrected invoices. A page holds at most 40 values.
    /// </summary>
    private const int ElementosBusquedaRapida = 40;

    private readonly IRepositorioDeFiltrosFacturaVenta repositorioFiltrosFactura;
    private readonly IRepositorioDeClientes repositorioDeClientes;
    private readonly IRepositorioDeRsociales repositorioDeRsociales;
    private readonly IRepositorioDeFacturasVenta repositorioDeFacturas;
    private readonly IRepositorioDeAgentes repositorioDeAgentes;
    private readonly IRepositorioDeMonedas repositorioDeMonedas;
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    /// <summary>
    /// The request's user. Its Perfil gates three of the lists, and its Usrnom_cod and Xxx_cod
    /// narrow the customer and agent queries.
    /// </summary>
    private readonly UsuarioDePeticion usuario;

    public ValoresFiltroFacturaDameLista( IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeFiltrosFacturaVenta repositorioFiltrosFactura, IRepositorioDeClientes repositorioDeClientes, IRepositorioDeRsociales repositorioDeRsociales, IRepositorioDeFacturasVenta repositorioDeFacturas, IRepositorioDeAgentes repositorioDeAgentes, IRepositorioDeMonedas repositorioDeMonedas, UsuarioDePeticion usuario ) {
        this.unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorioFiltrosFactura = repositorioFiltrosFactura;
        this.repositorioDeClientes = repositorioDeClientes;
        this.repositorioDeRsociales = repositorioDeRsociales;
        this.repositorioDeFacturas = repositorioDeFacturas;
        this.repositorioDeAgentes = repositorioDeAgentes;
        this.repositorioDeMonedas = repositorioDeMonedas;
        this.usuario = usuario;
    }
    /// <summary>
    /// p_pagina is passed unchanged to each repository, so it may be null. Exceptions are thrown
    /// inside the unit-of-work delegate. Only statuses and series keep the parent code, and every
    /// other list sends null. For a corrected invoice, the value is the invoice number alone and
    /// the label joins type and number, so type "A" with number 12 shows as "A/12". Values from
    /// different types can share the same number. Sales agents are filtered by group and user, not
    /// by company. A Campo value with no case throws ParametrosIncorrectosException.
    /// </summary>
    public IValoresFiltroFacturaDameLista.Valor[] Ejecuta( string p_empgrupo_cod, string p_emp_cod, IValoresFiltroFacturaDameLista.Campo p_campo, Condicion p_filtros, int? p_pagina ) =>
        unidadDeTrabajo.Ejecuta
        (
            () =>
                p_campo switch {
                    IValoresFiltroFacturaDameLista.Campo.EstadoFactv or IValoresFiltroFacturaDameLista.Campo.EstadoDocumentoVenta or IValoresFiltroFacturaDameLista.Campo.Serie =>
                        repositorioFiltrosFactura.DameValores( p_empgrupo_cod, p_emp_cod, p_campo.ValorEnum(), p_filtros, p_pagina, Elementos ).Select( p => new IValoresFiltroFacturaDameLista.Valor( p.Cod, p.Descrip, p.Padre ) ).ToArray(),
                    IValoresFiltroFacturaDameLista.Campo.Cliente =>
                        usuario.Perfil != "A"
                            ? throw new NoPermitidoException()
                            : repositorioDeClientes.DameLista( p_empgrupo_cod, p_emp_cod, usuario.Usrnom_cod, usuario.Perfil, usuario.Xxx_cod, p_filtros, Ordenacion.Crea( "ggclipr_nom:asc" ), p_pagina, ElementosBusquedaRapida ).Elementos
                                .Select( p => new IValoresFiltroFacturaDameLista.Valor( p.Ggclipr_cod.ToString(), p.Ggclipr_nom, null ) ).ToArray(),
                    IValoresFiltroFacturaDameLista.Campo.RecibirDe =>
                        usuario.Perfil != "A"
                            ? throw new NoPermitidoException()
                            : repositorioDeRsociales.DameLista( p_empgrupo_cod, p_emp_cod, p_filtros, Ordenacion.Crea( "rsocial_nom:asc" ), p_pagina, ElementosBusquedaRapida )
                                .Select( p => new IValoresFiltroFacturaDameLista.Valor( p.Rsocial_cod, p.Rsocial_nom, null ) ).ToArray(),
                    IValoresFiltroFacturaDameLista.Campo.TipoRectificativa =>
                        repositorioFiltrosFactura.DameTipos( p_empgrupo_cod, p_emp_cod, p_filtros, Ordenacion.Crea( "descrip:asc" ), p_pagina, ElementosBusquedaRapida )
                            .Select( p => new IValoresFiltroFacturaDameLista.Valor( p.Cod, p.Descrip, null ) ).ToArray(),
                    IValoresFiltroFacturaDameLista.Campo.FacturaDocRectificada =>
                        repositorioDeFacturas.DameListaFacturas( p_empgrupo_cod, p_emp_cod, p_filtros, Ordenacion.Crea( "factutipo_cod:asc,n_factura:asc" ), p_pagina, ElementosBusquedaRapida ).Elementos
                            .Select( p => new IValoresFiltroFacturaDameLista.Valor( p.N_factura.ToString(), $"{p.Factutipo_cod}/{p.N_factura}", null ) ).ToArray(),
                    IValoresFiltroFacturaDameLista.Campo.Viajante =>
                        usuario.Perfil != "A"
                            ? throw new NoPermitidoException()
                            : repositorioDeAgentes.DameListaAgente( p_empgrupo_cod, usuario.Usrnom_cod, p_filtros, Ordenacion.Crea( "nombre:asc" ), p_pagina, Elementos )
                                .Select( p => new IValoresFiltroFacturaDameLista.Valor( p.Cod.ToString(), p.Nombre, null ) ).ToArray(),
                    _ => throw new ParametrosIncorrectosException()
                }
        );
}
