/*
 * Builds the set of filter definitions offered for a client's consumption data, split into two
 * groupings. Ejecuta runs everything inside the unit of work. The first grouping, labelled
 * AgrupacionPrimera, holds only the article filter. The second grouping has no label and holds the
 * date filter, the fixed availability filter, and one filter per classification type read from the
 * filters repository. Article values are capped at the quick-search size, and classification
 * values at a smaller size. Each filter's display format is chosen from how many values exist.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using static Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Filtros.FiltrosConsumosClienteDameLista;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;
using Microsoft.Extensions.DependencyInjection;
using System.Collections.Generic;
using System.Linq;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Filtros;

/// <summary>
/// The attribute names the interface this class is exposed as and a scoped service lifetime.
/// </summary>
[CasoDeUso(typeof(IFiltrosConsumoClienteDameLista), ServiceLifetime.Scoped)]
public class FiltrosConsumoClienteDameLista : IFiltrosConsumoClienteDameLista
{
    #region Ctor
    /// <summary>
    /// Supplies the classification rows that FiltroClasificaciones groups into one filter per
    /// classification type.
    /// </summary>
    private readonly IRepositorioDeFiltrosConsumosCliente repositorio;
    private readonly IRepositorioDeArticulos repositorioDeArticulos;
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly UsuarioDePeticion usuario;

    public FiltrosConsumoClienteDameLista(IUnidadDeTrabajo p_unidadDeTrabajo,
                                          IRepositorioDeFiltrosConsumosCliente p_repositorio,
                                          IRepositorioDeArticulos p_repositorioDeArticulos,
                                          UsuarioDePeticion p_usuario)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        repositorio = p_repositorio;
        repositorioDeArticulos = p_repositorioDeArticulos;
        usuario = p_usuario;
    }
    #endregion

    #region IFiltrosConsumoClienteDameLista;
    /// <summary>
    /// Elementos (5) caps the values sent per classification filter and is the threshold between
    /// Dropdown and Busqueda. ElementosBusquedaRapida (40) caps the article values and is the size
    /// carried in every OtrosCamposLista entry.
    /// </summary>
    const int Elementos = 5;
    const int ElementosBusquedaRapida = Elementos * 8;
    public IFiltrosConsumoClienteDameLista.AgrupacionFiltro[] Ejecuta(string p_empgrupo_cod, string p_emp_cod)
    {
        // Both repository reads, articles and classifications, happen inside the delegate handed
        // to the unit of work, so they run under it rather than before it.
        return unidadDeTrabajo.Ejecuta(() =>
        {
            // Order is fixed. The first grouping contains only the article filter. The second
            // lists dates, then availability, then each classification filter in the order
            // MapeaFiltros yields them.
            return Enumerable.ToArray(Enumerable.Concat(Enumerable.ToArray(new IFiltrosConsumoClienteDameLista.AgrupacionFiltro[]
        {
                new(AgrupacionPrimera, Enumerable.ToArray([FiltroDeArticulos(p_empgrupo_cod, p_emp_cod)])),
        }), new IFiltrosConsumoClienteDameLista.AgrupacionFiltro[]
        {
                new(null,
                    Enumerable.ToArray(Enumerable.Concat([FiltroDeFechas(),
                                                        FiltrosDisponibilidad()],
                                                        FiltroClasificaciones(p_empgrupo_cod,
                                                                              p_emp_cod)))),
        }));
        });
    }

    /// <summary>
    /// Callers pass the number of rows fetched and the number that will be shown. Fetching one row
    /// more than is shown lets this comparison detect extra rows. For example, 41 fetched against
    /// 40 shown gives ConMasElementos, while 40 or fewer gives DropdownBusquedaRapida.
    /// </summary>
    static IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosFormato DeterminaFormatoListaBusquedaRapida(int p_elementosDisponibles, int p_elementosAMostrar)
    {
        if (p_elementosDisponibles <= p_elementosAMostrar)
            return IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosFormato.DropdownBusquedaRapida;
        else
            return IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosFormato.DropdownBusquedaRapidaConMasElementos;
    }
    #endregion

    #region Filtros
    IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro FiltroDeArticulos(string p_empgrupo_cod, string p_emp_cod)
    {
        // Requests page 1 with ElementosBusquedaRapida + 1 = 41 rows, sorted by gaart_des
        // ascending. The extra row only reveals that more articles exist and is dropped by the
        // Take below.
        var v_resultado = Enumerable.ToArray(Enumerable.Select(repositorioDeArticulos.DameListaArticuloIndexa(p_empgrupo_cod, p_emp_cod, null, "L", Condicion.Crea(null),
                                                                                                              p_orden: Ordenacion.Crea("gaart_des:asc"),
                                                                                                              p_pagina: 1, p_elementos: ElementosBusquedaRapida + 1), p => new IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.Valor(p.Gaart_cod, p.Gaart_des)));
        var v_resultadoDeterminaFormatoListaBusquedaRapida = DeterminaFormatoListaBusquedaRapida(v_resultado.Length, ElementosBusquedaRapida);
        // The single extra field targets gaart_des with the Where type and the quick-search size,
        // pairing the code filter with a search on the description.
        var v_otros = new[]
        {
            new IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista(
                "gaart_des",
                GaartDescrip,
                IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosConsumoTipoOtros.Where,
                ElementosBusquedaRapida,
                0)
        };
        // The values 20 and 0 sit in the positions that CreaFiltro fills with N_digitos and
        // N_decim. valores keeps at most 40 entries even when 41 rows were read.
        return new IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro(
            campo: "gaart_cod", otros: v_otros,
            descripcion: Gaart_cod,
            IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosTipo.Text, 20, 0, null,
            v_resultadoDeterminaFormatoListaBusquedaRapida, null, valores: Enumerable.ToArray(Enumerable.Take(v_resultado, ElementosBusquedaRapida)));
    }

    /// <summary>
    /// The date filter has no values, no extra fields and format Ninguno; only its type
    /// distinguishes it.
    /// </summary>
    static IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro FiltroDeFechas()
    {
        return new IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro("fecha", otros: null, descripcion: Fecha, IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosTipo.MultipleDateRangePicker, null, null, null, IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosFormato.Ninguno, null, null);
    }


    /// <summary>
    /// Availability values are three fixed codes paired with their labels and are not read from any
    /// repository. Its extra field has a null campo.
    /// </summary>
    IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro FiltrosDisponibilidad()
    {
        var v_tipo = IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosTipo.Text;
        var v_otros = new IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista[]
        {
            new IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista(
                null,
                DisponibilidadDescrip,
                IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosConsumoTipoOtros.Where,
                ElementosBusquedaRapida,
                0)
        };
        var v_formato = IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosFormato.Lista;
        var v_valores = new IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.Valor[]
        {
            new("D", DisponibilidadDisponible),
            new("L", DisponibilidadLimitada),
            new("N", DisponibilidadNoDisponible),
        };
        return new IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro("disponibilidad", v_otros, Disponibilidad, v_tipo,
                                                                           null, null, null, v_formato, null,
                                                                           v_valores);
    }
    #endregion

    #region Filtros de clasificación
    /// <summary>
    /// The repository result is materialized once because MapeaFiltros both groups it and passes
    /// the whole array to CreaFiltro for parent lookups, which enumerates it again for every group.
    /// </summary>
    IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro[] FiltroClasificaciones(string p_empgrupo_cod, string p_emp_cod)
    {
        var v_resultado = Enumerable.ToArray(repositorio.DameLista(p_empgrupo_cod, p_emp_cod));
        return MapeaFiltros(v_resultado);
    }

    /// <summary>
    /// Produces one filter per distinct Ggclatip_cod. GroupBy keeps groups in the order their first
    /// row appears, so output order follows repository order. The group key is not used; the full
    /// array is passed along so each group can resolve its parent type.
    /// </summary>
    IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro[] MapeaFiltros(IRepositorioDeFiltrosConsumosCliente.Filtro[] p_filtros)
    {
        return Enumerable.ToArray<IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro>(
            Enumerable.GroupBy(p_filtros, p => p.Ggclatip_cod, (p_ggclatip_cod, p_valores) => CreaFiltro(p_filtros, p_valores)));
    }

    static IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro CreaFiltro(IRepositorioDeFiltrosConsumosCliente.Filtro[] p_filtros, IEnumerable<IRepositorioDeFiltrosConsumosCliente.Filtro> p_valores)
    {
        // A Num_sn of "S" yields Select, and any other value, including null, yields Text.
        var v_tipoSi = IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosTipo.Select; //S -> select
        var v_tipoNo = IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosTipo.Text; //N -> text
        var v_formato = IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosFormato.Busqueda;

        // Only the group's first row supplies campo, descripcion, type, digit count and decimal
        // count; differing values in later rows of the same type are ignored.
        var v_primerFiltro = Enumerable.First(p_valores);
        // The parent label is the Campo of the first row anywhere in the full list whose
        // Ggclatip_cod equals this group's Ggclatip_pad. It is null when no row matches.
        var v_etiquetaPadre = Enumerable.FirstOrDefault(Enumerable.Select(Enumerable.Where(p_filtros, p_filtro => p_filtro.Ggclatip_cod == v_primerFiltro.Ggclatip_pad), p_filtro => p_filtro.Campo));

        // The format depends on group size: a type with 12 rows gets Busqueda, and one with 5 or
        // fewer gets Dropdown.
        var v_masDeCincoElementos = Enumerable.Count(p_valores) > Elementos;
        if (Enumerable.Any(p_valores))
        {
            if (v_masDeCincoElementos)
                v_formato = IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosFormato.Busqueda;
            else
                v_formato = IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosFormato.Dropdown;
        }
        else
            v_formato = IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.FiltrosConsumosFormato.Ninguno;
        var v_otros = new[]
        {
            new IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista(
                null,
                ClasifDescrip,
                IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosConsumoTipoOtros.Where,
                ElementosBusquedaRapida,
                0)
        };
        // Values are cut to the first Elementos rows. A type with 12 rows therefore sends only 5
        // values while its format is Busqueda.
        return new IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro(
            campo: v_primerFiltro.Campo, otros: v_otros,
            descripcion: v_primerFiltro.Descripcion,
            (v_primerFiltro.Num_sn == "S") ? v_tipoSi : v_tipoNo,
            v_primerFiltro.N_digitos, v_primerFiltro.N_decim, v_etiquetaPadre,
            v_formato, null, valores: Enumerable.ToArray(Enumerable.Take(Enumerable.Select(p_valores, p => new IFiltrosConsumoClienteDameLista.AgrupacionFiltro.Filtro.Valor(p.Ggclasif_cod, p.Descrip)), Elementos)));
    }
    #endregion
}
