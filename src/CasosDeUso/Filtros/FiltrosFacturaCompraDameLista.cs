/*
 * Builds the filter definitions that a purchase-invoice listing screen offers, for one company
 * within a company group. Ejecuta runs everything inside the unit of work and returns two groups:
 * a named first group with invoice-type and invoice-number filters, and an unnamed group with
 * date, situation and one filter per classification type. Type and number filters ask their
 * repository for one row more than they show, so the extra row tells whether the plain list fits
 * or the quick-search format is needed. Classification rows come back flat and are grouped by
 * classification type, each group becoming one filter.
 */
using System.Linq;
using System.Collections.Generic;
using Dalrazo.Bd.Servicios;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosFacturaCompraDameLista;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosFacturaCompraDameLista.AgrupacionFiltro;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosFacturaCompraDameLista.AgrupacionFiltro.Filtro;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosFacturaCompraDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista;
using static Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Filtros.FiltrosFacturaDameLista;
using Dalrazo.Filtros;
using Dalrazo.CasosDeUso.Atributos;
using Microsoft.Extensions.DependencyInjection;
using System;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Filtros
{
    /// <summary>
    /// Modulo de filtros
    /// </summary>
    [CasoDeUso(typeof(IFiltrosFacturaCompraDameLista), ServiceLifetime.Scoped)]
    public class FiltrosFacturaCompraDameLista : IFiltrosFacturaCompraDameLista
    {
        /// <summary>
        /// Supplies invoice types and the flat classification rows used by the classification
        /// filters.
        /// </summary>
        private readonly IRepositorioDeFiltrosFacturaCompra repositorioDeFiltrosFactura;
        /// <summary>
        /// Supplies invoices, read only to list their numbers in the number filter.
        /// </summary>
        private readonly IRepositorioDeFacturasCompra repositorioDeFacturas;
        /// <summary>
        /// Wraps the whole of Ejecuta, so every repository read happens through it.
        /// </summary>
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly UsuarioDePeticion usuario;

        /// <summary>
        /// For classification filters, the most values sent and the count above which the select
        /// format replaces the list box.
        /// </summary>
        private const int Elementos = 5;
        /// <summary>
        /// Quick-search limit: 5 * 8 = 40 values for the type and number filters.
        /// </summary>
        private const int ElementosBusquedaRapida = Elementos * 8;

        public FiltrosFacturaCompraDameLista(IUnidadDeTrabajo p_unidadDeTrabajo,
          IRepositorioDeFiltrosFacturaCompra repositorioDeFiltrosFactura,
          IRepositorioDeFacturasCompra repositorioDeFacturas,
          UsuarioDePeticion usuario)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorioDeFiltrosFactura = repositorioDeFiltrosFactura;
            this.repositorioDeFacturas = repositorioDeFacturas;
            this.usuario = usuario;
        }

        /// <summary>
        /// Para ejecutar el filtrado
        /// </summary>
        /// <param name="p_empgrupo_cod">Código de grupo de empresas</param>
        /// <param name="p_emp_cod">Código de empresa</param>
        /// <returns>Filtros</returns>
        public AgrupacionFiltro[] Ejecuta(string p_empgrupo_cod, string p_emp_cod)
        {
            // The first group is labelled AgrupacionPrimera; the second passes null as its label,
            // and its classification filters are appended after date and situation, so their count
            // depends on the data.
            return unidadDeTrabajo.Ejecuta(() => new[] {
            new AgrupacionFiltro(AgrupacionPrimera, new[]{FiltroDeTipos(p_empgrupo_cod, p_emp_cod), FiltroDeNumeros(p_empgrupo_cod, p_emp_cod)}) }
              .Concat(new[] { new AgrupacionFiltro(null, (new[] { FiltroDeFechas(), FiltroDeSituacion() }).Concat(FiltroClasificaciones(p_empgrupo_cod, p_emp_cod)).ToArray()) }).ToArray());
        }

        /// <summary>
        /// Determina el formato a usar según el número de elementos a mostrar en la consulta de búsqueda rápida.
        /// </summary>
        private static FiltrosFacturaFormato DeterminaFormatoListaBusquedaRapida(int p_elementosDisponibles, int p_elementosAMostrar)
        {
            // A count equal to the limit still counts as fitting: with a limit of 40, 40 rows give
            // Lista and 41 give Lista_Busqueda_Rapida.
            if (p_elementosDisponibles <= p_elementosAMostrar)
            {
                return FiltrosFacturaFormato.Lista;
            }
            else
            {
                return FiltrosFacturaFormato.Lista_Busqueda_Rapida;
            }
        }

        private Filtro FiltroDeTipos(string p_empgrupo_cod, string p_emp_cod)
        {
            // Asks for page 1 with 41 rows, sorted by description; only the 41st row's presence
            // matters, as it is cut by the Take below.
            var v_tipos = repositorioDeFiltrosFactura
                .DameTipos(p_empgrupo_cod, p_emp_cod, Condicion.Crea(null), Ordenacion.Crea("descrip:asc"), 1, ElementosBusquedaRapida + 1)
                .Select(p => new Filtro.Valor(p.Cod, p.Descrip)).ToArray();
            var v_formato = DeterminaFormatoListaBusquedaRapida(v_tipos.Length, ElementosBusquedaRapida);

            // The Take keeps at most 40 values, so the overflow row used to choose the format is
            // never sent.
            return new Filtro("factutipo_cod", new[] { new OtrosCamposLista("descrip", TipoDescrip, FiltrosFacturasTipoOtros.Descripcion, 20, 0) },
              Tipo, FiltrosFacturaTipo.Lista, 8, null, null, v_formato, null, v_tipos.Take(ElementosBusquedaRapida).ToArray());
        }

        private Filtro FiltroDeNumeros(string p_empgrupo_cod, string p_emp_cod)
        {
            // Sorted by type, then number, so numbers of the same type stay together; again one
            // row past the limit is fetched.
            var v_numeroFacturas = repositorioDeFacturas
                .DameListaFacturas(p_empgrupo_cod, p_emp_cod, Condicion.Crea(null), Ordenacion.Crea("factutipo_cod:asc,n_factura:asc"), 1, ElementosBusquedaRapida + 1)
                .Select(p => new Filtro.Valor(p.N_factura.ToString(), $"{p.Factutipo_cod}/{p.N_factura}")).ToArray();
            var v_formato = DeterminaFormatoListaBusquedaRapida(v_numeroFacturas.Length, ElementosBusquedaRapida);

            // "factutipo_cod" goes in the position that CreaFiltro fills with the parent field
            // name, tying this filter to the type filter's field.
            return new Filtro("n_factura", new[] { new OtrosCamposLista(null, Factura, FiltrosFacturasTipoOtros.Descripcion, 29, 0) },
                Numero, FiltrosFacturaTipo.Numero, 8, 0, "factutipo_cod", v_formato, null, v_numeroFacturas.Take(ElementosBusquedaRapida).ToArray());
        }

        private static Filtro FiltroDeFechas()
        {
            // Uses the short constructor: no extra columns and no values.
            return new Filtro("f_factura", null, Fecha, FiltrosFacturaTipo.Fecha);
        }

        private Filtro FiltroDeSituacion()
        {
            var v_otrosCampos = new[] { new OtrosCamposLista(null, SituacionDescrip, FiltrosFacturasTipoOtros.Descripcion, 20, 0) };
            // "S" is offered as historic and "N" as live, shown as checkboxes over the hist_sn
            // field with length 1.
            var v_valores = new[] { new Filtro.Valor("S", SituacionHistorica), new Filtro.Valor("N", SituacionViva) };
            return new Filtro("hist_sn", v_otrosCampos, Situacion, FiltrosFacturaTipo.Lista, 1, null, null, FiltrosFacturaFormato.Checkbox, null, v_valores);
        }

        private Filtro[] FiltroClasificaciones(string p_empgrupo_cod, string p_emp_cod)
        {
            // Reads all classification rows for the company, then turns them into one filter per
            // classification type.
            return MapeaFiltros(repositorioDeFiltrosFactura.DameLista(p_empgrupo_cod, p_emp_cod).ToArray());
        }

        private static Filtro[] MapeaFiltros(IRepositorioDeFiltrosFacturaCompra.Filtro[] p_filtros)
        {
            // The whole array is passed along with each group, so a filter can look up its parent
            // type among all rows, not just its own group.
            return p_filtros.GroupBy(p => p.Ggclatip_cod,
              (p_ggclatip_cod, p_valores) => CreaFiltro(p_filtros, p_valores)).ToArray();
        }

        private static Filtro CreaFiltro(IRepositorioDeFiltrosFacturaCompra.Filtro[] p_filtros, IEnumerable<IRepositorioDeFiltrosFacturaCompra.Filtro> p_valores)
        {
            var v_tipo = FiltrosFacturaTipo.Numero;
            var v_tipoLista = FiltrosFacturaTipo.Lista;
            var v_formato = FiltrosFacturaFormato.Select;

            // Field, label, digits, decimals and the numeric flag all come from the group's first
            // row.
            var v_primerFiltro = p_valores.First();
            // Finds the field of any row whose type code matches this group's parent code; when no
            // row matches, the parent name is null.
            var v_nombrePadre = p_filtros.Where(p_filtro => p_filtro.Ggclatip_cod == v_primerFiltro.Ggclatip_pad).Select(p_filtro => p_filtro.Campo).FirstOrDefault();
            var v_esNumerico = v_primerFiltro.Num_sn == "S";
            // With 7 rows in a group this is true and the format becomes Select; with 5 or fewer
            // it becomes List_Box.
            var v_tieneMasDe5Elementos = p_valores.Count() > Elementos;

            if (p_valores.Any())
            {
                if (v_tieneMasDe5Elementos)
                {
                    v_formato = FiltrosFacturaFormato.Select;
                }
                else
                {
                    v_formato = FiltrosFacturaFormato.List_Box;
                }
            }
            else
            {
                v_formato = FiltrosFacturaFormato.Numero;
            }

            var v_otrosCampos = (new[] {
            new OtrosCamposLista(null, ClasifDescrip, FiltrosFacturasTipoOtros.Descripcion, 20, 0)
            });

            var v_campo = v_primerFiltro.Campo;

            // Numeric classifications ("S" in Num_sn) get the Numero type, the rest Lista; only
            // the group's first 5 values are sent, in the order the repository returned them.
            return new Filtro(
                v_campo,
                v_otrosCampos,
                v_primerFiltro.Descripcion,
                v_esNumerico ? v_tipo : v_tipoLista,
                v_primerFiltro.N_digitos,
                v_primerFiltro.N_decim,
                v_nombrePadre,
                v_formato,
                null,
                p_valores.Select(p => new Filtro.Valor(p.Ggclasif_cod, p.Descrip)).Take(Elementos).ToArray());
        }
    }
}
