/*
 * Builds the filter definitions that a client uses to filter the albaran list, and returns them as
 * two groups. Ejecuta runs every repository query inside one call to the unit of work, and the
 * user's Perfil decides whether the client, razón social and agent filters are included. Most list
 * filters ask a repository for one row more than they will show. That extra row only signals that
 * more values exist: it picks the display format and is then cut off. The classification filters
 * come from flat rows that MapeaFiltros groups into one filter per classification type.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosAlbaranDameLista;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosAlbaranDameLista.AgrupacionFiltro;
using Textos = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Filtros.FiltrosAlbaranDameLista;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Filtros;

/// <summary>
/// The attribute ties this class to IFiltrosAlbaranDameLista with a scoped lifetime, matching the
/// per-request UsuarioDePeticion it takes in its constructor.
/// </summary>
[CasoDeUso(typeof(IFiltrosAlbaranDameLista), ServiceLifetime.Scoped)]
public class FiltrosAlbaranDameLista : IFiltrosAlbaranDameLista
{
    private readonly IRepositorioDeFiltrosAlbaranVenta repositorio;
    private readonly IRepositorioDeClientes repositorioDeClientes;
    private readonly IRepositorioDeRsociales repositorioDeRsociales;
    private readonly IRepositorioDeAgentes repositorioDeAgentes;
    private readonly IRepositorioDeAlbaranesVenta repositorioDeAlbaranes;
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    /// <summary>
    /// The current user. Perfil == "A" adds three filters, and Usrnom_cod, Perfil and Xxx_cod
    /// restrict which clients and agents the repositories return.
    /// </summary>
    private readonly UsuarioDePeticion usuario;
    /// <summary>
    /// The cap on listed values for estados, agentes and classifications. Queries ask for Elementos
    /// + 1 rows so an overflow can be detected.
    /// </summary>
    private const int Elementos = 5;
    /// <summary>
    /// The cap on listed values for clients, razones sociales, tipos and números. It is also the
    /// Elementos given to each filter's secondary search field.
    /// </summary>
    private const int ElementosBusquedaRapida = 40;

    public FiltrosAlbaranDameLista(IUnidadDeTrabajo p_unidadDeTrabajo,
                        IRepositorioDeFiltrosAlbaranVenta repositorio,
                        IRepositorioDeClientes repositorioDeClientes,
                        IRepositorioDeRsociales repositorioDeRsociales,
                        IRepositorioDeAgentes repositorioDeAgentes,
                        IRepositorioDeAlbaranesVenta repositorioDeAlbaranes,
                        UsuarioDePeticion usuario)
    {
        this.unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = repositorio;
        this.repositorioDeClientes = repositorioDeClientes;
        this.repositorioDeRsociales = repositorioDeRsociales;
        this.repositorioDeAgentes = repositorioDeAgentes;
        this.repositorioDeAlbaranes = repositorioDeAlbaranes;
        this.usuario = usuario;
    }

    /// <summary>
    /// Returns exactly two groups. The first is titled Textos.AgrupacionPrimera and holds clients,
    /// razones sociales, tipos and números, or only tipos and números when Perfil is not "A". The
    /// second has no title and holds fechas, situación, estados, agentes (profile "A" only), then
    /// one filter per classification type. For a profile "A" user with three classification types,
    /// the groups hold 4 and 7 filters.
    /// </summary>
    public AgrupacionFiltro[] Ejecuta(string p_empgrupo_cod, string p_emp_cod)
    {
        // All the filter builders run inside this lambda, so every repository read happens within
        // the unit of work's Ejecuta.
        return unidadDeTrabajo.Ejecuta(() =>
               (
                    new[]
                    {
                        new AgrupacionFiltro
                        (
                            Textos.AgrupacionPrimera,
                            (usuario.Perfil == "A" ?
                                new[] { FiltroDeClientes(p_empgrupo_cod, p_emp_cod), FiltroDeRazonesSociales(p_empgrupo_cod, p_emp_cod) } :
                                Array.Empty<Filtro>())
                            .Concat(new[] { FiltroDeTipos(p_empgrupo_cod, p_emp_cod), FiltroDeNumeros(p_empgrupo_cod, p_emp_cod) })
                            .ToArray()
                        )
                    }
                .Concat
                (
                    new[]
                    {
                        new AgrupacionFiltro
                        (
                            null,
                            new[] { FiltroDeFechas(), FiltroDeSituacion(), FiltroDeEstados(p_empgrupo_cod, p_emp_cod) }
                            .Concat(usuario.Perfil == "A" ?
                                new[] { FiltroDeAgentes(p_empgrupo_cod) } :
                                Array.Empty<Filtro>())
                            .Concat(FiltroClasificaciones(p_empgrupo_cod, p_emp_cod))
                            .ToArray()
                        )
                    }
                )
               ).ToArray());
    }

    /// <summary>
    /// Compares the fetched count with the display cap. With a cap of 40, fetching 41 rows gives
    /// EsencialMas and fetching 40 or fewer gives Esencial.
    /// </summary>
    private static Filtro.FiltrosAlbaranFormato DeterminaFormatoListaBusquedaRapida(int p_elementosDisponibles, int p_elementosAMostrar) =>
        p_elementosDisponibles <= p_elementosAMostrar ? Filtro.FiltrosAlbaranFormato.Esencial : Filtro.FiltrosAlbaranFormato.EsencialMas;

    /// <summary>
    /// Reads the first page of 41 clients, sorted by name. The user's code, profile and Xxx_cod are
    /// passed along with the group and company codes.
    /// </summary>
    private Filtro FiltroDeClientes(string p_empgrupo_cod, string p_emp_cod)
    {
        Filtro.Valor[] v_valores = repositorioDeClientes
                                .DameLista
                                (
                                    p_empgrupo_cod,
                                    p_emp_cod,
                                    usuario.Usrnom_cod,
                                    usuario.Perfil,
                                    usuario.Xxx_cod,
                                    Condicion.Crea(),
                                    Ordenacion.Crea("ggclipr_nom:asc"),
                                    1,
                                    ElementosBusquedaRapida + 1
                                ).Elementos
                                .Select(p =>
                                            new Filtro.Valor
                                            (
                                                p.Ggclipr_cod.ToString(),
                                                p.Ggclipr_nom
                                            )
                                        ).ToArray();

        // If the repository returns all 41 requested rows, more clients exist than can be listed,
        // so the format becomes EsencialMas.
        Filtro.FiltrosAlbaranFormato v_tipoListaFiltroPrincipal = DeterminaFormatoListaBusquedaRapida(v_valores.Length, ElementosBusquedaRapida);

        // The main field is a numeric client code: 8 digits, no decimals. The client name is
        // offered as a separate text-only search field.
        Filtro.FiltrosAlbaranTipo v_tipoFiltroOtros = Filtro.FiltrosAlbaranTipo.SoloNumero;

        Filtro.OtrosCamposLista[] v_otrosCamposFiltrables = new[]
        {
            new Filtro.OtrosCamposLista
            (
                "ggclipr_nom",
                Textos.ClienteNombre,
                Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.SoloTexto,
                Elementos: ElementosBusquedaRapida,
                N_decim: 0
            )
        };

        // Take(ElementosBusquedaRapida) drops the 41st probe row, so at most 40 clients reach
        // Valores.
        return new Filtro
        (
            "ggclipr_cod",
            v_otrosCamposFiltrables,
            Textos.Cliente,
            v_tipoFiltroOtros,
            N_digitos: 8,
            N_decim: 0,
            FrmListaValores: v_tipoListaFiltroPrincipal,
            Valores: v_valores.Take(ElementosBusquedaRapida).ToArray()
        );
    }

    /// <summary>
    /// Works like the client filter, but the repository gets only the group and company codes, with
    /// no user scoping. The codes are already strings.
    /// </summary>
    private Filtro FiltroDeRazonesSociales(string p_empgrupo_cod, string p_emp_cod)
    {
        Filtro.Valor[] v_valores = repositorioDeRsociales
                                .DameLista
                                (
                                    p_empgrupo_cod,
                                    p_emp_cod,
                                    Condicion.Crea(),
                                    Ordenacion.Crea("rsocial_nom:asc"),
                                    1,
                                    ElementosBusquedaRapida + 1
                                ).Select(p =>
                                            new Filtro.Valor
                                            (
                                                p.Rsocial_cod,
                                                p.Rsocial_nom
                                            )
                                        ).ToArray();

        Filtro.FiltrosAlbaranFormato v_tipoListaFiltroPrincipal = DeterminaFormatoListaBusquedaRapida(v_valores.Length, ElementosBusquedaRapida);

        // Razón social codes are matched as general values (Normal) up to 20 digits, not as
        // numbers. N_decim is left at the constructor's default.
        Filtro.FiltrosAlbaranTipo v_tipoFiltroOtros = Filtro.FiltrosAlbaranTipo.Normal;

        Filtro.OtrosCamposLista[] v_otrosCamposFiltrables = new[]
        {
            new Filtro.OtrosCamposLista
            (
                "rsocial_nom",
                Textos.RsocialNombre,
                Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.SoloTexto,
                Elementos: ElementosBusquedaRapida,
                N_decim: 0
            )
        };

        return new Filtro
        (
            "rsocial_cod",
            v_otrosCamposFiltrables,
            Textos.RSocial,
            v_tipoFiltroOtros,
            N_digitos: 20,
            FrmListaValores: v_tipoListaFiltroPrincipal,
            Valores: v_valores.Take(ElementosBusquedaRapida).ToArray()
        );
    }

    /// <summary>
    /// The albaran types come from the filter repository, sorted by description, with the same
    /// 41-row probe. Values are emitted under the key column ggalbtip_cod.
    /// </summary>
    private Filtro FiltroDeTipos(string p_empgrupo_cod, string p_emp_cod)
    {
        Filtro.Valor[] v_valores = repositorio
                                .DameTipos(
                                    p_empgrupo_cod,
                                    p_emp_cod,
                                    Condicion.Crea(),
                                    Ordenacion.Crea("descrip:asc"),
                                    1,
                                    ElementosBusquedaRapida + 1
                                ).Select(p =>
                                            new Filtro.Valor
                                            (
                                                p.Cod,
                                                p.Descrip
                                            )
                                        ).ToArray();

        Filtro.FiltrosAlbaranFormato v_tipoListaFiltroPrincipal = DeterminaFormatoListaBusquedaRapida(v_valores.Length, ElementosBusquedaRapida);

        Filtro.FiltrosAlbaranTipo v_tipoFiltroOtros = Filtro.FiltrosAlbaranTipo.Normal;

        Filtro.OtrosCamposLista[] v_otrosCamposFiltrables = new[]
        {
            new Filtro.OtrosCamposLista
            (
                "descrip",
                Textos.TipoDescrip,
                Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.SoloTexto,
                Elementos: ElementosBusquedaRapida,
                N_decim: 0
            )
        };

        return new Filtro
        (
            "ggalbtip_cod",
            v_otrosCamposFiltrables,
            Textos.Tipo,
            v_tipoFiltroOtros,
            N_digitos: 8,
            FrmListaValores: v_tipoListaFiltroPrincipal,
            Valores: v_valores.Take(ElementosBusquedaRapida).ToArray()
        );
    }

    /// <summary>
    /// Fetches albaranes sorted by type and then by number. Each value's code is only N_albaran,
    /// while its label joins type and number. For example, type "A1" and number 123 give value
    /// "123" with label "A1/123".
    /// </summary>
    private Filtro FiltroDeNumeros(string p_empgrupo_cod, string p_emp_cod)
    {
        Filtro.Valor[] v_valores = repositorioDeAlbaranes
                                .DameListaAlbaranes(
                                    p_empgrupo_cod,
                                    p_emp_cod,
                                    Condicion.Crea(),
                                    Ordenacion.Crea("ggalbtip_cod:asc,n_albaran:asc"),
                                    1,
                                    ElementosBusquedaRapida + 1
                                ).Elementos
                                .Select(p =>
                                            new Filtro.Valor
                                            (
                                                p.N_albaran.ToString(),
                                                $"{p.Ggalbtip_cod}/{p.N_albaran}"
                                            )
                                        ).ToArray();

        Filtro.FiltrosAlbaranFormato v_tipoListaFiltroPrincipal = DeterminaFormatoListaBusquedaRapida(v_valores.Length, ElementosBusquedaRapida);

        Filtro.FiltrosAlbaranTipo v_tipoFiltroOtros = Filtro.FiltrosAlbaranTipo.SoloNumero;

        // Unlike the other secondary fields, this one has a null alias and passes its last two
        // arguments by position.
        Filtro.OtrosCamposLista[] v_otrosCamposFiltrables = new[]
        {
            new Filtro.OtrosCamposLista
            (
                Alias: null,
                Textos.Albaran,
                Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.SoloTexto,
                29,
                0
            )
        };

        // DependeDe names the ggalbtip_cod filter built by FiltroDeTipos, so the number filter is
        // tied to the chosen type.
        return new Filtro
        (
            "n_albaran",
            v_otrosCamposFiltrables,
            Textos.Numero,
            v_tipoFiltroOtros,
            N_digitos: 8,
            N_decim: 0,
            DependeDe: "ggalbtip_cod",
            FrmListaValores: v_tipoListaFiltroPrincipal,
            Valores: v_valores.Take(ElementosBusquedaRapida).ToArray()
        );
    }

    /// <summary>
    /// A date filter with no values and no repository access, shown as a PlaceHolder. It uses no
    /// instance state, so it is static.
    /// </summary>
    private static Filtro FiltroDeFechas()
    {
        return new Filtro("f_albaran", FrmListaValores: Filtro.FiltrosAlbaranFormato.PlaceHolder, Descripcion: Textos.Fecha, Tipo: Filtro.FiltrosAlbaranTipo.Fecha);
    }

    /// <summary>
    /// Offers a fixed two-value list with no database query. "S" is labelled as historical and "N"
    /// as live, and N_digitos is 1 to match those single-character codes.
    /// </summary>
    private Filtro FiltroDeSituacion()
    {
        Filtro.OtrosCamposLista[] v_otrosCamposFiltrables = new[]
        {
            new Filtro.OtrosCamposLista
            (
                Alias: null,
                Textos.SituacionDescrip,
                Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.SoloTexto,
                ElementosBusquedaRapida,
                0
            )
        };

        return new Filtro
        (
            "hist_sn",
            v_otrosCamposFiltrables,
            Textos.Situacion,
            Filtro.FiltrosAlbaranTipo.Normal,
            N_digitos: 1,
            FrmListaValores: Filtro.FiltrosAlbaranFormato.PorDefecto_Lista,
            Valores: new[] {   new Filtro.Valor("S", Textos.SituacionHistorica),
                                new Filtro.Valor("N", Textos.SituacionViva)  }
        );
    }

    /// <summary>
    /// Asks for Elementos + 1 = 6 states, sorted by description, and uses the sixth only as an
    /// overflow signal.
    /// </summary>
    private Filtro FiltroDeEstados(string p_empgrupo_cod, string p_emp_cod)
    {
        Filtro.Valor[] v_valores = repositorio
                                .DameEstados(
                                    p_empgrupo_cod,
                                    p_emp_cod,
                                    Condicion.Crea(),
                                    Ordenacion.Crea("descrip:asc"),
                                    1,
                                    Elementos + 1
                                ).Select(p =>
                                            new Filtro.Valor
                                            (
                                                p.Cod,
                                                p.Descrip
                                            )
                                        ).ToArray();

        // For example, 6 rows returned is more than 5, so the format is EsencialMas. With 5 or
        // fewer the format is Esencial.
        Filtro.FiltrosAlbaranFormato v_tipoListaFiltroPrincipal = v_valores.Length <= (Elementos) ?
                                                                                Filtro.FiltrosAlbaranFormato.Esencial :
                                                                                Filtro.FiltrosAlbaranFormato.EsencialMas;

        Filtro.FiltrosAlbaranTipo v_tipoFiltroOtros = Filtro.FiltrosAlbaranTipo.Normal;

        Filtro.OtrosCamposLista[] v_otrosCamposFiltrables = new[]
        {
            new Filtro.OtrosCamposLista
            (
                "descrip",
                Textos.EstadoDescrip,
                Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.SoloTexto,
                ElementosBusquedaRapida,
                0
            )
        };

        return new Filtro
        (
            "ggestado_cod",
            v_otrosCamposFiltrables,
            Textos.Estado,
            v_tipoFiltroOtros,
            N_digitos: 4,
            FrmListaValores: v_tipoListaFiltroPrincipal,
            Valores: v_valores.Take(Elementos).ToArray()
        );
    }

    /// <summary>
    /// Agents are filtered by group and user code only. The company code is not passed.
    /// </summary>
    private Filtro FiltroDeAgentes(string p_empgrupo_cod)
    {
        Filtro.Valor[] v_valores = repositorioDeAgentes
                                .DameListaAgente
                                (
                                    p_empgrupo_cod,
                                    usuario.Usrnom_cod,
                                    Condicion.Crea(),
                                    Ordenacion.Crea("nombre:asc"),
                                    1,
                                    Elementos + 1
                                ).Select(p =>
                                            new Filtro.Valor
                                            (
                                                p.Cod.ToString(),
                                                p.Nombre
                                            )
                                        ).ToArray();

        // Agents use the CrearYElegir formats rather than the Esencial ones. CrearYElegirMasEn is
        // chosen when all six requested rows come back.
        Filtro.FiltrosAlbaranFormato v_tipoListaFiltroPrincipal = v_valores.Length <= (Elementos) ?
                                                                                Filtro.FiltrosAlbaranFormato.CrearYElegirEn :
                                                                                Filtro.FiltrosAlbaranFormato.CrearYElegirMasEn;

        Filtro.FiltrosAlbaranTipo v_tipoFiltroOtros = Filtro.FiltrosAlbaranTipo.SoloNumero;

        Filtro.OtrosCamposLista[] v_otrosCamposFiltrables = new[]
        {
            new Filtro.OtrosCamposLista
            (
                "nombre",
                Textos.AgenteNombre,
                Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.SoloTexto,
                Elementos: ElementosBusquedaRapida,
                N_decim: 0
            )
        };

        return new Filtro
        (
            "gvagente_cod",
            v_otrosCamposFiltrables,
            Textos.Agente,
            v_tipoFiltroOtros,
            N_digitos: 8,
            N_decim: 0,
            FrmListaValores: v_tipoListaFiltroPrincipal,
            Valores: v_valores.Take(Elementos + 1).ToArray()
        );
    }

    /// <summary>
    /// The filter repository returns one flat row per classification value. MapeaFiltros turns
    /// these rows into filters.
    /// </summary>
    private Filtro[] FiltroClasificaciones(string p_empgrupo_cod, string p_emp_cod)
    {
        return MapeaFiltros(repositorio
                                .DameLista(p_empgrupo_cod, p_emp_cod)
                                .ToArray());
    }

    /// <summary>
    /// Groups rows by Ggclatip_cod and builds one Filtro per group. LINQ's GroupBy keeps the order
    /// in which each type first appears, so the filters come out in that order.
    /// </summary>
    private static Filtro[] MapeaFiltros(IRepositorioDeFiltrosAlbaranVenta.Filtro[] p_filtros)
    {
        return p_filtros.GroupBy(p => p.Ggclatip_cod, (p_ggclatip_cod, p_valores) =>
        {
            Filtro.FiltrosAlbaranTipo v_tipoFiltroPrincipal = Filtro.FiltrosAlbaranTipo.Normal;

            Filtro.FiltrosAlbaranTipo v_tipoFiltroOtros = Filtro.FiltrosAlbaranTipo.SoloNumero;

            // This starting value is replaced by the if/else below.
            Filtro.FiltrosAlbaranFormato v_tipoListaFiltroPrincipal = Filtro.FiltrosAlbaranFormato.CrearYElegirMasEn;

            // The first row of the group supplies Campo, Descripcion, Num_sn, N_digitos, N_decim
            // and Ggclatip_pad, so rows of one type are expected to agree on these.
            var v_primerFiltro = p_valores.First();

            // Finds the parent type by searching all rows, not just this group, for a type code
            // equal to this group's Ggclatip_pad, and takes that row's Campo. When no row matches,
            // FirstOrDefault yields null and the filter depends on nothing.
            string? v_dependeDe = p_filtros.Where(p_filtro => p_filtro.Ggclatip_cod == v_primerFiltro.Ggclatip_pad)
                                                .Select(p_filtro => p_filtro.Campo)
                                                .FirstOrDefault();

            // Counts every row in the group. For example, 7 values is more than 5, so the group
            // counts as too many.
            bool v_demasiados = p_valores.Count() > Elementos;

            if (p_valores.Any())
            {
                // More than five values gives CrearYElegirMasEn. Five or fewer gives
                // CrearYElegirEn.
                if (v_demasiados)
                {
                    v_tipoListaFiltroPrincipal = Filtro.FiltrosAlbaranFormato.CrearYElegirMasEn;
                }
                else
                {
                    v_tipoListaFiltroPrincipal = Filtro.FiltrosAlbaranFormato.CrearYElegirEn;
                }
            }
            else
            {
                v_tipoListaFiltroPrincipal = Filtro.FiltrosAlbaranFormato.PlaceHolder;
            }

            Filtro.OtrosCamposLista[] v_otrosCamposFiltrables = new[]
            {
                new Filtro.OtrosCamposLista
                (
                    null,
                    Textos.ClasifDescrip,
                    Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.SoloTexto,
                    ElementosBusquedaRapida,
                    0
                )
            };

            // Num_sn "S" makes the main field SoloNumero, and any other value makes it Normal. The
            // format reflects the full row count, but Valores lists only the first five
            // Ggclasif_cod/Descrip pairs.
            return new Filtro(
                v_primerFiltro.Campo,
                v_otrosCamposFiltrables,
                v_primerFiltro.Descripcion,
                v_primerFiltro.Num_sn == "S" ? v_tipoFiltroOtros : v_tipoFiltroPrincipal,
                v_primerFiltro.N_digitos,
                v_primerFiltro.N_decim,
                v_dependeDe,
                v_tipoListaFiltroPrincipal,
                Valores: p_valores.Select(p => new Filtro.Valor(p.Ggclasif_cod, p.Descrip)).Take(Elementos).ToArray()
            );
        }).ToArray();
    }
}
