/*
 * Builds the article filter list for a group and company code pair inside one unit-of-work call.
 * The result has two groupings. The first holds the article dropdown, fed by an indexed article
 * search. The second is untitled and holds fixed price, discount and availability filters,
 * followed by one filter for each classification type read from the filter repository.
 * Classification rows are grouped by type code, and a group's parent filter is found by looking up
 * its parent type code among all the rows.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Idiomas;
using Dalrazo.Modelos;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosArticuloDameLista;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosArticuloDameLista.AgrupacionFiltro;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Filtros;

/// <summary>
/// Registered as the scoped implementation of IFiltrosArticuloDameLista, so each
/// dependency-injection scope gets its own instance.
/// </summary>
[CasoDeUso(typeof(IFiltrosArticuloDameLista), ServiceLifetime.Scoped)]
public class FiltrosArticuloDameLista : IFiltrosArticuloDameLista
{
    private readonly IRepositorioDeFiltrosArticulo repositorioDeFiltros;
    private readonly IRepositorioDeArticulos repositorioDeArticulos;
    private readonly IRepositorioDeSeccionesAjustes repositorioDeSeccionesDeAjustes;
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly Dalrazo.Api.Abstracciones.B2B.Modelos.UsuarioDePeticion usuario;
    /// <summary>
    /// Maximum number of values sent for each classification filter; when a type has more values,
    /// its format becomes DesplegableMas.
    /// </summary>
    const int Elementos = 5;
    /// <summary>
    /// Size of the quick-search article list, also passed to every OtrosCamposLista entry built
    /// here.
    /// </summary>
    const int ElementosBusquedaRapida = 40;

    public FiltrosArticuloDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeFiltrosArticulo p_repositorioDeFiltros, IRepositorioDeSeccionesAjustes p_repositorioDeSeccionesAjustes,
        IRepositorioDeArticulos p_repositorioDeArticulos, UsuarioDePeticion p_usuario) {
        unidadDeTrabajo = p_unidadDeTrabajo;
        repositorioDeFiltros = p_repositorioDeFiltros;
        repositorioDeSeccionesDeAjustes = p_repositorioDeSeccionesAjustes;
        repositorioDeArticulos = p_repositorioDeArticulos;
        usuario = p_usuario;
    }

    public AgrupacionFiltro[] Ejecuta(string p_empgrupo_cod, string p_emp_cod) {
        // Every repository read runs inside this single unit-of-work delegate. The article
        // grouping comes first in the returned array, and the second grouping's filters keep the
        // order written here, with the classification filters spread in last.
        return unidadDeTrabajo.Ejecuta<AgrupacionFiltro[]>(() =>
            [FiltroArticulo(p_empgrupo_cod, p_emp_cod),
                new AgrupacionFiltro(
                    null
                    , [
                        FiltroPrecio(p_empgrupo_cod, p_emp_cod)
                        , FiltroDescuento()
                        , FiltroDisponibilidad()
                        , .. FiltroClasificaciones(p_empgrupo_cod, p_emp_cod)
                    ])]);
    }

    private Filtro[] FiltroClasificaciones(string p_empgrupo_cod, string p_emp_cod) {
        var v_filtros = repositorioDeFiltros.DameLista(p_empgrupo_cod, p_emp_cod);
        return MapeaFiltros(v_filtros.ToArray());
    }

    /// <summary>
    /// Availability is a fixed chip list with codes D, L and N and localized labels; nothing is
    /// read from storage.
    /// </summary>
    private Filtro FiltroDisponibilidad() {
        var v_disponibilidadOtros = new Filtro.OtrosCamposLista[]
            { new(null, Recursos.CasosDeUso.Filtros.FiltrosArticuloDameLista.DisponibilidadDescrip, Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Codigo, ElementosBusquedaRapida, 0) };
        return new Filtro("disponibilidad", v_disponibilidadOtros, Recursos.CasosDeUso.Filtros.FiltrosArticuloDameLista.Disponibilidad, Filtro.FiltrosArticuloTipo.Desplegable, null, null,
            null, Filtro.FiltrosArticuloFormato.Chips, null, [
                new Filtro.Valor("D", Recursos.CasosDeUso.Filtros.FiltrosArticuloDameLista.DisponibilidadDisponible),
                new Filtro.Valor("L", Recursos.CasosDeUso.Filtros.FiltrosArticuloDameLista.DisponibilidadLimitada),
                new Filtro.Valor("N", Recursos.CasosDeUso.Filtros.FiltrosArticuloDameLista.DisponibilidadNoDisponible)
            ]);
    }

    /// <summary>
    /// Discount is a from/to filter with 10 digits, 0 decimals and no predefined values.
    /// </summary>
    private Filtro FiltroDescuento() {
        return new Filtro("descuento", null, Recursos.CasosDeUso.Filtros.FiltrosArticuloDameLista.Descuento, Filtro.FiltrosArticuloTipo.DesdeHasta, 10, 0, null,
            Filtro.FiltrosArticuloFormato.Tablilla, null, null);
    }

    private Filtro FiltroPrecio(string p_empgrupo_cod, string p_emp_cod) {
        // The null-conditional chain leaves v_precio null when the "CATALOGO" section, its Filtros
        // object or the range is missing, so the price filter then has no initial range.
        var v_precio = this.repositorioDeSeccionesDeAjustes.DameValores<ValoresCatalogo>(p_empgrupo_cod, p_emp_cod, "CATALOGO")?.Filtros?.PrecioRango;
        return new Filtro("pr_precio", null, Recursos.CasosDeUso.Filtros.FiltrosArticuloDameLista.Precio, Filtro.FiltrosArticuloTipo.Rango, 10, 0, null,
            Filtro.FiltrosArticuloFormato.Tablilla, v_precio, null);
    }

    private AgrupacionFiltro FiltroArticulo(string p_empgrupo_cod, string p_emp_cod) {
        // Requests page 1 with ElementosBusquedaRapida + 1 = 41 rows sorted by description
        // ascending. The extra row only shows whether more articles exist than can be listed.
        var v_valores = repositorioDeArticulos.DameListaArticuloIndexa(p_empgrupo_cod, p_emp_cod, null, "L", Dalrazo.Filtros.Condicion.Crea(null), Dalrazo.Filtros.Ordenacion.Crea("gaart_des:asc")
            , 1, ElementosBusquedaRapida + 1);
        var v_valoresArticulo = v_valores.Select(p => new Filtro.Valor(p.Gaart_cod, p.Gaart_des)).ToArray();
        // For example, 41 rows gives 41 > 40, which selects SugerenciasCompletas; 40 or fewer rows
        // gives Sugerencias.
        var v_formatoValora = DeterminaFormatoListaBusquedaRapida(v_valoresArticulo.Length, ElementosBusquedaRapida);
        var v_otros = new Filtro.OtrosCamposLista[]
            { new("gaart_des", Recursos.CasosDeUso.Filtros.FiltrosArticuloDameLista.ArticuloDescrip, Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Codigo, ElementosBusquedaRapida, 0) };
        return new AgrupacionFiltro(Recursos.CasosDeUso.Filtros.FiltrosArticuloDameLista.AgrupacionPrimera,
        [
            new Filtro("gaart_cod", v_otros, Recursos.CasosDeUso.Filtros.FiltrosArticuloDameLista.Articulo, Filtro.FiltrosArticuloTipo.Desplegable, 20, 0, null
                , v_formatoValora, null, v_valoresArticulo.Take(ElementosBusquedaRapida).ToArray())
        ]);
    }

    private static Filtro.FiltrosArticuloFormato DeterminaFormatoListaBusquedaRapida(int p_elementosDisponibles, int p_elementosAMostrar) {
        return p_elementosDisponibles <= p_elementosAMostrar ? Filtro.FiltrosArticuloFormato.Sugerencias : Filtro.FiltrosArticuloFormato.SugerenciasCompletas;
    }

    private static Filtro[] MapeaFiltros(IRepositorioDeFiltrosArticulo.Filtro[] p_filtros) {
        // Each group is built together with the full row array, so a parent can be found in
        // another type's rows.
        var v_filtros = p_filtros
            .GroupBy(p => p.Gaclatip_cod, (p_gaclatip_cod, p_valores) => CreaFiltro(p_filtros, p_valores));
        return v_filtros.ToArray();
    }

    private static Filtro CreaFiltro(IRepositorioDeFiltrosArticulo.Filtro[] p_filtros, IEnumerable<IRepositorioDeFiltrosArticulo.Filtro> p_valores) {
        const Filtro.FiltrosArticuloTipo tipoPorDefectoPadre = Filtro.FiltrosArticuloTipo.DesplegableEtiqueta, tipoPorDefectoVacio = Filtro.FiltrosArticuloTipo.Desplegable;
        const Filtro.FiltrosArticuloFormato valoresPorDefectoFormato = Filtro.FiltrosArticuloFormato.Tablilla;
        // The row that comes first in the group supplies the field name, description, type flag,
        // digits and decimals for the whole filter.
        var v_primerFiltro = p_valores.First();
        // The parent is the Campo of the first row whose type code equals this type's
        // Gaclatip_pad; it is null when no row matches.
        var v_padreFiltro = p_filtros
            .Where(p_filtro => p_filtro.Gaclatip_cod == v_primerFiltro.Gaclatip_pad)
            .Select(p_filtro => p_filtro.Campo)
            .FirstOrDefault();
        // For example, 7 values gives 7 > 5, which selects DesplegableMas, and only the first 5
        // values are sent.
        var v_suspensivos = p_valores.Count() > Elementos;
        Filtro.FiltrosArticuloFormato v_formato;
        if (p_valores.Any()) {
            v_formato = v_suspensivos ? Filtro.FiltrosArticuloFormato.DesplegableMas : Filtro.FiltrosArticuloFormato.Desplegable;
        } else {
            v_formato = valoresPorDefectoFormato;
        }

        var v_otros = new Filtro.OtrosCamposLista[]
            { new(null, Recursos.CasosDeUso.Filtros.FiltrosArticuloDameLista.ClasifDescrip, Filtro.OtrosCamposLista.FiltrosAlbaranTipoOtros.Codigo, ElementosBusquedaRapida, 0) };

        // A Num_sn of "S" makes the filter DesplegableEtiqueta; any other value makes it
        // Desplegable. Values are pairs of classification code and description.
        return new Filtro(v_primerFiltro.Campo, v_otros, v_primerFiltro.Descripcion, v_primerFiltro.Num_sn == "S" ? tipoPorDefectoPadre : tipoPorDefectoVacio
            , v_primerFiltro.N_digitos, v_primerFiltro.N_decim, v_padreFiltro, v_formato, null
            , p_valores.Take(Elementos).Select(p => new Filtro.Valor(p.Gaclasif_cod, p.Descrip_art)).ToArray()
        );
    }

    /// <summary>
    /// Shape of the "CATALOGO" settings values as read by FiltroPrecio; only Filtros.PrecioRango is
    /// used.
    /// </summary>
    public class ValoresCatalogo {
        /// <summary>
        /// Filtros iniciales
        /// </summary>
        public ValoresFiltros Filtros { get; set; }

        /// <summary>
        /// PrecioRango is bound from the JSON name "precioRango" and is nullable, so an absent
        /// value stays null.
        /// </summary>
        public class ValoresFiltros {
            /// <summary>
            /// Rango precio inicial
            /// </summary>
            [JsonPropertyName("precioRango")]
            public float? PrecioRango { get; set; }
        }
    }
}
