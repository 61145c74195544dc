/*
 * Builds the description of the filter panel for sales offers. Ejecuta runs every lookup inside
 * the unit of work's Ejecuta callback and returns two groups of filters. The first group is titled
 * with the AgrupacionPrimera resource. It holds quick-search lists of clients and company names
 * (only when the request user's profile is "A"), then offer types and offer numbers. The second
 * group has a null title and holds date, situation, state, agents (again only for profile "A") and
 * one filter per classification type. Each paged builder asks for page 1 with one row more than it
 * will show, uses that extra row only to pick an informative dropdown format, and then trims the
 * values back to its cap.
 */
using Macross.Json.Extensions;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Filtros;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Filtros;

/// <summary>
/// Use case behind IFiltrosOfertaDameLista. It keeps no mutable state, only the injected
/// repositories, unit of work and request user, so repeated calls query the repositories again.
/// </summary>
[CasoDeUso(typeof(IFiltrosOfertaDameLista), ServiceLifetime.Scoped)]
public class FiltrosOfertaDameLista : IFiltrosOfertaDameLista
{
    /// <summary>
    /// Serves offer types, states and the classification rows; each of the other repositories feeds
    /// a single filter.
    /// </summary>
    private readonly IRepositorioDeFiltrosOfertaVenta repositorio;
    private readonly IRepositorioDeClientes repositorioDeClientes;
    private readonly IRepositorioDeRsociales repositorioDeRsociales;
    private readonly IRepositorioDeAgentes repositorioDeAgentes;
    private readonly IRepositorioDeOfertasVenta repositorioDeOfertas;
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    /// <summary>
    /// Request user: Perfil decides whether the client, company-name and agent filters appear.
    /// Usrnom_cod goes to the client and agent lookups, and Xxx_cod only to the client lookup.
    /// </summary>
    private readonly UsuarioDePeticion usuario;
    /// <summary>
    /// Cap for states, agents and each classification list; the paged lookups ask for Elementos + 1
    /// (6) rows so that a sixth row signals more data.
    /// </summary>
    private const int Elementos = 5;
    /// <summary>
    /// Cap for the client, company-name, type and number lists: they fetch 41 rows and keep 40. It
    /// is also passed as the fourth OtrosCamposLista argument in most filters.
    /// </summary>
    private const int ElementosBusquedaRapida = 40;

    /// <summary>
    /// Stores the injected dependencies without checks; a null one only fails, with a
    /// NullReferenceException, when the filter that uses it is built.
    /// </summary>
    public FiltrosOfertaDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeFiltrosOfertaVenta p_repositorio,
        IRepositorioDeClientes p_repositorioDeClientes, IRepositorioDeRsociales p_repositorioDeRsociales,
        IRepositorioDeAgentes p_repositorioDeAgentes, IRepositorioDeOfertasVenta p_repositorioDeOfertas,
        UsuarioDePeticion p_usuario)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        repositorio = p_repositorio;
        repositorioDeClientes = p_repositorioDeClientes;
        repositorioDeRsociales = p_repositorioDeRsociales;
        repositorioDeAgentes = p_repositorioDeAgentes;
        repositorioDeOfertas = p_repositorioDeOfertas;
        usuario = p_usuario;
    }

    /// <summary>
    /// The array order is the order the caller receives. For profile "A" the first group is
    /// clients, company names, types, numbers; otherwise it is just types and numbers. The second
    /// group is dates, situation, states, then agents for "A", then classifications. The profile
    /// test is ordinal string equality, so any other value, null included, takes the non-"A" path.
    /// </summary>
    public IFiltrosOfertaDameLista.AgrupacionFiltro[] Ejecuta(string p_empgrupo_cod, string p_emp_cod)
    {
        // Every repository read happens inside this callback, so the whole panel is built in one
        // unit-of-work call, and the lambda's result is what Ejecuta returns.
        return unidadDeTrabajo.Ejecuta(() =>
        {
            return new[]
                {
                    new IFiltrosOfertaDameLista.AgrupacionFiltro(
                        Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Filtros.FiltrosOfertaDameLista.AgrupacionPrimera,
                        (usuario.Perfil == "A"
                            ? new[]
                            {
                                FiltroDeClientes(p_empgrupo_cod, p_emp_cod),
                                FiltroDeRazonesSociales(p_empgrupo_cod, p_emp_cod)
                            }
                            : Array.Empty<IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro>())
                        .Concat(new[]
                        {
                            FiltroDeTipos(p_empgrupo_cod, p_emp_cod),
                            FiltroDeNumeros(p_empgrupo_cod, p_emp_cod)
                        })
                        .ToArray())
                }.ToArray()
                .Concat(new[]
                {
                    new IFiltrosOfertaDameLista.AgrupacionFiltro(null!,
                        new[]
                            {
                                FiltroDeFechas(),
                                FiltroDeSituacion(),
                                FiltroDeEstados(p_empgrupo_cod, p_emp_cod)
                            }
                            .Concat(usuario.Perfil == "A"
                                ? new[] { FiltroDeAgentes(p_empgrupo_cod) }
                                : Array.Empty<IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro>())
                            .Concat(FiltroClasificaciones(p_empgrupo_cod, p_emp_cod))
                            .ToArray())
                })
                .ToArray();
        });
    }

    /// <summary>
    /// Picks the dropdown format from a row count. Callers fetch cap + 1 rows, so a length above
    /// the cap means more data exists. With cap 40: 41 rows gives 41 &lt;= 40 false, so
    /// DropDownBaseMensajeInformativo; 40 or fewer rows, 0 included, give DropDownBaseSimple.
    /// </summary>
    private static IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.FiltrosOfertaFormato
        DeterminaFormatoListaBusquedaRapida(int p_elementosDisponibles, int p_elementosAMostrar)
    {
        if (p_elementosDisponibles <= p_elementosAMostrar)
        {
            return IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.FiltrosOfertaFormato.DropDownBaseSimple;
        }

        return IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.FiltrosOfertaFormato.DropDownBaseMensajeInformativo;
    }

    /// <summary>
    /// Client quick-search list, built only for profile "A". The lookup is scoped by company group,
    /// company and the request user's name, profile and Xxx_cod, and is sorted by ggclipr_nom
    /// ascending.
    /// </summary>
    private IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro FiltroDeClientes(string p_empgrupo_cod, string p_emp_cod)
    {
        // Page 1 of 41 rows, read from the page's Elementos. The numeric client code is turned
        // into a string so that the Valor codes are text.
        var v_valores = repositorioDeClientes.DameLista(p_empgrupo_cod, p_emp_cod, usuario.Usrnom_cod, usuario.Perfil, usuario.Xxx_cod,
                Condicion.Crea(), Ordenacion.Crea("ggclipr_nom:asc"), 1, FiltrosOfertaDameLista.ElementosBusquedaRapida + 1)
            .Elementos
            .Select(p =>
            {
                return new IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.Valor(
                    p.Ggclipr_cod.ToString(), p.Ggclipr_nom);
            }).ToArray();

        // Uses the untrimmed length, so a 41st row switches the format before Take drops that row.
        var v_formatoBase = DeterminaFormatoListaBusquedaRapida(v_valores.Length,
            FiltrosOfertaDameLista.ElementosBusquedaRapida);
        var v_tipo = IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.FiltrosOfertaTipo.Texto_conLista_busquedaRapida;
        var v_otrosCampos = new IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista[]
        {
            new(
                "ggclipr_nom",
                Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Filtros.FiltrosOfertaDameLista.ClienteNombre,
                IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosOfertaTipoOtros.Display,
                FiltrosOfertaDameLista.ElementosBusquedaRapida,
                0)
        };

        // Filters on ggclipr_cod, while ggclipr_nom is the display column named in v_otrosCampos;
        // at most 40 values are returned.
        return new IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro("ggclipr_cod",
            v_otrosCampos,
            Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Filtros.FiltrosOfertaDameLista.Cliente, v_tipo, 8, 0, null,
            v_formatoBase, null,
            v_valores
                .Take(FiltrosOfertaDameLista.ElementosBusquedaRapida)
                .ToArray());
    }

    /// <summary>
    /// Company-name list built like the client list but with no user arguments, so it covers every
    /// company name the repository returns for the group and company. It uses the plain
    /// quick-search type rather than the text-with-list type.
    /// </summary>
    private IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro FiltroDeRazonesSociales(string p_empgrupo_cod,
        string p_emp_cod)
    {
        // This repository call yields the rows directly, without a page wrapper exposing
        // Elementos.
        var v_valores =
            repositorioDeRsociales.DameLista(p_empgrupo_cod, p_emp_cod, Condicion.Crea(),
                    Ordenacion.Crea("rsocial_nom:asc"), 1,
                    FiltrosOfertaDameLista.ElementosBusquedaRapida + 1)
                .Select(p =>
                {
                    return new IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.Valor(
                        p.Rsocial_cod, p.Rsocial_nom);
                }).ToArray();

        var v_formatoBase = DeterminaFormatoListaBusquedaRapida(v_valores.Length,
            FiltrosOfertaDameLista.ElementosBusquedaRapida);
        var v_tipo = IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.FiltrosOfertaTipo.SoloTextoBusquedaRapida;
        var v_otrosCampos = new IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista[]
        {
            new(
                    "rsocial_nom",
                    Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Filtros.FiltrosOfertaDameLista.RSocialNombre,
                    IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosOfertaTipoOtros.Display,
                    FiltrosOfertaDameLista.ElementosBusquedaRapida,
                    0)
        };

        return new IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro("rsocial_cod", v_otrosCampos,
            Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Filtros.FiltrosOfertaDameLista.RSocial, v_tipo, 20, null, null,
            v_formatoBase, null,
            v_valores
                .Take(FiltrosOfertaDameLista.ElementosBusquedaRapida)
                .ToArray());
    }

    /// <summary>
    /// Offer-type list from the filters repository, sorted by descrip and following the same
    /// fetch-41, show-40 rule. Its field ggofetip_cod is the one the number filter names in its
    /// seventh argument.
    /// </summary>
    private IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro FiltroDeTipos(string p_empgrupo_cod, string p_emp_cod)
    {
        var v_valores =
            repositorio.DameTipos(p_empgrupo_cod, p_emp_cod, Condicion.Crea(), Ordenacion.Crea("descrip:asc"), 1,
                    FiltrosOfertaDameLista.ElementosBusquedaRapida + 1)
                .Select(p =>
                {
                    return new IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.Valor(
                        p.Cod, p.Descrip);
                }).ToArray();

        var v_formatoBase = DeterminaFormatoListaBusquedaRapida(v_valores.Length,
            FiltrosOfertaDameLista.ElementosBusquedaRapida);
        var v_tipo = IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.FiltrosOfertaTipo.SoloTextoBusquedaRapida;
        var v_otrosCampos = new IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista[]
        {
            new(
                "descrip",
                Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Filtros.FiltrosOfertaDameLista.TipoDescrip,
                IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosOfertaTipoOtros.Display,
                FiltrosOfertaDameLista.ElementosBusquedaRapida,
                0)
        };

        return new IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro("ggofetip_cod",
            v_otrosCampos,
            Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Filtros.FiltrosOfertaDameLista.Tipo, v_tipo, 8, null, null,
            v_formatoBase, null,
            v_valores
                .Take(FiltrosOfertaDameLista.ElementosBusquedaRapida)
                .ToArray());
    }

    /// <summary>
    /// Offer-number list ordered by type and then by number. Each Valor's code is the bare number
    /// and its text is type/number; for example, type "A" and number 12 give code "12" and text
    /// "A/12".
    /// </summary>
    private IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro FiltroDeNumeros(string p_empgrupo_cod, string p_emp_cod)
    {
        var v_valores = repositorioDeOfertas.DameListaOfertas(p_empgrupo_cod, p_emp_cod, Condicion.Crea(),
                Ordenacion.Crea("ggofetip_cod:asc,n_ofe:asc"), 1, FiltrosOfertaDameLista.ElementosBusquedaRapida + 1)
            .Elementos
            .Select(p => new IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.Valor(
                $"{p.N_ofe}", $"{p.Ggofetip_cod}/{p.N_ofe}"))
            .ToArray();

        var v_formatoBase = DeterminaFormatoListaBusquedaRapida(v_valores.Length,
            FiltrosOfertaDameLista.ElementosBusquedaRapida);
        var v_tipo = IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.FiltrosOfertaTipo.Texto_conLista_busquedaRapida;
        // This display entry has a null field name and a fixed 29, not the 40 cap used by the
        // other lists.
        var v_otrosCampos = new IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista[]
        {
            new(null!,
                Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Filtros.FiltrosOfertaDameLista.Oferta,
                IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosOfertaTipoOtros.Display,
                29,
                0)
        };

        // ggofetip_cod goes in the same constructor slot that CreaFiltro fills with a
        // classification's parent field.
        return new IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro("n_ofe",
            v_otrosCampos,
            Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Filtros.FiltrosOfertaDameLista.Numero, v_tipo, 8, 0,
            "ggofetip_cod", v_formatoBase, null,
            v_valores.Take(FiltrosOfertaDameLista.ElementosBusquedaRapida).ToArray());
    }

    /// <summary>
    /// Date filter on f_ofe. It has no fixed values and no display columns and uses the Normal
    /// format; it needs no data, so it can be static.
    /// </summary>
    private static IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro FiltroDeFechas()
    {
        return new IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro("f_ofe", null,
            Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Filtros.FiltrosOfertaDameLista.Fecha,
            IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.FiltrosOfertaTipo.Fecha, null, null, null,
            IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.FiltrosOfertaFormato.Normal, null, null);
    }

    /// <summary>
    /// Situation filter on hist_sn with two fixed values, "S" labelled historic and "N" labelled
    /// live, shown as buttons in a column; no repository is queried.
    /// </summary>
    private IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro FiltroDeSituacion()
    {
        var v_situacion_otrosCampos = new IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista[]
        {
            new(
                null,
                Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Filtros.FiltrosOfertaDameLista.SituacionDescrip,
                IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosOfertaTipoOtros.Display,
                20,
                0)
        };
        return new IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro("hist_sn",
            v_situacion_otrosCampos,
            Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Filtros.FiltrosOfertaDameLista.Situacion,
            IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.FiltrosOfertaTipo.SoloTextoBusquedaRapida, 1,
            null, null,
            IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.FiltrosOfertaFormato.BotonesEnColumna, null,
            new[]
            {
                new IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.Valor("S",
                    Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Filtros.FiltrosOfertaDameLista.SituacionHistorica),
                new IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.Valor("N",
                    Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Filtros.FiltrosOfertaDameLista.SituacionViva)
            });
    }

    /// <summary>
    /// State list from the filters repository, sorted by descrip ascending.
    /// </summary>
    private IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro FiltroDeEstados(string p_empgrupo_cod,
        string p_emp_cod)
    {
        var v_valores =
            repositorio.DameEstados(p_empgrupo_cod, p_emp_cod, Condicion.Crea(), Ordenacion.Crea("descrip:asc"),
                    1, FiltrosOfertaDameLista.Elementos + 1)
                .Select(p =>
                {
                    return new IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.Valor(
                        p.Cod, p.Descrip);
                }).ToArray();

        // Estados is capped at 5 rather than 40, so it asks for 6 rows and shows the informative
        // format only when a sixth one exists. The final Take uses the same Elementos.
        var v_formatoBase = v_valores.Length >
                            FiltrosOfertaDameLista.Elementos
            ? IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.FiltrosOfertaFormato
                .DropDownBaseMensajeInformativo
            : IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.FiltrosOfertaFormato.DropDownBaseSimple;
        var v_tipo = IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.FiltrosOfertaTipo.SoloTextoBusquedaRapida;
        // The display entry still passes ElementosBusquedaRapida (40), although at most 5 state
        // values are returned.
        var v_otrosCampos = new IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista[]
        {
            new(
                "descrip",
                Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Filtros.FiltrosOfertaDameLista.EstadoDescrip,
                IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosOfertaTipoOtros.Display,
                FiltrosOfertaDameLista.ElementosBusquedaRapida,
                0)
        };

        return new IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro("ggestado_cod",
            v_otrosCampos,
            Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Filtros.FiltrosOfertaDameLista.Estado, v_tipo, 4, null, null,
            v_formatoBase, null, v_valores.Take(FiltrosOfertaDameLista.Elementos).ToArray());
    }

    /// <summary>
    /// Agent list, added only for profile "A". It is scoped by company group and the request user's
    /// name, not by company code, and is sorted by nombre.
    /// </summary>
    private IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro FiltroDeAgentes(string p_empgrupo_cod)
    {
        // Agents are capped at Elementos (5). It asks for 6 rows so a sixth one switches to the
        // informative bullet dropdown, and only 5 are returned.
        var v_valores = repositorioDeAgentes
            .DameListaAgente(p_empgrupo_cod, usuario.Usrnom_cod, Condicion.Crea(), Ordenacion.Crea("nombre:asc"), 1, FiltrosOfertaDameLista.Elementos + 1)
            .Select(p =>
            {
                return new IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.Valor(p.Cod.ToString(),
                    p.Nombre);
            }).ToArray();

        // Example: 6 agents come back, 6 > 5, so BullDropDownMensajeInformativo; 0 to 5 agents
        // give BullDropDownSimple. Unlike the states filter, this one uses the Bull formats.
        var v_formatoBase = v_valores.Length > FiltrosOfertaDameLista.Elementos
            ? IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.FiltrosOfertaFormato
                .BullDropDownMensajeInformativo
            : IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.FiltrosOfertaFormato.BullDropDownSimple;
        var v_tipo = IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.FiltrosOfertaTipo.Texto_conLista_busquedaRapida;
        var v_otrosCampos = new IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista[]
        {
            new(
                "nombre",
                Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Filtros.FiltrosOfertaDameLista.AgenteNombre,
                IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosOfertaTipoOtros.Display,
                FiltrosOfertaDameLista.ElementosBusquedaRapida,
                0)
        };

        return new IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro("gvagente_cod",
            v_otrosCampos,
            Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Filtros.FiltrosOfertaDameLista.Agente, v_tipo, 8, 0, null,
            v_formatoBase, null, v_valores.Take(FiltrosOfertaDameLista.Elementos).ToArray());
    }

    /// <summary>
    /// Loads every classification row for the group and company, with no paging or ordering
    /// argument, and turns them into one filter per classification type.
    /// </summary>
    private IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro[] FiltroClasificaciones(string p_empgrupo_cod,
        string p_emp_cod)
    {
        var v_valores = repositorio.DameLista(p_empgrupo_cod, p_emp_cod).ToArray();

        return MapeaFiltros(v_valores);
    }

    /// <summary>
    /// Groups the rows by Ggclatip_cod. LINQ's GroupBy keeps groups in order of first appearance,
    /// so filter order follows repository order. The full array is passed along so each group can
    /// find its parent row outside itself.
    /// </summary>
    private static IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro[] MapeaFiltros(
        IRepositorioDeFiltrosOfertaVenta.Filtro[] p_filtros)
    {
        return p_filtros
            .GroupBy(p => p.Ggclatip_cod)
            .Select(p_valores => { return CreaFiltro(p_filtros, p_valores)!; })
            .ToArray();
    }

    /// <summary>
    /// Builds one classification filter. Its metadata (Campo, Descripcion, Num_sn, N_digitos,
    /// N_decim) comes from the group's first row, and its values come from the group's rows.
    /// </summary>
    private static IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro CreaFiltro(
        IRepositorioDeFiltrosOfertaVenta.Filtro[] p_filtros,
        IEnumerable<IRepositorioDeFiltrosOfertaVenta.Filtro> p_valores)
    {
        var v_Lista =
            IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.FiltrosOfertaTipo.Texto_conLista_busquedaRapida;
        var v_ListaNormal = IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.FiltrosOfertaTipo.SoloTextoBusquedaRapida;
        var v_formatoBase = IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.FiltrosOfertaFormato.BullDropDownMensajeInformativo;
        var v_primerFiltro = p_valores.First();
        // Parent field: the Campo of the first row anywhere in p_filtros whose Ggclatip_cod equals
        // this group's Ggclatip_pad, or null when no row matches.
        var v_padre = p_filtros.Where(p_filtro => p_filtro.Ggclatip_cod == v_primerFiltro.Ggclatip_pad)
            .Select(
                p_filtro =>
                    p_filtro
                        .Campo).FirstOrDefault();
        // Counts the whole group before any trimming. For example, 7 rows give true, so the
        // informative bullet format is chosen while only 5 values are sent.
        var v_esListaConMasDe5 = p_valores.Count() > FiltrosOfertaDameLista.Elementos;

        if (p_valores.Any())
        {
            if (v_esListaConMasDe5)
            {
                v_formatoBase = IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.FiltrosOfertaFormato
                    .BullDropDownMensajeInformativo;
            }
            else
            {
                v_formatoBase =
                    IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.FiltrosOfertaFormato.BullDropDownSimple;
            }
        }
        else
        {
            v_formatoBase = IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.FiltrosOfertaFormato.Normal;
        }

        var v_otrosCampos = new IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista[]
        {
            new(
                null,
                Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Filtros.FiltrosOfertaDameLista.ClasifDescrip,
                IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosOfertaTipoOtros.Display,
                FiltrosOfertaDameLista.ElementosBusquedaRapida,
                0)
        };

        // Num_sn "S" selects the text-with-list type and any other value the plain quick-search
        // type. Each Valor pairs Ggclasif_cod with Descrip, and only the first 5 in repository
        // order are kept.
        return new IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro(v_primerFiltro.Campo, v_otrosCampos,
            v_primerFiltro.Descripcion,
            v_primerFiltro.Num_sn == "S" ? v_Lista : v_ListaNormal, v_primerFiltro.N_digitos, v_primerFiltro.N_decim,
            v_padre, v_formatoBase, null,
            p_valores.Select(
                    p => new IFiltrosOfertaDameLista.AgrupacionFiltro.Filtro.Valor(p.Ggclasif_cod, p.Descrip))
                .Take(FiltrosOfertaDameLista.Elementos).ToArray());
    }
}
