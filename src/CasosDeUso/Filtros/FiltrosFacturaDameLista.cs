/*
 * Builds the set of invoice filters offered to a user for one company group and company, and
 * returns it as two groups. Ejecuta runs inside the unit of work and calls one builder per filter.
 * Most builders query a repository, map each row to a code and label, cap how many values are
 * sent, and pick a display format from how many rows came back. The situation and Contabilizada
 * builders return fixed S/N options, and the date filter has no values. The classification filters
 * come from grouping repository rows by type. The request user's profile decides whether the
 * client, company-name and agent filters appear, and the user's codes scope the client and agent
 * queries.
 */
namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Filtros {
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
    using Dalrazo.Api.Abstracciones.B2B.Modelos;
    using Dalrazo.Api.Abstracciones.B2B.Repositorios;
    using Dalrazo.Bd.Servicios;
    using Dalrazo.CasosDeUso.Atributos;
    using Dalrazo.Filtros;

    using RecursosFiltros = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Filtros.FiltrosFacturaDameLista;

    /// <summary>
    /// Marked as the use case behind IFiltrosFacturaDameLista, with a scoped DI ServiceLifetime
    /// given as the attribute's second argument.
    /// </summary>
    [CasoDeUso(typeof(IFiltrosFacturaDameLista), Microsoft.Extensions.DependencyInjection.ServiceLifetime.Scoped)]
    public class FiltrosFacturaDameLista : IFiltrosFacturaDameLista {
        private readonly Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeClientes repositorioDeClientes;

        private readonly Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeRsociales repositorioDeRsociales;

        private readonly Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeAgentes repositorioDeAgentes;

        /// <summary>
        /// Only its invoice listing is used, and only to fill the invoice number filter.
        /// </summary>
        private readonly Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeFacturasVenta repositorioDeFacturas;

        /// <summary>
        /// Serves both the invoice type list and the classification rows that become the
        /// classification filters.
        /// </summary>
        private readonly Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeFiltrosFacturaVenta repositorioDeFiltrosFactura;

        /// <summary>
        /// Unit of work that wraps the whole filter build in Ejecuta.
        /// </summary>
        private readonly Dalrazo.Bd.Servicios.IUnidadDeTrabajo unidadDeTrabajo;

        /// <summary>
        /// User of the current request. Its Perfil gates filters in Ejecuta, its Usrnom_cod scopes
        /// the client and agent queries, and its Xxx_cod is passed to the client query.
        /// </summary>
        private readonly UsuarioDePeticion usuario;

        /// <summary>
        /// Cap for option-style filters. Agent and classification filters switch from exclusive
        /// options to the quick-search format above this count, and classification values are cut
        /// to it.
        /// </summary>
        private const int Elementos = 5;

        /// <summary>
        /// Cap for list-style filters (clients, company names, types, invoice numbers). Each of
        /// these queries asks for one more row than this, so a 41st row shows the list overflows,
        /// and at most 40 values are sent.
        /// </summary>
        private const int ElementosBusquedaRapida = 40;

        /// <summary>
        /// Dependencies are only stored here; no query runs until Ejecuta is called.
        /// </summary>
        public FiltrosFacturaDameLista(
            Dalrazo.Bd.Servicios.IUnidadDeTrabajo p_unidadDeTrabajo,
            Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeFiltrosFacturaVenta repositorioDeFiltrosFactura,
            Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeClientes repositorioDeClientes,
            Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeRsociales repositorioDeRsociales,
            Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeAgentes repositorioDeAgentes,
            Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeFacturasVenta repositorioDeFacturas,
            UsuarioDePeticion usuario
        ) {
            unidadDeTrabajo = p_unidadDeTrabajo;

            this.repositorioDeFiltrosFactura = repositorioDeFiltrosFactura;
            this.repositorioDeClientes = repositorioDeClientes;
            this.repositorioDeRsociales = repositorioDeRsociales;
            this.repositorioDeAgentes = repositorioDeAgentes;
            this.repositorioDeFacturas = repositorioDeFacturas;
            this.usuario = usuario;
        }

        /// <summary>
        /// Returns exactly two groups. The first, titled with the AgrupacionPrimera resource, holds
        /// the type and number filters, preceded by the client and company-name filters when Perfil
        /// is "A". The second has no title and holds the date, situation and Contabilizada filters,
        /// then the agent filter for profile "A", then one filter per classification type. Each
        /// group is built as an array of arrays and flattened with SelectMany. A left-out part
        /// therefore adds an empty array rather than a null entry, and order follows the source
        /// arrays.
        /// </summary>
        public IFiltrosFacturaDameLista.AgrupacionFiltro[] Ejecuta(
            string p_empgrupo_cod,
            string p_emp_cod
        ) {
            // Every builder materializes its values with ToArray inside this delegate, so all
            // repository queries run during the unit of work's call and none is deferred until the
            // result is read.
            return unidadDeTrabajo.Ejecuta(
                () => {
                    // Both Perfil tests compare with "A" exactly. Any other value, including null,
                    // leaves out the client, company-name and agent filters.
                    return
                        new IFiltrosFacturaDameLista.AgrupacionFiltro[] {
                                new IFiltrosFacturaDameLista.AgrupacionFiltro(
                                    RecursosFiltros.AgrupacionPrimera,
                                    (new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro[][] {
                                            (usuario.Perfil == "A" ? new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro[] {
                                                 FiltroDeClientes(p_empgrupo_cod, p_emp_cod),
                                                 FiltroDeRazonesSociales(p_empgrupo_cod, p_emp_cod)
                                            } : Array.Empty<IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro>()),
                                            new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro[] {
                                                 FiltroDeTipos(p_empgrupo_cod, p_emp_cod),
                                                 FiltroDeNumeros(p_empgrupo_cod, p_emp_cod)
                                            }
                                    }).SelectMany(p => p).ToArray()
                                ),
                                new IFiltrosFacturaDameLista.AgrupacionFiltro(
                                    null, 
                                    (new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro[][] {
                                            new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro[] {
                                                 FiltroDeFechas(),
                                                 FiltroDeSituacion(),
                                                 FiltroDeContabilizado()
                                            },
                                            (usuario.Perfil == "A" ? new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro[] {
                                                 FiltroDeAgentes(p_empgrupo_cod)
                                            } : Array.Empty<IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro>()),
                                            FiltroClasificaciones(p_empgrupo_cod, p_emp_cod)
                                    }).SelectMany(p => p).ToArray()
                                )
                        }; 
                }
            );
        }

        /// <summary>
        /// Chooses between showing every value and switching to quick search. Callers pass the row
        /// count from a query that asked for one more row than the limit. With a limit of 40, 41
        /// rows give PostBusquedaRapida, while 40 or fewer, zero included, give Lista.
        /// </summary>
        private static IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaFormato DeterminaFormatoListaBusquedaRapida(int p_elementosDisponibles, int p_elementosAMostrar) {
            if(p_elementosDisponibles <= p_elementosAMostrar) {
                return IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Lista;
            } else {
                return IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.PostBusquedaRapida;
            } 
        }

        /// <summary>
        /// Client filter keyed by ggclipr_cod, with the client name as its extra column.
        /// </summary>
        private IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro FiltroDeClientes(
            string p_empgrupo_cod, 
            string p_emp_cod
        ) {
            // The client query is scoped by the user's Usrnom_cod, Perfil and Xxx_cod and sorted
            // by name ascending. Its last arguments, 1 and ElementosBusquedaRapida + 1, ask for
            // one extra row beyond the 40 kept. Only the result's Elementos are mapped, and each
            // code is turned to text for the value.
            var v_valoresTotales =
                repositorioDeClientes.DameLista(p_empgrupo_cod, p_emp_cod, usuario.Usrnom_cod, usuario.Perfil, usuario.Xxx_cod, Condicion.Crea(null), Ordenacion.Crea("ggclipr_nom:asc"), 1, ElementosBusquedaRapida + 1).Elementos
                .Select(p =>
                    new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.Valor(
                        p.Ggclipr_cod.ToString(),
                        p.Ggclipr_nom
                    ))
                .ToArray();

            var v_fText = DeterminaFormatoListaBusquedaRapida(v_valoresTotales.Length, ElementosBusquedaRapida);

            // Numeric type with quick search, as for the invoice number and agent filters; company
            // names and types use the text type.
            var v_fTipo = IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaTipo.NumericoConOtroCampoYFiltroBusquedaRapida;

            var v_campos = new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista[] {
                new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista(
                    "ggclipr_nom",
                    RecursosFiltros.ClienteNombre, 
                    IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros.Texto,
                    ElementosBusquedaRapida,
                    0)
            };

            // The 8 and 0 sit where CreaFiltro passes a classification's digit count and decimals,
            // and the following null sits where it passes the parent field. The values are cut to
            // 40 only after the format was chosen from the uncut count.
            return new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro(
                "ggclipr_cod",
                v_campos,
                RecursosFiltros.Cliente,
                v_fTipo,
                8,
                0,
                null,
                v_fText,
                null,
                v_valoresTotales.Take(ElementosBusquedaRapida).ToArray()
            );
        }

        /// <summary>
        /// Company-name filter keyed by rsocial_cod, of text type. Codes are used as they come,
        /// with no conversion.
        /// </summary>
        private IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro FiltroDeRazonesSociales(
            string p_empgrupo_cod,
            string p_emp_cod
        ) {
            // Unlike the client query, this one takes no user codes, so the list depends only on
            // company group and company. It asks for 41 rows sorted by name.
            var v_valoresTotales =
                repositorioDeRsociales.DameLista(p_empgrupo_cod, p_emp_cod, Condicion.Crea(null), Ordenacion.Crea("rsocial_nom:asc"), 1, ElementosBusquedaRapida + 1)
                .Select(p =>
                    new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.Valor(
                        p.Rsocial_cod,
                        p.Rsocial_nom
                    ))
                .ToArray();

            var v_fText = DeterminaFormatoListaBusquedaRapida(v_valoresTotales.Length, ElementosBusquedaRapida);

            var v_fTipo = IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaTipo.Texto;

            var v_campos = new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista[] {
                new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista(
                    "rsocial_nom",
                    RecursosFiltros.RSocialNombre,
                    IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros.Texto,
                    ElementosBusquedaRapida,
                    0
                )
            };

            // 20 fills the digit-count position and the decimals position is null, whereas the
            // numeric client filter passes 0 there.
            return new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro(
                "rsocial_cod",
                v_campos,
                RecursosFiltros.RSocial,
                v_fTipo,
                20,
                null,
                null,
                v_fText,
                null,
                v_valoresTotales.Take(ElementosBusquedaRapida).ToArray()
            );
        }

        /// <summary>
        /// Invoice type filter keyed by factutipo_cod. Type codes from DameTipos are sorted by
        /// description and go through the same 40-row overflow rule as the company names.
        /// </summary>
        private IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro FiltroDeTipos (
            string p_empgrupo_cod,
            string p_emp_cod 
        ) {
            var v_valoresTotales =
                repositorioDeFiltrosFactura.DameTipos(p_empgrupo_cod, p_emp_cod, Condicion.Crea(null), Ordenacion.Crea("descrip:asc"), 1, ElementosBusquedaRapida + 1)
                .Select(p =>
                    new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.Valor(
                        p.Cod,
                        p.Descrip
                    ))
                .ToArray();

            var v_fText = DeterminaFormatoListaBusquedaRapida(v_valoresTotales.Length, ElementosBusquedaRapida);

            var v_fTipo = IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaTipo.Texto;

            // Here the description column takes 20 as its fourth argument, where the client and
            // company-name columns take the 40-value cap.
            var v_campos = new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista[] {
                new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista(
                    "descrip",
                    RecursosFiltros.TipoDescrip,
                    IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros.Texto,
                    20,
                    0
                )
            };

            return new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro(
                "factutipo_cod",
                v_campos,
                RecursosFiltros.Tipo,
                v_fTipo,
                8,
                null,
                null,
                v_fText,
                null,
                v_valoresTotales.Take(ElementosBusquedaRapida).ToArray()
            );
        }

        /// <summary>
        /// Invoice number filter keyed by n_factura. The value holds only the number, while the
        /// label joins type and number: type A with number 12 gives value 12 and label A/12.
        /// </summary>
        private IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro FiltroDeNumeros(
            string p_empgrupo_cod,
            string p_emp_cod
        ) {
            // Rows come sorted by type, then by number, 41 at most, and the same overflow rule as
            // the other lists applies.
            var v_valoresTotales =
                repositorioDeFacturas.DameListaFacturas(p_empgrupo_cod, p_emp_cod, Condicion.Crea(null), Ordenacion.Crea("factutipo_cod:asc,n_factura:asc"), 1, ElementosBusquedaRapida + 1).Elementos
                .Select(p =>
                    new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.Valor(
                        p.N_factura.ToString(),
                        $"{p.Factutipo_cod}/{p.N_factura}"
                    ))
                .ToArray();

            var v_fText = DeterminaFormatoListaBusquedaRapida(v_valoresTotales.Length, ElementosBusquedaRapida);

            var v_fTipo = IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaTipo.NumericoConOtroCampoYFiltroBusquedaRapida;

            // The extra column has no field name, only the Factura label, and takes 29 as its
            // fourth argument.
            var v_campos = new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista[] {
                new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista(
                    null,
                    RecursosFiltros.Factura,
                    IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros.Texto,
                    29,
                    0
                )
            };

            // "factutipo_cod" sits in the parent-field position that CreaFiltro fills from a
            // parent classification, which links the number filter to the type filter's field.
            return new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro(
                "n_factura",
                v_campos,
                RecursosFiltros.Numero,
                v_fTipo,
                8,
                0,
                "factutipo_cod",
                v_fText,
                null,
                v_valoresTotales.Take(ElementosBusquedaRapida).ToArray()
            );
        }

        /// <summary>
        /// Date filter on f_factura built with the four-argument constructor, so it gives no extra
        /// columns, no values and no format.
        /// </summary>
        private static IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro FiltroDeFechas() {
            return new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro(
                "f_factura",
                null,
                RecursosFiltros.Fecha,
                IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaTipo.Fecha
            );
        }

        /// <summary>
        /// Situation filter on hist_sn with two fixed values, S and N, labelled by the
        /// SituacionHistorica and SituacionViva resources. It queries nothing.
        /// </summary>
        private IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro FiltroDeSituacion() {
            var v_campos = new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista[] {
                new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista(
                    null,
                    RecursosFiltros.SituacionDescrip,
                    IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros.Texto,
                    20,
                    0
                )
            };

            // 1 fills the length position and matches the one-character codes. The
            // OpcionesExcluyentesConPlaceholder format is the only difference in shape from the
            // Contabilizada filter.
            return new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro(
                "hist_sn",
                v_campos,
                RecursosFiltros.Situacion,
                IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaTipo.Texto,
                1,
                null,
                null,
                IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.OpcionesExcluyentesConPlaceholder,
                null,
                new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.Valor[] {
                    new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.Valor(
                        "S",
                        RecursosFiltros.SituacionHistorica
                    ),
                    new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.Valor(
                        "N",
                        RecursosFiltros.SituacionViva
                    ),
                }
            );
        }

        /// <summary>
        /// Filter on contabilizada with the same S/N values and shape as the situation filter, but
        /// shown with the Lista format.
        /// </summary>
        private IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro FiltroDeContabilizado() {
            var v_campos = new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista[] {
                new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista(
                    null,
                    RecursosFiltros.ContabilizadaDescrip,
                    IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros.Texto,
                    20,
                    0
                )
            };

            return new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro(
                "contabilizada",
                v_campos,
                RecursosFiltros.Contabilizada,
                IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaTipo.Texto,
                1,
                null,
                null,
                IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Lista,
                null,
                new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.Valor[] {
                    new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.Valor(
                        "S",
                        RecursosFiltros.ContabilizadaHistorica
                    ),
                    new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.Valor(
                        "N",
                        RecursosFiltros.ContabilizadaViva
                    ),
                }
            );
        }

        /// <summary>
        /// Agent filter keyed by gvagente_cod. It is scoped by company group and the user's
        /// Usrnom_cod, but not by company.
        /// </summary>
        private IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro FiltroDeAgentes(
            string p_empgrupo_cod
        ) {
            // Asks for Elementos + 1, that is six rows, sorted by name, so a sixth row reveals
            // more agents than fit as options.
            var v_valoresTotales =
                repositorioDeAgentes.DameListaAgente(p_empgrupo_cod, usuario.Usrnom_cod, Condicion.Crea(null), Ordenacion.Crea("nombre:asc"), 1, Elementos + 1)
                .Select(p =>
                    new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.Valor(
                        p.Cod.ToString(),
                        p.Nombre
                    ))
                .ToArray();

            // Five or fewer agents, zero included, give OpcionesExcluyentes; six rows switch to
            // PostOpcionesBusquedaRapida.
            var v_fText = v_valoresTotales.Length <= Elementos
                ? IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.OpcionesExcluyentes
                : IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.PostOpcionesBusquedaRapida;

            var v_fTipo = IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaTipo.NumericoConOtroCampoYFiltroBusquedaRapida;

            var v_campos = new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista[] {
                new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista(
                    "nombre",
                        RecursosFiltros.AgenteNombre,
                    IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros.Texto,
                    20,
                    0
                )
            };

            return new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro(
                "gvagente_cod",
                v_campos,
                RecursosFiltros.Agente,
                v_fTipo,
                8,
                0,
                null,
                v_fText,
                null,
                v_valoresTotales.Take(Elementos + 1).ToArray()
            );
        }

        /// <summary>
        /// Builds one filter per classification type from every row DameLista returns for the
        /// company. ToArray reads the rows once, so the grouping and the parent lookups in
        /// CreaFiltro work on the same array.
        /// </summary>
        private IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro[] FiltroClasificaciones(
            string p_empgrupo_cod,
            string p_emp_cod
        ) {
            return MapeaFiltros(
                repositorioDeFiltrosFactura.DameLista(p_empgrupo_cod, p_emp_cod).ToArray()
            );
        }

        /// <summary>
        /// Groups rows by Ggclatip_cod and builds one filter per group. LINQ GroupBy keeps groups
        /// in the order their keys first appear and keeps rows in source order within a group. The
        /// full array is passed along so each group can find its parent among all rows. An empty
        /// array gives no classification filters.
        /// </summary>
        private static IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro[] MapeaFiltros(IRepositorioDeFiltrosFacturaVenta.Filtro[] p_filtros) {
            return
                p_filtros
                .GroupBy(
                    p => p.Ggclatip_cod,
                    (p_ggclatip_cod, p_valores) => CreaFiltro(p_filtros, p_valores)
                )
                .ToArray();
        }

        private static IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro CreaFiltro(IRepositorioDeFiltrosFacturaVenta.Filtro[] p_filtros, IEnumerable<IRepositorioDeFiltrosFacturaVenta.Filtro> p_valores) {
            var v_fTipoNumerico = IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaTipo.NumericoConOtroCampoYFiltroBusquedaRapida;

            var v_fTipoTexto = IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaTipo.Texto;

            var v_fText = IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.PostOpcionesBusquedaRapida;

            // GroupBy never yields an empty group, so First succeeds. The first row supplies the
            // field, label, type, digits, decimals and parent code for the whole group.
            var v_primerFiltro = p_valores.First();

            // The parent is the Campo of the first row, across all groups, whose Ggclatip_cod
            // equals this group's Ggclatip_pad. A group whose Ggclatip_pad names another group's
            // type takes that group's field. With no match, FirstOrDefault gives the default and
            // the filter has no parent.
            var v_padre =
                p_filtros
                .Where(p_filtro => p_filtro.Ggclatip_cod == v_primerFiltro.Ggclatip_pad)
                .Select(p_filtro => p_filtro.Campo)
                .FirstOrDefault();

            // Counts the group's rows against the cap of five: 7 rows set the flag, 5 do not.
            var v_conMas = p_valores.Count() > Elementos;

            // With rows, the flag picks PostOpcionesBusquedaRapida or OpcionesExcluyentes; an
            // empty sequence gets Ninguno.
            if(p_valores.Any()) {
                v_fText = v_conMas
                    ? IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.PostOpcionesBusquedaRapida
                    : IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.OpcionesExcluyentes;
            } else {
                v_fText = IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.FiltrosFacturaFormato.Ninguno;
            }

            var v_campos = new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista[] {
                new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista(
                    null,
                    RecursosFiltros.ClasifDescrip,
                    IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosFacturasTipoOtros.Texto,
                    20,
                    0
                )
            };

            // Num_sn must be exactly "S" for the numeric type; any other value gives text. The
            // values keep each row's Ggclasif_cod and Descrip and are cut to five, so 7 rows send
            // the first 5 in source order.
            return new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro(
                v_primerFiltro.Campo,
                v_campos,
                v_primerFiltro.Descripcion,
                v_primerFiltro.Num_sn == "S"
                    ? v_fTipoNumerico
                    : v_fTipoTexto,
                v_primerFiltro.N_digitos,
                v_primerFiltro.N_decim,
                v_padre,
                v_fText,
                null,
                p_valores.Select(p =>
                    new IFiltrosFacturaDameLista.AgrupacionFiltro.Filtro.Valor(
                        p.Ggclasif_cod,
                        p.Descrip
                    )
                ).Take(Elementos).ToArray()
            );
        }
    }
}
