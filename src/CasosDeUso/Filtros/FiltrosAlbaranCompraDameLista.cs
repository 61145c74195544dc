/*
 * Builds the filter groups offered for listing purchase delivery notes of a company group and
 * company. Ejecuta runs every repository read inside one unit of work. It returns a first group
 * holding the type and note-number filters, then an unnamed group with date, situation, state and
 * one filter per classification type. Repository-backed lists ask for one row more than they show,
 * so the extra row tells whether more exist and chooses the display format; only the capped count
 * is returned as values.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;
using Microsoft.Extensions.DependencyInjection;

using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosAlbaranCompraDameLista;
using static Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Filtros.FiltrosAlbaranCompraDameLista;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Filtros;

[CasoDeUso(typeof(IFiltrosAlbaranCompraDameLista), ServiceLifetime.Scoped)]
public class FiltrosAlbaranCompraDameLista : IFiltrosAlbaranCompraDameLista
{
    private readonly IRepositorioDeFiltrosAlbaranCompra repositorio;
    private readonly IRepositorioDeAlbaranesCompra repositorioDeAlbaranes;
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly UsuarioDePeticion usuario;
    /// <summary>
    /// Cap on values returned for states and classifications; states request six rows so a sixth
    /// one reveals that the list is longer.
    /// </summary>
    private const int Elementos = 5;
    /// <summary>
    /// Cap for the type and note-number lists, which request 41 rows; it is also the length given
    /// to several extra-field descriptors.
    /// </summary>
    private const int ElementosBusquedaRapida = 40;

    public FiltrosAlbaranCompraDameLista(
        IUnidadDeTrabajo p_unidadDeTrabajo,
        IRepositorioDeFiltrosAlbaranCompra repositorio,
        UsuarioDePeticion usuario,
        IRepositorioDeAlbaranesCompra repositorioDeAlbaranes)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = repositorio;
        this.usuario = usuario;
        this.repositorioDeAlbaranes = repositorioDeAlbaranes;
    }

    public AgrupacionFiltro[] Ejecuta(string p_empgrupo_cod, string p_emp_cod)
    {
        // The order of the two spread arrays fixes the output order: the named first group, then
        // the group with a default name.
        return unidadDeTrabajo.Ejecuta<AgrupacionFiltro[]>(() => [
            .. (AgrupacionFiltro[]) [ //DAMOS PRIORIDAD A LOS TIPOS Y NÚMERO DE ALBARÁN.
                new(AgrupacionPrimera, [
                    FiltroDeTipos(p_empgrupo_cod, p_emp_cod),
                    FiltroDeNumeros(p_empgrupo_cod, p_emp_cod),
                ]),
            ],
            .. (AgrupacionFiltro[]) [
                new (default, [ // SE DEJAN LOS CAMPOS DE FECHAS Y ORÍGENES COMO NORMALES.
                        FiltroDeFechas(),
                        FiltroDeSituacion(),
                        FiltroDeEstados(p_empgrupo_cod, p_emp_cod),
                        ..FiltroClasificaciones(p_empgrupo_cod, p_emp_cod),
                    ]),
                ],
        ]);
    }

    /// <summary>
    /// Reads page 1 of the types sorted by description. Example: 41 rows come back, so the format
    /// is Dropdownlist and 40 values are kept; 12 rows give Select with all 12.
    /// </summary>
    private AgrupacionFiltro.Filtro FiltroDeTipos(string p_empgrupo_cod, string p_emp_cod)
    {
        AgrupacionFiltro.Filtro.Valor[] v_valores =
            repositorio.DameTipos(
                p_empgrupo_cod: p_empgrupo_cod ,p_emp_cod: p_emp_cod ,p_cond: Condicion.Crea(),
                p_ord: Ordenacion.Crea("descrip:asc"),
                p_pagina: 1, p_pagina_longitud: ElementosBusquedaRapida + 1)
                .Select(p => new AgrupacionFiltro.Filtro.Valor(p.Cod, p.Descrip))
                .ToArray();

        // The 41st row is what tips the result to Dropdownlist, because the helper only compares
        // the count with 40.
        AgrupacionFiltro.Filtro.FiltrosAlbaranFormato v_formListaBusquedaRapida = DeterminaFormatoListaBusquedaRapida(v_valores.Length, ElementosBusquedaRapida);

        AgrupacionFiltro.Filtro.FiltrosAlbaranTipo v_tipo = AgrupacionFiltro.Filtro.FiltrosAlbaranTipo.Comienza;


        // The extra search field matches the start of the type description.
        AgrupacionFiltro.Filtro.OtrosCamposLista[] v_otrosCampos =
        [
            new AgrupacionFiltro.Filtro.OtrosCamposLista(
                "descrip",
                TipoDescrip,
                AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Comienza,
                ElementosBusquedaRapida,
                0)
        ];

        return new(
            CampoLista: "ggalbtip_cod",
            OtrosCampos: v_otrosCampos,
            Descripcion: Tipo,
            TipoAplicable: v_tipo,
            NDigitos: 8,
            Formato: v_formListaBusquedaRapida,
            Valores: [.. v_valores.Take(ElementosBusquedaRapida)]);
    }

    /// <summary>
    /// Reads page 1 of the delivery notes ordered by type and then number, so the first 40 span
    /// types in that order. The value is the bare number and the text joins type and number; type A
    /// with number 15 gives value "15" and text "A/15".
    /// </summary>
    private AgrupacionFiltro.Filtro FiltroDeNumeros(string p_empgrupo_cod, string p_emp_cod)
    {
        AgrupacionFiltro.Filtro.Valor[] v_valores =
            repositorioDeAlbaranes.DameListaAlbaranes(
                p_empgrupo_cod: p_empgrupo_cod ,p_emp_cod: p_emp_cod ,p_filtros: Condicion.Crea() ,
                p_orden: Ordenacion.Crea("ggalbtip_cod:asc,n_albaran:asc") ,
                p_pagina: 1 ,p_elementos: ElementosBusquedaRapida + 1)
                .Select(p => new AgrupacionFiltro.Filtro.Valor(p.N_albaran.ToString(), $"{p.Ggalbtip_cod}/{p.N_albaran}"))
                .ToArray();

        AgrupacionFiltro.Filtro.FiltrosAlbaranFormato v_formListaBusquedaRapida = DeterminaFormatoListaBusquedaRapida(v_valores.Length, ElementosBusquedaRapida);

        AgrupacionFiltro.Filtro.FiltrosAlbaranTipo v_tipo = AgrupacionFiltro.Filtro.FiltrosAlbaranTipo.Coincide;

        // This extra field has no field name and a length of 29.
        AgrupacionFiltro.Filtro.OtrosCamposLista[] v_otrosCampos =
        [
            new AgrupacionFiltro.Filtro.OtrosCamposLista(
                null,
                Albaran,
                AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Comienza,
                29,
                0)
        ];

        // CampoHijo links the number to the type field, since a number alone does not single out a
        // note across types.
        return new(
            CampoLista: "n_albaran",
            OtrosCampos: v_otrosCampos,
            Descripcion: Numero,
            TipoAplicable: v_tipo,
            NDigitos: 8,
            NDecim: 0,
            CampoHijo: "ggalbtip_cod",
            Formato: v_formListaBusquedaRapida,
            Valores: [.. v_valores.Take(ElementosBusquedaRapida)]);
    }

    /// <summary>
    /// A range filter on the note date with no extra fields, values or format.
    /// </summary>
    private static AgrupacionFiltro.Filtro FiltroDeFechas()
    {
        return new("f_albaran", null, Fecha, AgrupacionFiltro.Filtro.FiltrosAlbaranTipo.Rango);
    }

    /// <summary>
    /// The situation filter has two fixed values, S for historic and N for live, shown as a switch;
    /// no repository is read.
    /// </summary>
    private AgrupacionFiltro.Filtro FiltroDeSituacion()
    {
        return new(
                "hist_sn",
                [
                    new(null, SituacionDescrip, AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Comienza, ElementosBusquedaRapida, 0)
                ],
                Situacion,
                AgrupacionFiltro.Filtro.FiltrosAlbaranTipo.Comienza,
                NDigitos: 1,
                Formato: AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Switch,
                Valores:
                [
                    new("S", SituacionHistorica),
                    new("N", SituacionViva)
                ]);
    }

    /// <summary>
    /// Requests six states sorted by description. Five or fewer give Select and all are kept; six
    /// give Dropdownlist and only the first five are returned.
    /// </summary>
    private AgrupacionFiltro.Filtro FiltroDeEstados(string p_empgrupo_cod, string p_emp_cod)
    {
        AgrupacionFiltro.Filtro.Valor[] v_valores =
            repositorio.DameEstados(
                p_empgrupo_cod, p_emp_cod, p_cond: Condicion.Crea(), p_ord: Ordenacion.Crea("descrip:asc"), p_pagina: 1, p_pagina_longitud: Elementos + 1
            )
                .Select(p => new AgrupacionFiltro.Filtro.Valor(p.Cod, p.Descrip))
                .ToArray();

        AgrupacionFiltro.Filtro.FiltrosAlbaranFormato v_formLista =
            v_valores.Length <= Elementos ? AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Select : AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Dropdownlist;

        AgrupacionFiltro.Filtro.FiltrosAlbaranTipo v_tipo = AgrupacionFiltro.Filtro.FiltrosAlbaranTipo.Comienza;

        AgrupacionFiltro.Filtro.OtrosCamposLista[] v_otrosCampos =
            [
                new AgrupacionFiltro.Filtro.OtrosCamposLista(
                    "descrip",
                    EstadoDescrip,
                    AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Comienza,
                    ElementosBusquedaRapida,
                    0)
            ];

        return new(
            CampoLista: "ggestado_cod",
            OtrosCampos: v_otrosCampos,
            Descripcion: Estado,
            TipoAplicable: v_tipo,
            NDigitos: 4,
            Formato: v_formLista,
            Valores: [.. v_valores.Take(Elementos)]);
    }

    /// <summary>
    /// Equal counts still give Select, so with callers asking for limit + 1 rows only a full extra
    /// row yields Dropdownlist.
    /// </summary>
    private static AgrupacionFiltro.Filtro.FiltrosAlbaranFormato DeterminaFormatoListaBusquedaRapida(int p_elementosDisponibles, int p_elementosAMostrar)
    {
        AgrupacionFiltro.Filtro.FiltrosAlbaranFormato v_formListaBusquedaRapida;
        if (p_elementosDisponibles <= p_elementosAMostrar) v_formListaBusquedaRapida = AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Select;
        else v_formListaBusquedaRapida = AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Dropdownlist;
        return v_formListaBusquedaRapida;
    }

    /// <summary>
    /// All classification rows for the group and company are materialised into one array, because
    /// MapeaFiltros both groups them and searches them for parents.
    /// </summary>
    private AgrupacionFiltro.Filtro[] FiltroClasificaciones(string p_empgrupo_cod, string p_emp_cod)
    {
        return MapeaFiltros(
            [
                .. repositorio.DameLista(
            p_empgrupo_cod: p_empgrupo_cod,
            p_emp_cod: p_emp_cod
            )
        ]);
    }

    /// <summary>
    /// Yields one filter per distinct Ggclatip_cod, in the order each code first appears. The whole
    /// array is passed along so each group can look up its parent among all rows.
    /// </summary>
    private static AgrupacionFiltro.Filtro[] MapeaFiltros(IRepositorioDeFiltrosAlbaranCompra.Filtro[] p_filtros)
    {
        return [
            .. p_filtros
            .GroupBy(p => p.Ggclatip_cod, (p_ggclatip_cod, p_valores) =>
                CreaFiltro(p_filtros, p_valores)
            )];
    }

    private static AgrupacionFiltro.Filtro CreaFiltro(IRepositorioDeFiltrosAlbaranCompra.Filtro[] p_filtros, IEnumerable<IRepositorioDeFiltrosAlbaranCompra.Filtro> p_valores)
    {
        AgrupacionFiltro.Filtro.FiltrosAlbaranTipo v_tipoComienza = AgrupacionFiltro.Filtro.FiltrosAlbaranTipo.Comienza;
        AgrupacionFiltro.Filtro.FiltrosAlbaranTipo v_tipoCoincide = AgrupacionFiltro.Filtro.FiltrosAlbaranTipo.Coincide;
        AgrupacionFiltro.Filtro.FiltrosAlbaranFormato v_formLista = AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Buscador;
        
        // Type-level settings (field, description, digits, decimals, number flag and parent code)
        // are read from the first row of the group.
        var v_primerFiltro = p_valores.First();
        // The parent is the Campo of the first row whose classification type equals this group's
        // Ggclatip_pad. It stays null when no row matches.
        string? v_padre = p_filtros
            .Where(p_filtro => p_filtro.Ggclatip_cod == v_primerFiltro.Ggclatip_pad)
            .Select(p_filtro => p_filtro.Campo)
            .FirstOrDefault();

        // Counts the rows of this classification type. More than five gives Buscador, otherwise
        // Lista; for example, 6 rows become Buscador with 5 values returned.
        var v_hayMasDeElementos = p_valores.Count() > Elementos;
        if (p_valores.Any())
        {
            if (v_hayMasDeElementos)
            {
                v_formLista = AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Buscador;
            }
            else
            {
                v_formLista = AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Lista;
            }
        }
        else
        {
            v_formLista = AgrupacionFiltro.Filtro.FiltrosAlbaranFormato.Ninguno;
        }


        AgrupacionFiltro.Filtro.OtrosCamposLista[] v_otrosCampos =
        [
            new AgrupacionFiltro.Filtro.OtrosCamposLista(
                null,
                ClasifDescrip,
                AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Comienza,
                ElementosBusquedaRapida,
                0)
        ];

        // Arguments are positional. Num_sn "S" selects exact matching, anything else selects
        // prefix matching. Values pair each row's classification code with its description,
        // limited to the first five.
        return new(
            v_primerFiltro.Campo,
            v_otrosCampos,
            v_primerFiltro.Descripcion,
            v_primerFiltro.Num_sn == "S" ? v_tipoCoincide : v_tipoComienza,
            v_primerFiltro.N_digitos,
            v_primerFiltro.N_decim,
            v_padre,
            v_formLista,
            null,
            [.. p_valores.Select(p => new AgrupacionFiltro.Filtro.Valor(p.Ggclasif_cod, p.Descrip)).Take(Elementos)]);
    }
}
