/*
 * Builds the filter descriptors for a sales-invoice due-date screen, returned as four groups in a
 * fixed order, with every repository read made inside one unit-of-work call. Each list-backed
 * filter asks its repository for the first page with one row more than it will show. Whether that
 * extra row arrives decides between a plain dropdown and a quick-search list, and the values are
 * then cut back to the limit. Client and business-name filters are added only when the request
 * user's profile is "A". Date and amount filters carry no values, and the situation filter has two
 * fixed ones. FiltroClasificaciones, MapeaFiltros and CreaFiltro turn classification rows into one
 * filter per classification type.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Filtros;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Filtros;

[CasoDeUso(typeof(IFiltrosVencimientoFacturaVentaDameLista), ServiceLifetime.Scoped)]
public class FiltrosVencimientoFacturaVentaDameLista : IFiltrosVencimientoFacturaVentaDameLista
{
    /// <summary>
    /// Display limit for the estados and classification filters. A source with up to 5 values gets
    /// a short list, and one with more gets a search format, with only 5 values sent.
    /// </summary>
    const int Elementos = 5;
    /// <summary>
    /// Display limit for the client, business-name, invoice-type and invoice-number filters. Their
    /// repositories are asked for 41 rows, so a 41st row shows that more exist than can be listed.
    /// </summary>
    const int ElementosBusquedaRapida = 40;

    readonly private IRepositorioDeFiltrosVencimientosFacturaVenta repositorioFiltrosVencimientos; 
    readonly private IRepositorioDeFiltrosFacturaVenta repositorioFiltrosFactura;
    readonly private IRepositorioDeFacturasVenta repositorioFactura;
    readonly private IRepositorioDeClientes repositorioDeClientes; 
    readonly private IRepositorioDeRsociales repositorioDeRsociales; 
    readonly private IUnidadDeTrabajo unidadDeTrabajo; 
    /// <summary>
    /// Request user: its Perfil decides whether the client and business-name filters are included.
    /// Its Usrnom_cod, Perfil and Xxx_cod are also passed to the client query.
    /// </summary>
    readonly private UsuarioDePeticion usuario;


    public FiltrosVencimientoFacturaVentaDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeFiltrosVencimientosFacturaVenta p_repositorioVencimientos, IRepositorioDeFiltrosFacturaVenta p_repositorioFiltrosFactura, IRepositorioDeClientes p_repositorioDeClientes, IRepositorioDeRsociales p_repositorioDeRsociales, IRepositorioDeFacturasVenta p_repositorioFactura, UsuarioDePeticion usuario)
    {
        this.unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorioFiltrosVencimientos = p_repositorioVencimientos;
        this.repositorioFiltrosFactura = p_repositorioFiltrosFactura;
        this.repositorioDeClientes = p_repositorioDeClientes;
        this.repositorioDeRsociales = p_repositorioDeRsociales;
        this.repositorioFactura = p_repositorioFactura;
        this.usuario = usuario;
    }

    /// <summary>
    /// Wraps the whole build in unidadDeTrabajo.Ejecuta so all repository reads share one unit of
    /// work. The groups are built in order, so the filters in each array keep that order, and the
    /// fourth group is created with a null title.
    /// </summary>
    public IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro[] Ejecuta(string p_empgrupo_cod, string p_emp_cod)
    {
        return unidadDeTrabajo.Ejecuta(() =>
        {
            return

        new IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro[]
        {
            new (
                FiltrosVencimientoFacturaDameLista.AgrupacionPrimera,
                [
                    ..(usuario.Perfil == "A" ? [
                    FiltroDeClientes(p_empgrupo_cod, p_emp_cod),
                    FiltroDeRazonesSociales(p_empgrupo_cod,p_emp_cod)
                    ] : System.Array.Empty<IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro>()),
                    FiltroDeTipos(p_empgrupo_cod, p_emp_cod),
                    FiltroDeNumeros(p_empgrupo_cod, p_emp_cod)
                ]
            ),
            new (
                FiltrosVencimientoFacturaDameLista.AgrupacionSegunda,
                [
                    FiltroDeFechaFactura(),
                    FiltroDeFechaVencimiento()
                ]
            ),
            new (
                FiltrosVencimientoFacturaDameLista.AgrupacionTercera,
                [
                    FiltroDeImporteVcto(),
                    FiltroDeImportePdte()
                ]
            ),
            new (
                null,
                [
                    FiltroDeSituacion(),
                    FiltroDeEstados(p_empgrupo_cod, p_emp_cod)
                ]
            )
        };
        });
    }



    /// <summary>
    /// Callers always pass a count fetched with limit + 1, so the count exceeds the limit only when
    /// more rows exist. With a limit of 40, 40 rows give ListaDesplegable and 41 rows give
    /// ListaBusquedaRapida.
    /// </summary>
    static IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.FiltrosVencimientoFormato DeterminaFormatoListaBusquedaRapida(int p_elementosDisponibles, int p_elementosAMostrar)
    {
        return p_elementosDisponibles <= p_elementosAMostrar ? 
            IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.FiltrosVencimientoFormato.ListaDesplegable : 
            IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.FiltrosVencimientoFormato.ListaBusquedaRapida;
    }


    IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro FiltroDeClientes(string p_empgrupo_cod, string p_emp_cod)
    {
        // Page 1 of clients sorted by name, with an empty condition and page size 41. Each value
        // uses the client code, converted to a string, as its key and the client name as its
        // label.
        var v_elementos = repositorioDeClientes.DameLista(p_empgrupo_cod, p_emp_cod, usuario.Usrnom_cod, usuario.Perfil, usuario.Xxx_cod, Condicion.Crea(), Ordenacion.Crea("ggclipr_nom:asc"), 1, ElementosBusquedaRapida + 1)
           .Elementos.Select(p => new IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.Valor(p.Ggclipr_cod.ToString(), p.Ggclipr_nom)).ToArray();
        var v_formato = DeterminaFormatoListaBusquedaRapida(v_elementos.Length, ElementosBusquedaRapida);
        var v_tipo = IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.FiltrosVencimientoTipo.Numerico;

        var v_camposLista = new IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista[]{
                new ("ggclipr_nom", FiltrosVencimientoFacturaDameLista.ClienteNombre, IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosVencimientoTipoOtros.ListaDesplegable, ElementosBusquedaRapida, 0)
        };

        // The values are cut to 40 so the probe row is never returned. 8 and 0 sit in the
        // positions that CreaFiltro fills with a row's N_digitos and N_decim, and the next null
        // sits where CreaFiltro puts the parent field.
        return new IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro("ggclipr_cod", v_camposLista, FiltrosVencimientoFacturaDameLista.Cliente, v_tipo, 8, 0, null, v_formato, null, v_elementos.Take(ElementosBusquedaRapida).ToArray());
    }


    IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro FiltroDeRazonesSociales(string p_empgrupo_cod, string p_emp_cod)
    {
        // Same first-page, 41-row pattern as the client filter, sorted by business name. Unlike
        // the client query, no user data is passed, and the result is enumerated directly rather
        // than through .Elementos.
        var v_elementos = repositorioDeRsociales.DameLista(p_empgrupo_cod, p_emp_cod, Condicion.Crea(), Ordenacion.Crea("rsocial_nom:asc"), 1, ElementosBusquedaRapida + 1)
           .Select(p => new IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.Valor(p.Rsocial_cod, p.Rsocial_nom)).ToArray();
        var v_formato = DeterminaFormatoListaBusquedaRapida(v_elementos.Length, ElementosBusquedaRapida);
        var v_tipo = IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.FiltrosVencimientoTipo.Texto;

        var v_camposLista = new IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista[]{
                new ("rsocial_nom", FiltrosVencimientoFacturaDameLista.RSocialNombre, IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosVencimientoTipoOtros.ListaDesplegable, ElementosBusquedaRapida, 0)
        };

        // Text-typed, keyed by rsocial_cod, with 20 in the digits position and no decimals.
        return new IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro("rsocial_cod", v_camposLista, FiltrosVencimientoFacturaDameLista.RSocial, v_tipo, 20, null, null, v_formato, null, v_elementos.Take(ElementosBusquedaRapida).ToArray());
    }


    IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro FiltroDeTipos(string p_empgrupo_cod, string p_emp_cod)
    {
        // Invoice types come from the invoice-filter repository sorted by description, each value
        // pairing Cod with Descrip.
        var v_elementos = repositorioFiltrosFactura.DameTipos(p_empgrupo_cod, p_emp_cod, Condicion.Crea(), Ordenacion.Crea("descrip:asc"), 1, ElementosBusquedaRapida + 1)
           .Select(p => new IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.Valor(p.Cod, p.Descrip)).ToArray();
        var v_formato = DeterminaFormatoListaBusquedaRapida(v_elementos.Length, ElementosBusquedaRapida);
        var v_tipo = IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.FiltrosVencimientoTipo.Texto;

        var v_camposLista = new IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista[]{
                new ("descrip", FiltrosVencimientoFacturaDameLista.TipoDescrip, IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosVencimientoTipoOtros.ListaDesplegable, ElementosBusquedaRapida, 0)
        };

        return new IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro("factutipo_cod", v_camposLista, FiltrosVencimientoFacturaDameLista.Tipo, v_tipo, 8, null, null, v_formato, null, v_elementos.Take(ElementosBusquedaRapida).ToArray());
    }
    IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro FiltroDeNumeros(string p_empgrupo_cod, string p_emp_cod)
    {
        // Sorted by type, then number. The key is the number alone and the label is "type/number",
        // so type "A" number 12 gives key "12" and label "A/12". Invoices of different types with
        // the same number therefore share a key.
        var v_elementos = repositorioFactura.DameListaFacturas(p_empgrupo_cod, p_emp_cod, Condicion.Crea(), Ordenacion.Crea("factutipo_cod:asc,n_factura:asc"), 1, ElementosBusquedaRapida + 1)
           .Elementos.Select(p => new IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.Valor(p.N_factura.ToString(), $"{p.Factutipo_cod}/{p.N_factura}")).ToArray();
        var v_formato = DeterminaFormatoListaBusquedaRapida(v_elementos.Length, ElementosBusquedaRapida);
        var v_tipo = IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.FiltrosVencimientoTipo.Numerico;

        // The extra column has no field name and passes 29 in the slot where the client,
        // business-name and type filters pass the 40-row limit.
        var v_camposLista = new IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista[]{
                new (null, FiltrosVencimientoFacturaDameLista.Factura, IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosVencimientoTipoOtros.ListaDesplegable, 29, 0)
        };

        // factutipo_cod goes in the position CreaFiltro fills with the parent field, tying the
        // number filter to the invoice-type field.
        return new IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro("n_factura", v_camposLista, FiltrosVencimientoFacturaDameLista.Numero, v_tipo, 8, 0, "factutipo_cod", v_formato, null, v_elementos.Take(ElementosBusquedaRapida).ToArray());
    }


    /// <summary>
    /// Date filters have no field list, no digits, decimals, parent or values, and use SinLista, so
    /// the value is entered rather than picked.
    /// </summary>
    static IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro FiltroDeFechaFactura()
    {
        return new IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro("f_factura", null, FiltrosVencimientoFacturaDameLista.FechaF, IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.FiltrosVencimientoTipo.Fecha, null, null, null, IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.FiltrosVencimientoFormato.SinLista, null, null);
    }


    static IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro FiltroDeFechaVencimiento()
    {
        return new IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro("f_vcto", null, FiltrosVencimientoFacturaDameLista.FechaV, IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.FiltrosVencimientoTipo.Fecha, null, null, null, IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.FiltrosVencimientoFormato.SinLista, null, null);
    }


    /// <summary>
    /// The amount filters follow the same value-less SinLista pattern as the date filters, typed as
    /// Importe, on i_monemp and i_pdtmonemp.
    /// </summary>
    static IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro FiltroDeImporteVcto()
    {
        return new IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro("i_monemp", null, FiltrosVencimientoFacturaDameLista.ImporteVcto, IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.FiltrosVencimientoTipo.Importe, null, null, null, IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.FiltrosVencimientoFormato.SinLista, null, null);
    }


    static IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro FiltroDeImportePdte()
    {
        return new IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro("i_pdtmonemp", null, FiltrosVencimientoFacturaDameLista.ImportePdte, IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.FiltrosVencimientoTipo.Importe, null, null, null, IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.FiltrosVencimientoFormato.SinLista, null, null);
    }
    
    
    /// <summary>
    /// Two fixed values whose key is the label in upper case. ToUpper() without a culture uses the
    /// current culture, so the keys can differ between cultures. ListaMultiple lets more than one
    /// be chosen, and 1 sits in the digits position.
    /// </summary>
    static IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro FiltroDeSituacion()
    {
        var v_elementos = new IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.Valor[]
        {
            new (FiltrosVencimientoFacturaDameLista.SituacionCob.ToUpper(), FiltrosVencimientoFacturaDameLista.SituacionCob),
            new (FiltrosVencimientoFacturaDameLista.SituacionPen.ToUpper(), FiltrosVencimientoFacturaDameLista.SituacionPen)
        };

        return new IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro("situacion", null, FiltrosVencimientoFacturaDameLista.Situacion, IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.FiltrosVencimientoTipo.Texto, 1, null, null, IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.FiltrosVencimientoFormato.ListaMultiple, null, v_elementos);
    }


    IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro FiltroDeEstados(string p_empgrupo_cod, string p_emp_cod)
    {
        // Fetches Elementos + 1 (6) rows against a limit of Elementos = 5, so the sixth row acts
        // as the "more exist" probe.
        var v_elementos = repositorioFiltrosVencimientos.DameEstados(p_empgrupo_cod, p_emp_cod, Condicion.Crea(), Ordenacion.Crea("descrip:asc"), 1, Elementos + 1)
       .Select(p => new IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.Valor(p.Cod, p.Descrip)).ToArray();

        var v_camposLista = new IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista[]{
                new (null, FiltrosVencimientoFacturaDameLista.EstadoDescrip, IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosVencimientoTipoOtros.ListaDesplegable, 20, 0)
        };

        // Applies the same rule as DeterminaFormatoListaBusquedaRapida, but against Elementos. Up
        // to 5 estados give ListaDesplegable, and 6 give ListaBusquedaRapida.
        var v_formato = v_elementos.Length <= Elementos ? IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.FiltrosVencimientoFormato.ListaDesplegable : IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.FiltrosVencimientoFormato.ListaBusquedaRapida;

        // Only the first 5 estados are sent, so the probe row is dropped.
        return new IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro("cfestado_cod", v_camposLista, FiltrosVencimientoFacturaDameLista.Estado, IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.FiltrosVencimientoTipo.Texto, 4, null, null, v_formato, null, v_elementos.Take(Elementos).ToArray());
    }


    /// <summary>
    /// Reads all classification rows for the company in a single call, with no condition or paging,
    /// then maps them.
    /// </summary>
    IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro[] FiltroClasificaciones(string p_empgrupo_cod, string p_emp_cod)
    {
        var v_filtros = repositorioFiltrosVencimientos.DameLista(p_empgrupo_cod, p_emp_cod).ToArray();

        return MapeaFiltros(v_filtros);
    }


    static IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro[] MapeaFiltros(IRepositorioDeFiltrosVencimientosFacturaVenta.Filtro[] p_filtros)
    {
        // One filter is built per Ggclatip_cod, in the order each type first appears. The whole
        // array is passed along with each group so CreaFiltro can look up a parent type outside
        // the group.
        return [.. p_filtros.GroupBy(p => p.Ggclatip_cod, (p_ggclatip_cod, p_valores) => CreaFiltro(p_filtros, p_valores))];
    }

    static IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro CreaFiltro(IRepositorioDeFiltrosVencimientosFacturaVenta.Filtro[] p_filtros, IEnumerable<IRepositorioDeFiltrosVencimientosFacturaVenta.Filtro> p_valores)
    {
        // Field, description, digits, decimals and numeric flag come from the group's first row
        // only. Within MapeaFiltros, GroupBy never yields an empty group, so First() has a row to
        // return.
        var v_primerFiltro = p_valores.First();
        // Finds the first row whose type code equals this type's Ggclatip_pad and uses its Campo
        // as the parent field. If the parent type is not in the array, the result is null.
        var v_padre = p_filtros.Where(p_filtro => p_filtro.Ggclatip_cod == v_primerFiltro.Ggclatip_pad).Select(p_filtro => p_filtro.Campo).FirstOrDefault();
        // Counts the whole group before it is trimmed. For example, 7 values give ListaBusqueda
        // with 5 sent, while 3 values give ListaCasillas.
        var v_hayMas = p_valores.Count() > Elementos;
        // Only the exact string "S" makes the filter numeric; any other value, including null,
        // gives Texto.
        var v_tipo = v_primerFiltro.Num_sn == "S" ? IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.FiltrosVencimientoTipo.Numerico : IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.FiltrosVencimientoTipo.Texto;

        IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.FiltrosVencimientoFormato v_formato;
        if (p_valores.Any())
        {
            if (v_hayMas)
            {
                v_formato = IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.FiltrosVencimientoFormato.ListaBusqueda;
            }
            else
            {
                v_formato = IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.FiltrosVencimientoFormato.ListaCasillas;
            }
        }
        else
        {
            v_formato = IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.FiltrosVencimientoFormato.SinLista;
        }

        var v_camposLista = new IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista[]{
                new (null, FiltrosVencimientoFacturaDameLista.ClasifDescrip, IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosVencimientoTipoOtros.ListaDesplegable, 20, 0)
        };

        // Values pair Ggclasif_cod with Descrip in group order and are cut to Elementos, so the
        // ListaBusqueda case sends only the first 5.
        return new IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro(v_primerFiltro.Campo, v_camposLista, v_primerFiltro.Descripcion, v_tipo, v_primerFiltro.N_digitos, v_primerFiltro.N_decim, v_padre, v_formato, null, [.. p_valores.Select(p => new IFiltrosVencimientoFacturaVentaDameLista.AgrupacionFiltro.Filtro.Valor(p.Ggclasif_cod, p.Descrip)).Take(Elementos) ]);
    }
}
