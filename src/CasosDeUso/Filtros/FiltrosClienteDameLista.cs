/*
 * Builds the client filter definitions for one company group and company, returned as two
 * groupings. The first grouping has a title and holds the fixed filters: client and razón social
 * (only for users whose profile is "A"), then province, town and postal code. The second grouping
 * has a null title and holds one classification filter per classification type, built from the
 * rows of the filter repository. All repository reads run inside a single call to the unit of
 * work's Ejecuta. Fixed lookup filters read one row more than they show, so the format can reveal
 * that the list was cut short.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Filtros;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Filtros;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Filtros; 
/// <summary>
/// Caso de uso para obtener la lista de filtros de clientes en dos agrupaciones:
/// una con los filtros fijos y otra con los filtros de clasificaciones
/// </summary>
[CasoDeUso(typeof(IFiltrosClienteDameLista), ServiceLifetime.Scoped)]
public class FiltrosClienteDameLista: IFiltrosClienteDameLista
{
    private readonly IRepositorioDeFiltrosCliente repositorioDeFiltros;
    private readonly IRepositorioDeClientes repositorioDeClientes;
    private readonly IRepositorioDeRsociales repositorioDeRsociales;
    private readonly IRepositorioDeProvincias repositorioDeProvincias;
    private readonly IRepositorioDePoblaciones repositorioDePoblaciones;
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    /// <summary>
    /// The request user: Perfil decides which filters appear in the first grouping, and Usrnom_cod,
    /// Perfil and Xxx_cod scope the client query.
    /// </summary>
    private readonly UsuarioDePeticion usuario;
    
    /// <summary>
    /// The most values sent for a classification filter; a classification with more values than
    /// this also gets a quick-search text box.
    /// </summary>
    private const int Elementos = 5;
    /// <summary>
    /// The most values sent for a fixed lookup filter, and the N_maximo of most of their
    /// name-search fields. Lookups request this plus one (41) rows, so a 41st row shows that more
    /// exist.
    /// </summary>
    private const int ElementosBusquedaRapida = 40;

    public FiltrosClienteDameLista(
        IUnidadDeTrabajo p_unidadDeTrabajo, 
        IRepositorioDeFiltrosCliente repositorioDeFiltros, 
        UsuarioDePeticion p_usuario, 
        IRepositorioDeClientes repositorioDeClientes, 
        IRepositorioDeRsociales repositorioDeRsociales, 
        IRepositorioDeProvincias repositorioDeProvincias, 
        IRepositorioDePoblaciones repositorioDePoblaciones)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorioDeFiltros = repositorioDeFiltros;
        this.repositorioDeClientes = repositorioDeClientes;
        this.repositorioDeRsociales = repositorioDeRsociales;
        usuario = p_usuario;
        this.repositorioDeProvincias = repositorioDeProvincias;
        this.repositorioDePoblaciones = repositorioDePoblaciones;
    }

    /// <summary>
    /// The client and razón social filters are built only when the profile is "A"; otherwise the
    /// first grouping starts at province. The classification grouping is always appended second.
    /// </summary>
    public IFiltrosClienteDameLista.AgrupacionFiltro[] Ejecuta(string p_empgrupo_cod, string p_emp_cod)
    {
        // Every repository call in the lambda, including those for the fixed filters and the
        // classifications, is made inside this one call to the unit of work, and its result is
        // what the method returns.
        return unidadDeTrabajo.Ejecuta(() => 
            new[] {
                    new IFiltrosClienteDameLista.AgrupacionFiltro(Recursos.CasosDeUso.Filtros.FiltrosClienteDameLista.AgrupacionPrimera, 
                        (usuario.Perfil == "A"
                            ? new[] { FiltroDeClientes(p_empgrupo_cod, p_emp_cod), FiltroDeRazonesSociales(p_empgrupo_cod, p_emp_cod) }
                            : Array.Empty<IFiltrosClienteDameLista.AgrupacionFiltro.Filtro>())
                        .Concat(new[] { FiltroDeProvincia(), FiltroDePoblacion(), FiltroDeCodigoPostal() })
                        .ToArray())
                }.ToArray()
                .Concat(new[] { new IFiltrosClienteDameLista.AgrupacionFiltro(null, FiltroClasificaciones(p_empgrupo_cod, p_emp_cod)) })
                .ToArray()
        );
    }
    
    /// <summary>
    /// Materializes the repository rows into an array first, because MapeaFiltros needs the whole
    /// set to resolve each classification's parent field.
    /// </summary>
    private IFiltrosClienteDameLista.AgrupacionFiltro.Filtro[] FiltroClasificaciones(string p_empgrupo_cod, string p_emp_cod)
    {
        return MapeaFiltros(repositorioDeFiltros.DameLista(p_empgrupo_cod, p_emp_cod).ToArray());
    }

    /// <summary>
    /// Has no value list and no repository call, so the user types the code: alphanumeric, up to 10
    /// characters.
    /// </summary>
    private IFiltrosClienteDameLista.AgrupacionFiltro.Filtro FiltroDeCodigoPostal()
    {
        return new(
            "cod_postal",
            Descripcion: Recursos.CasosDeUso.Filtros.FiltrosClienteDameLista.Cod_Postal,
            Tipo: IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteTipo.Alfanumerico,
            NDigitos: 10,
            Formato: IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteFormato.CodigoPostal
        );
    }

    private IFiltrosClienteDameLista.AgrupacionFiltro.Filtro FiltroDePoblacion()
    {
        // Towns are read in ascending name order, with 1 and 41 as the last two arguments, so one
        // row beyond the 40 that are shown can come back.
        var listaCompletaValores = repositorioDePoblaciones.DameLista(null, null, Condicion.Crea(), Ordenacion.Crea("poblac_nom:asc"), 1, ElementosBusquedaRapida + 1)
            .Select(p => new IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.Valor(p.Poblac_cod, p.Nombre)
        ).ToArray();
        
        // With 41 rows the format becomes TextBoxYComboBusquedaRapida; with 40 or fewer it stays
        // BusquedaRapida. The Take below then trims 41 rows to 40.
        var formato = DeterminaFormatoListaBusquedaRapida(listaCompletaValores.Length, ElementosBusquedaRapida);
        return new(
            "poblac_cod",
            OtrosCampos: new [] { new IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista("poblac_nom", Recursos.CasosDeUso.Filtros.FiltrosClienteDameLista.Poblac_nom, IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosClienteTipoOtros.Contiene) { N_maximo = ElementosBusquedaRapida } },
            Descripcion: Recursos.CasosDeUso.Filtros.FiltrosClienteDameLista.Poblac_cod,
            Tipo: IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteTipo.Alfanumerico,
            NDigitos: 4,
            Formato: formato,
            Valores: listaCompletaValores.Take(ElementosBusquedaRapida).ToArray()
        );
    }

    private IFiltrosClienteDameLista.AgrupacionFiltro.Filtro FiltroDeProvincia()
    {
        // Same pattern as towns, ordered by province name; the name-search field here caps
        // N_maximo at 25 rather than 40.
        var listaCompletaValores = repositorioDeProvincias.DameLista(null, Condicion.Crea(), Ordenacion.Crea("provi_nombre:asc"), 1, ElementosBusquedaRapida + 1)
            .Select(p => new IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.Valor(p.Provi_cod, p.Provi_nombre)
        ).ToArray();
        
        var formato = DeterminaFormatoListaBusquedaRapida(listaCompletaValores.Length, ElementosBusquedaRapida);
        return new(
            "provi_cod",
            OtrosCampos: new [] { new IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista("provi_nombre", Recursos.CasosDeUso.Filtros.FiltrosClienteDameLista.Provi_nom, IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosClienteTipoOtros.Contiene) { N_maximo= 25 } },
            Descripcion: Recursos.CasosDeUso.Filtros.FiltrosClienteDameLista.Provi_cod,
            Tipo: IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteTipo.Alfanumerico,
            NDigitos: 4,
            Formato: formato,
            Valores: listaCompletaValores.Take(ElementosBusquedaRapida).ToArray()
        );
    }

    private IFiltrosClienteDameLista.AgrupacionFiltro.Filtro FiltroDeClientes(string p_empgrupo_cod, string p_emp_cod)
    {
        // Clients are scoped by company plus the user's Usrnom_cod, Perfil and Xxx_cod. The result
        // exposes its rows through Elementos, and each numeric code is turned into a string to
        // build a Valor.
        var listaCompletaValores = repositorioDeClientes.DameLista(p_empgrupo_cod, p_emp_cod, usuario.Usrnom_cod, usuario.Perfil, usuario.Xxx_cod, Condicion.Crea(), Ordenacion.Crea("ggclipr_nom:asc"), 1, ElementosBusquedaRapida + 1)
            .Elementos.Select(p => new IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.Valor(p.Ggclipr_cod.ToString(), p.Ggclipr_nom)
        ).ToArray();
        
        var formato = DeterminaFormatoListaBusquedaRapida(listaCompletaValores.Length, ElementosBusquedaRapida);
        // The client filter is typed as an integer of up to 8 digits with 0 decimals, unlike the
        // other fixed filters, which are alphanumeric.
        return new(
            "ggclipr_cod",
            OtrosCampos: new [] { new IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista("ggclipr_nom", Recursos.CasosDeUso.Filtros.FiltrosClienteDameLista.ClienteNombre, IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosClienteTipoOtros.Contiene) { N_maximo = ElementosBusquedaRapida } },
            Descripcion: Recursos.CasosDeUso.Filtros.FiltrosClienteDameLista.Cliente,
            Tipo: IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteTipo.Entero,
            NDigitos: 8,
            N_decim: 0,
            Formato: formato,
            Valores: listaCompletaValores.Take(ElementosBusquedaRapida).ToArray()
        );
    }

    private IFiltrosClienteDameLista.AgrupacionFiltro.Filtro FiltroDeRazonesSociales(string p_empgrupo_cod, string p_emp_cod)
    {
        // Razones sociales are scoped to the company group and company, ordered by name, and read
        // with the same one-extra-row limit.
        var listaCompletaValores = repositorioDeRsociales.DameLista(p_empgrupo_cod, p_emp_cod, Condicion.Crea(), Ordenacion.Crea("rsocial_nom:asc"), 1, ElementosBusquedaRapida + 1)
            .Select(p => new IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.Valor(p.Rsocial_cod, p.Rsocial_nom)
        ).ToArray();
        
        var formato = DeterminaFormatoListaBusquedaRapida(listaCompletaValores.Length, ElementosBusquedaRapida);
        // Alphanumeric code of up to 20 characters, with a name-search field capped at 40.
        return new(
            "rsocial_cod",
            OtrosCampos: new [] { new IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista("rsocial_nom", Recursos.CasosDeUso.Filtros.FiltrosClienteDameLista.RSocialNombre, IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosClienteTipoOtros.Contiene) { N_maximo = ElementosBusquedaRapida} },
            Descripcion: Recursos.CasosDeUso.Filtros.FiltrosClienteDameLista.RSocial,
            Tipo: IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteTipo.Alfanumerico,
            NDigitos: 20,
            Formato: formato,
            Valores: listaCompletaValores.Take(ElementosBusquedaRapida).ToArray()
        );
    }

    /// <summary>
    /// A strict comparison: 41 available against 40 shown gives TextBoxYComboBusquedaRapida, and
    /// exactly 40 gives BusquedaRapida.
    /// </summary>
    private static IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteFormato DeterminaFormatoListaBusquedaRapida(int p_elementosDisponibles, int p_elementosAMostrar)
    {
        return p_elementosDisponibles > p_elementosAMostrar? 
            IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteFormato.TextBoxYComboBusquedaRapida :
            IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteFormato.BusquedaRapida;
    }

    private static IFiltrosClienteDameLista.AgrupacionFiltro.Filtro[] MapeaFiltros(IRepositorioDeFiltrosCliente.Filtro[] p_filtros)
    {
        // Groups the rows by classification type code, and each group becomes one filter. The full
        // array is passed along so that CreaFiltro can search every type for the parent. An empty
        // input gives an empty array.
        return p_filtros.GroupBy(p=>p.Ggclatip_cod, (p_ggclatip_cod, p_valores) => CreaFiltro(p_filtros, p_valores)).ToArray();
    }

    private static IFiltrosClienteDameLista.AgrupacionFiltro.Filtro CreaFiltro(IRepositorioDeFiltrosCliente.Filtro[] p_filtros, IEnumerable<IRepositorioDeFiltrosCliente.Filtro> p_valores)
    {
        const IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteTipo tipoAlfanumerico = IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteTipo.Alfanumerico;
        const IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteTipo tipoEntero = IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteTipo.Entero;

        // GroupBy yields no empty groups, so First returns a row here. The field, description,
        // type, digits and decimals of the filter are all taken from this first row of the group.
        var primerFiltro = p_valores.First();

        // The parent is the Campo of the first row in the whole set whose type code equals this
        // group's Ggclatip_pad; it is null when no row matches.
        var filtroPadre = p_filtros.Where(p_filtro => p_filtro.Ggclatip_cod == primerFiltro.Ggclatip_pad)
            .Select(p_filtro => p_filtro.Campo).FirstOrDefault();

        // Count enumerates the group again. For example, 6 values gives true and 5 gives false.
        var llevaBInput = p_valores.Count() > Elementos;

        // Num_sn "S" makes the filter an integer; any other value makes it alphanumeric. With 6
        // values the format is ComboSearchYTextBoxBusquedaRapida and only the first 5 are sent;
        // with 3 it is ComboSearch; with none it would be TextBox. The description-search field
        // has a null field name and N_maximo 40.
        return new(
            primerFiltro.Campo,
            new[] { new IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista(null, Recursos.CasosDeUso.Filtros.FiltrosClienteDameLista.ClasifDescrip, IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.OtrosCamposLista.FiltrosClienteTipoOtros.Contiene) { N_maximo= ElementosBusquedaRapida } },
            primerFiltro.Descripcion,
            primerFiltro.Num_sn == "S" ? tipoEntero : tipoAlfanumerico,
            primerFiltro.N_digitos,
            primerFiltro.N_decim,
            filtroPadre,
            p_valores.Any() ? llevaBInput ? IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteFormato.ComboSearchYTextBoxBusquedaRapida : IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteFormato.ComboSearch : IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.FiltrosClienteFormato.TextBox,
            Valores: p_valores.Select(p => new IFiltrosClienteDameLista.AgrupacionFiltro.Filtro.Valor(p.Ggclasif_cod, p.Descrip)).Take(Elementos).ToArray()
        );
    }
}
