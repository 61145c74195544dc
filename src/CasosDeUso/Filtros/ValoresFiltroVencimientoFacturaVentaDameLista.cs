/*
 * Supplies the candidate values for one field of a sales-invoice due-date filter, as code and
 * label pairs. The requested Campo selects which repository is queried inside the unit of work.
 * Each branch applies the caller's conditions and page, a fixed ordering and a fixed page size,
 * then projects the rows into Valor. Cliente and Razon are allowed only when the request user's
 * Perfil equals "A", while Tipo, Factuacusec and Estado have no profile check. An unknown Campo
 * throws ParametrosIncorrectosException.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Filtros
{
    [CasoDeUso(typeof(IValoresFiltroVencimientoFacturaVentaDameLista), ServiceLifetime.Scoped)]
    public class ValoresFiltroVencimientoFacturaVentaDameLista : IValoresFiltroVencimientoFacturaVentaDameLista
    {
        /// <summary>
        /// Page size used only by the Estado branch.
        /// </summary>
        private const int Elementos = 5;
        /// <summary>
        /// Page size for the Cliente, Razon, Tipo and Factuacusec branches, passed as the elements
        /// argument of each repository call.
        /// </summary>
        private const int ElementosBusquedaRapida = 40;

        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeFiltrosVencimientosFacturaVenta repositorioFiltrosVctoFactura;
        private readonly IRepositorioDeClientes repositorioDeClientes;
        private readonly IRepositorioDeRsociales repositorioDeRsociales;
        private readonly IRepositorioDeFacturasVenta repositorioDeFacturas;
        private readonly IRepositorioDeAgentes repositorioDeAgentes;
        private readonly IRepositorioDeMonedas repositorioDeMonedas;
        /// <summary>
        /// The request's user. Perfil gates two branches, and for clients Usrnom_cod, Perfil and
        /// Xxx_cod are also passed to the repository.
        /// </summary>
        private readonly Api.Abstracciones.B2B.Modelos.UsuarioDePeticion usuario;

        public ValoresFiltroVencimientoFacturaVentaDameLista(
            IUnidadDeTrabajo p_unidadDeTrabajo,
            IRepositorioDeFiltrosVencimientosFacturaVenta repositorioFiltrosVctoFactura,
            IRepositorioDeClientes repositorioDeClientes,
            IRepositorioDeRsociales repositorioDeRsociales,
            IRepositorioDeFacturasVenta repositorioDeFacturas,
            IRepositorioDeAgentes repositorioDeAgentes,
            IRepositorioDeMonedas repositorioDeMonedas,
            Api.Abstracciones.B2B.Modelos.UsuarioDePeticion usuario)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorioFiltrosVctoFactura = repositorioFiltrosVctoFactura;
            this.repositorioDeClientes = repositorioDeClientes;
            this.repositorioDeRsociales = repositorioDeRsociales;
            this.repositorioDeFacturas = repositorioDeFacturas;
            this.repositorioDeAgentes = repositorioDeAgentes;
            this.repositorioDeMonedas = repositorioDeMonedas;
            this.usuario = usuario;
        }

        /// <summary>
        /// p_pagina is forwarded to every branch. The page size is not set by the caller but comes
        /// from the constants above.
        /// </summary>
        public IValoresFiltroVencimientoFacturaVentaDameLista.Valor[] Ejecuta(
            string p_empgrupo_cod,
            string p_emp_cod,
            IValoresFiltroVencimientoFacturaVentaDameLista.Campo p_campo,
            Dalrazo.Filtros.Condicion p_filtros,
            int? p_pagina)
        {
            return unidadDeTrabajo.Ejecuta(
                () =>
                {
                    switch (p_campo)
                    {
                        case IValoresFiltroVencimientoFacturaVentaDameLista.Campo.Cliente:
                            // Rejects before any query runs, and the NoPermitidoException is
                            // thrown without a message.
                            if (usuario.Perfil != "A")
                                throw new NoPermitidoException();

                            // The client list is narrowed by the user's fields as well as by the
                            // company, and sorted by name ascending. Ggclipr_cod is turned into
                            // text to fit Valor's code.
                            return
                                repositorioDeClientes.DameLista(
                                    p_empgrupo_cod,
                                    p_emp_cod,
                                    usuario.Usrnom_cod,
                                    usuario.Perfil,
                                    usuario.Xxx_cod,
                                    p_filtros,
                                    Ordenacion.Crea("ggclipr_nom:asc"),
                                    p_pagina,
                                    ElementosBusquedaRapida)
                                .Elementos
                                .Select(
                                    p => new IValoresFiltroVencimientoFacturaVentaDameLista.Valor(
                                        p.Ggclipr_cod.ToString(),
                                        p.Ggclipr_nom)
                                )
                                .ToArray();

                        // Same "A" profile rule as Cliente, but no user fields are passed to the
                        // repository, so only company and filters narrow the list.
                        case IValoresFiltroVencimientoFacturaVentaDameLista.Campo.Razon:
                            if (usuario.Perfil != "A")
                                throw new NoPermitidoException();

                            // DameLista here yields the rows directly, with no Elementos wrapper,
                            // so only the rows are read.
                            return
                                repositorioDeRsociales.DameLista(
                                    p_empgrupo_cod,
                                    p_emp_cod,
                                    p_filtros,
                                    Ordenacion.Crea("rsocial_nom:asc"),
                                    p_pagina,
                                    ElementosBusquedaRapida)
                                .Select(p => new IValoresFiltroVencimientoFacturaVentaDameLista.Valor(
                                        p.Rsocial_cod,
                                        p.Rsocial_nom)
                                )
                                .ToArray();

                        // Invoice types come from the due-date filter repository, ordered by
                        // description.
                        case IValoresFiltroVencimientoFacturaVentaDameLista.Campo.Tipo:
                            return
                                repositorioFiltrosVctoFactura.DameTipos(
                                        p_empgrupo_cod,
                                        p_emp_cod,
                                        p_filtros,
                                        Ordenacion.Crea("descrip:asc"),
                                        p_pagina,
                                        ElementosBusquedaRapida)
                                    .Select(
                                        p => new IValoresFiltroVencimientoFacturaVentaDameLista.Valor(
                                            p.Cod,
                                            p.Descrip)
                                    )
                                    .ToArray();

                        // Reuses the invoice listing, sorted by type and then by number. The code
                        // carries only the number, while the label joins type and number: type FV
                        // with number 123 gives code "123" and label "FV/123".
                        case IValoresFiltroVencimientoFacturaVentaDameLista.Campo.Factuacusec:
                            return
                                repositorioDeFacturas.DameListaFacturas(
                                    p_empgrupo_cod,
                                    p_emp_cod,
                                    p_filtros,
                                    Ordenacion.Crea("factutipo_cod:asc,n_factura:asc"),
                                    p_pagina,
                                    ElementosBusquedaRapida)
                                .Elementos
                                .Select(p => new IValoresFiltroVencimientoFacturaVentaDameLista.Valor(p.N_factura.ToString(), $"{p.Factutipo_cod}/{p.N_factura}")
                                )
                                .ToArray();

                        // The only branch that uses the page size of 5. States come from the
                        // filter repository, ordered by description.
                        case IValoresFiltroVencimientoFacturaVentaDameLista.Campo.Estado:
                            return repositorioFiltrosVctoFactura.DameEstados(
                                    p_empgrupo_cod,
                                    p_emp_cod,
                                    p_filtros,
                                    Ordenacion.Crea("descrip:asc"),
                                    p_pagina,
                                    Elementos)
                                .Select(
                                    p => new IValoresFiltroVencimientoFacturaVentaDameLista.Valor(
                                        p.Cod,
                                        p.Descrip)
                                )
                                .ToArray();

                        // Reached by any Campo value that has no case above.
                        default:
                            throw new ParametrosIncorrectosException();
                    }
                }
            );
        }
    }
}
