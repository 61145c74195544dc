/*
 * Builds the description of the filter panel for purchase order lists. Ejecuta calls one builder
 * per filter inside a single unit-of-work call and puts the results into two groupings. The first
 * grouping carries a resource title and holds the order type and order number filters. The second
 * has no title and holds date, situation, state and one filter per classification type. For lookup
 * filters, the number of rows read decides the display format, and only up to a fixed limit of
 * values is sent. A classification's parent type becomes a dependency on that parent's field.
 */
using System;
using System.Linq;

using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IFiltrosPedidoCompraDameLista;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Filtros;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;
using Microsoft.Extensions.DependencyInjection;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Filtros
{
    /// <summary>
    /// The attribute registers this class as the scoped implementation of
    /// IFiltrosPedidoCompraDameLista.
    /// </summary>
    [CasoDeUsoAttribute(typeof(IFiltrosPedidoCompraDameLista), ServiceLifetime.Scoped)]
    public class FiltrosPedidoCompraDameLista : IFiltrosPedidoCompraDameLista
    {
        /// <summary>
        /// Limit for state and classification values: at most this many are sent, and more than
        /// this changes the format.
        /// </summary>
        private const int Elementos = 5;
        /// <summary>
        /// Limit for order types and order numbers, also passed as the last argument of several
        /// OtrosCamposLista description columns.
        /// </summary>
        private const int ElementosBusquedaRapida = 40;

        private readonly IRepositorioDeFiltrosPedidoCompra repositorio;
        private readonly IRepositorioDePedidosCompra repositorioDePedidos;
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly UsuarioDePeticion usuario;

        public FiltrosPedidoCompraDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeFiltrosPedidoCompra repositorio, IRepositorioDePedidosCompra repositorioDePedidos, UsuarioDePeticion usuario)
        {
            unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
            this.repositorioDePedidos = repositorioDePedidos;
            this.usuario = usuario;
        }

        /// <summary>
        /// Every repository read runs inside the lambda given to unidadDeTrabajo.Ejecuta. The
        /// builders run in array order: types, numbers, dates, situation, states, then
        /// classifications. The second group holds three fixed filters plus one per classification
        /// type found.
        /// </summary>
        public AgrupacionFiltro[] Ejecuta(string p_empgrupo_cod, string p_emp_cod)
        {
            return unidadDeTrabajo.Ejecuta(() => new AgrupacionFiltro[]
                {
                    new AgrupacionFiltro(Recursos.CasosDeUso.Filtros.FiltrosPedidoCompraDameLista.AgrupacionPrimera, new []{ FiltroDeTipos(p_empgrupo_cod, p_emp_cod), FiltroDeNumeros(p_empgrupo_cod, p_emp_cod) })
                }.ToArray()
                .Concat(new AgrupacionFiltro[]
                {
                    new AgrupacionFiltro(default, new[] { FiltroDeFechas(), FiltroDeSituacion(), FiltroDeEstados(p_empgrupo_cod, p_emp_cod) }
                        .Concat(FiltroClasificaciones(p_empgrupo_cod, p_emp_cod)).ToArray())
                }).ToArray());
        }

        /// <summary>
        /// The count passed in comes from a read of one extra row. With a limit of 40, a count of
        /// 40 or less gives BusquedaRapida_Lista and a count of 41 gives BusquedaRapida_Combo.
        /// </summary>
        private static AgrupacionFiltro.Filtro.FiltrosPedidoFormato DeterminaFormatoListaBusquedaRapida(int p_elementosDisponibles, int p_elementosAMostrar)
        {
            return p_elementosDisponibles <= p_elementosAMostrar ? AgrupacionFiltro.Filtro.FiltrosPedidoFormato.BusquedaRapida_Lista : AgrupacionFiltro.Filtro.FiltrosPedidoFormato.BusquedaRapida_Combo;
        }

        private AgrupacionFiltro.Filtro FiltroDeTipos(string p_empgrupo_cod, string p_emp_cod)
        {
            // Asks for one row beyond ElementosBusquedaRapida, sorted by description, so that 41
            // rows signal more types than can be listed. The Take below drops that extra row.
            var v_valores = repositorio.DameTiposPedido(p_empgrupo_cod, p_emp_cod, Condicion.Crea(), Ordenacion.Crea("descrip:asc"), 
                1, ElementosBusquedaRapida + 1)
                .Select(p => new AgrupacionFiltro.Filtro.Valor(p.Cod, p.Descrip)).ToArray();
            var v_formatoRapida = DeterminaFormatoListaBusquedaRapida(v_valores.Length, ElementosBusquedaRapida);

            return new AgrupacionFiltro.Filtro("ggpedtip_cod", new[]
                {
                    new AgrupacionFiltro.Filtro.OtrosCamposLista("descrip", Recursos.CasosDeUso.Filtros.FiltrosPedidoCompraDameLista.TipoDescrip, AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros.Texto, ElementosBusquedaRapida)
                },
                Recursos.CasosDeUso.Filtros.FiltrosPedidoCompraDameLista.Tipo, AgrupacionFiltro.Filtro.FiltrosPedidoTipo.Texto, 8, default, default, 
                v_formatoRapida, valores: v_valores.Take(ElementosBusquedaRapida).ToArray());
        }

        private AgrupacionFiltro.Filtro FiltroDeNumeros(string p_empgrupo_cod, string p_emp_cod)
        {
            // Orders are sorted by type, then by number. Each value's key is the number alone,
            // while its label joins type and number, so type A with number 12 gives key 12 and
            // label A/12. The same 41-row probe as for types chooses list or combo.
            var v_valores = repositorioDePedidos.DameListaPedidos(p_empgrupo_cod, p_emp_cod, Condicion.Crea(), Ordenacion.Crea("ggpedtip_cod:asc,n_pedido:asc"),
                1, ElementosBusquedaRapida + 1).Select(p => new AgrupacionFiltro.Filtro.Valor(p.N_pedido.ToString(), $"{p.Ggpedtip_cod}/{p.N_pedido}")).ToArray();
            var v_formatoRapida = DeterminaFormatoListaBusquedaRapida(v_valores.Length, ElementosBusquedaRapida);

            // Typed Numero with 0 decimals. ggpedtip_cod goes in the slot where CreaFiltro puts a
            // parent field, which ties this filter to the order type filter's field.
            return new AgrupacionFiltro.Filtro("n_pedido", new[]
                {
                    new AgrupacionFiltro.Filtro.OtrosCamposLista(default, Recursos.CasosDeUso.Filtros.FiltrosPedidoCompraDameLista.Pedido, AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros.Texto,
                        29)
                },
                Recursos.CasosDeUso.Filtros.FiltrosPedidoCompraDameLista.Numero, AgrupacionFiltro.Filtro.FiltrosPedidoTipo.Numero, 8, 0, 
                "ggpedtip_cod", v_formatoRapida, valores: v_valores.Take(ElementosBusquedaRapida).ToArray());
        }

        private static AgrupacionFiltro.Filtro FiltroDeFechas()
        {
            // Date filter on f_ped with no extra columns and no value list, so it needs no
            // repository read.
            return new AgrupacionFiltro.Filtro("f_ped", default, Recursos.CasosDeUso.Filtros.FiltrosPedidoCompraDameLista.Fecha, AgrupacionFiltro.Filtro.FiltrosPedidoTipo.Fecha);
        }

        private AgrupacionFiltro.Filtro FiltroDeSituacion()
        {
            // Fixed two-value filter on hist_sn: S for historical and N for live orders, with
            // length 1 and the MarcaDiscriminacion format.
            return new AgrupacionFiltro.Filtro(
                "hist_sn",
                new[] { new AgrupacionFiltro.Filtro.OtrosCamposLista(default, Recursos.CasosDeUso.Filtros.FiltrosPedidoCompraDameLista.SituacionDescrip, AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros.Texto, 20) },
                Recursos.CasosDeUso.Filtros.FiltrosPedidoCompraDameLista.Situacion, AgrupacionFiltro.Filtro.FiltrosPedidoTipo.Texto, 1, default, default, 
                AgrupacionFiltro.Filtro.FiltrosPedidoFormato.MarcaDiscriminacion, valores: new AgrupacionFiltro.Filtro.Valor[]{ new ("S", Recursos.CasosDeUso.Filtros.FiltrosPedidoCompraDameLista.SituacionHistorica), new ("N", Recursos.CasosDeUso.Filtros.FiltrosPedidoCompraDameLista.SituacionViva) });
        }

        private AgrupacionFiltro.Filtro FiltroDeEstados(string p_empgrupo_cod, string p_emp_cod)
        {
            // Same one-extra probe as the order types, against Elementos: up to 6 states are read
            // and at most 5 are shown. Six rows means a dropdown.
            var v_valores = repositorio.DameEstados(p_empgrupo_cod, p_emp_cod, Condicion.Crea(), Ordenacion.Crea("descrip:asc"), 1, 
                Elementos + 1).Select(p => new AgrupacionFiltro.Filtro.Valor(p.Cod, p.Descrip)).ToArray();
            // This limit, the Take below and the page size above all use Elementos, so the format
            // matches the values sent.
            var v_formatoRapida = v_valores.Length <= Elementos ? AgrupacionFiltro.Filtro.FiltrosPedidoFormato.BusquedaRapida_Lista : AgrupacionFiltro.Filtro.FiltrosPedidoFormato.BusquedaRapida_Combo;

            // The description column receives ElementosBusquedaRapida as its last argument, while
            // the value list is cut to Elementos.
            return new AgrupacionFiltro.Filtro("ggestado_cod", new[]
                {
                    new AgrupacionFiltro.Filtro.OtrosCamposLista("descrip", Recursos.CasosDeUso.Filtros.FiltrosPedidoCompraDameLista.EstadoDescrip, AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros.Texto, ElementosBusquedaRapida)
                },
                Recursos.CasosDeUso.Filtros.FiltrosPedidoCompraDameLista.Estado, AgrupacionFiltro.Filtro.FiltrosPedidoTipo.Texto, 4, default, default, 
                v_formatoRapida, valores: v_valores.Take(Elementos).ToArray());
        }

        /// <summary>
        /// Reads every classification row for the company in one call and passes the whole array
        /// on, because parent links are resolved against all rows.
        /// </summary>
        private AgrupacionFiltro.Filtro[] FiltroClasificaciones(string p_empgrupo_cod, string p_emp_cod) => MapeaFiltros(repositorio.DameListaClatip(p_empgrupo_cod, p_emp_cod).ToArray());

        /// <summary>
        /// Produces one filter per distinct Ggclatip_cod, in the order each type first appears. The
        /// full array travels with each group so CreaFiltro can find the parent type.
        /// </summary>
        private static AgrupacionFiltro.Filtro[] MapeaFiltros(IRepositorioDeFiltrosPedidoCompra.Filtro[] p_filtros) 
            => p_filtros.GroupBy(p => p.Ggclatip_cod, (p_ggclatip_cod, p_valores) => CreaFiltro(p_filtros, p_valores)).ToArray();

        private static AgrupacionFiltro.Filtro CreaFiltro(IRepositorioDeFiltrosPedidoCompra.Filtro[] p_filtros, System.Collections.Generic.IEnumerable<IRepositorioDeFiltrosPedidoCompra.Filtro> p_valores)
        {
            // The group's first row supplies the field, title, numeric flag, digits and decimals;
            // the other rows only add values.
            var v_primerFiltro = p_valores.First();
            // Finds the parent by matching this type's Ggclatip_pad against Ggclatip_cod across
            // all rows, and takes the first match's Campo as the dependency. If no row matches,
            // the dependency is null.
            var v_dependencia = p_filtros.Where(p_filtro => p_filtro.Ggclatip_cod == v_primerFiltro.Ggclatip_pad).Select(p_filtro => p_filtro.Campo).FirstOrDefault();
            // More than Elementos rows selects Baja_Linea below, for example 7 rows against a
            // limit of 5; 5 or fewer selects Lista.
            bool v_hayQueProgramarCarga = p_valores.Count() > Elementos;
            AgrupacionFiltro.Filtro.FiltrosPedidoFormato formato = AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Baja_Linea;

            if (p_valores.Any())
            {
                if (v_hayQueProgramarCarga)
                {
                    formato = AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Baja_Linea;
                }
                else
                {
                    formato = AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Lista;
                }
            }
            else
            {
                formato = AgrupacionFiltro.Filtro.FiltrosPedidoFormato.Linea;
            }

            // Num_sn equal to S makes the filter Numero and any other value makes it Texto. Values
            // are capped at Elementos, so a group of 7 sends only its first 5.
            return new AgrupacionFiltro.Filtro(
                v_primerFiltro.Campo,
                new[] { new AgrupacionFiltro.Filtro.OtrosCamposLista(default, Recursos.CasosDeUso.Filtros.FiltrosPedidoCompraDameLista.ClasifDescrip, AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosPedidoTipoOtros.Texto, ElementosBusquedaRapida) },
                v_primerFiltro.Descripcion, v_primerFiltro.Num_sn == "S" ? AgrupacionFiltro.Filtro.FiltrosPedidoTipo.Numero : AgrupacionFiltro.Filtro.FiltrosPedidoTipo.Texto,
                v_primerFiltro.N_digitos, v_primerFiltro.N_decim, v_dependencia, formato, valores: p_valores.Select(p => new AgrupacionFiltro.Filtro.Valor(p.Ggclasif_cod, p.Descrip)).Take(Elementos).ToArray());
        }
    }
}
