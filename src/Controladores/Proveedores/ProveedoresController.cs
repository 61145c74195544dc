/*
 * Serves read-only HTTP GET endpoints for suppliers of a company group: the supplier list, one
 * supplier's record, and its addresses, contacts, observations and indicator values. Each public
 * action follows the same path. It checks model binding and validation, turns the raw filter and
 * order query strings into filter objects where the action pages results, and passes everything to
 * a private helper. The helper calls the injected use case and maps each result through
 * Extensiones.ModeloDeRespuesta into a response model. The controller keeps no state between
 * requests; all data comes from the route, the query string and the use case supplied by
 * dependency injection.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Proveedores;
using Dalrazo.Api.Atributos;
using Dalrazo.Mvc.Atributos;

using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Proveedores;

/// <summary>
/// Controlador que expone la consulta de proveedores y información auxiliar de los mismos.
/// </summary>
[ApiController]
[ExtensionOpenApi("x-apigen-titulo", "Proveedores")]
public class ProveedoresController : ControllerBase
{
    #region Proveedores

    /// <summary>
    /// Acción que devuelve la lista de proveedores de un grupo de empresas.
    /// </summary>
    [Authorize(Roles = "AD")]
    [Route("/proveedores/{empgrupo_cod}", Name = "proveedoresDameLista")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(ProveedoresDameListaOkProveedor[]))]
    [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionProveedoresDameLista(
        [FromServices] IProveedoresDameLista p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
        [FromQuery(Name = "emp_cod")][Required] string p_emp_cod,
        [FromQuery(Name = "filtros")] string? p_filtros,
        [FromQuery(Name = "orden")] string? p_orden,
        [FromQuery(Name = "pagina")] int? p_pagina = 1,
        [FromQuery(Name = "elementos")][ElementosLimitados] int? p_elementos = default)
    {
        // Binding errors land here, such as a non-numeric route segment for an int parameter or a
        // missing required emp_cod, and they answer 400 with the model-state errors.
        // [ApiController] can reject invalid models before the action runs, and this check still
        // returns 400 if that automatic response does not fire.
        if (!ModelState.IsValid)
        {
            return BadRequest(ModelState);
        }

        // The raw filtros and orden strings are parsed here, before the use case sees them, so the
        // helper and the use case only work with Condicion and Ordenacion objects. For GET
        // /proveedores/G1?emp_cod=E1 with no other query values, pagina arrives as 1 and elementos
        // as null, and Crea receives null for both strings.
        return ProveedoresDameLista(p_empgrupo_cod, p_emp_cod, Dalrazo.Filtros.Condicion.Crea(p_filtros),
            Dalrazo.Filtros.Ordenacion.Crea(p_orden), p_pagina, p_elementos, p_casoDeUso);
    }

    /// <summary>
    /// The helper has no validation of its own and relies on the public action having checked the
    /// model state first.
    /// </summary>
    private IActionResult ProveedoresDameLista(string p_empgrupo_cod, string p_emp_cod,
        Dalrazo.Filtros.Condicion p_filtros, Dalrazo.Filtros.Ordenacion p_orden, int? p_pagina, int? p_elementos,
        IProveedoresDameLista p_casoDeUso)
    {
        // ToArray runs the use case's sequence to the end before Ok is returned. Any error raised
        // while enumerating therefore comes up inside the action, not later while the response is
        // being serialized.
        ProveedoresDameListaOkProveedor[] proveedores = p_casoDeUso
            .Ejecuta(p_empgrupo_cod, p_emp_cod, p_filtros, p_orden, p_pagina, p_elementos)
            .Select(p => Extensiones.ModeloDeRespuesta(p))
            .ToArray();

        // The mapped array is returned as-is; an empty result from the use case becomes an empty
        // JSON array with status 200.
        return Ok(proveedores);
    }

    /// <summary>
    /// Acción que devuelve la ficha de un proveedor.
    /// </summary>
    [Authorize(Roles = "P")]
    [Route("/proveedores/{empgrupo_cod}/{ggclipr_cod}", Name = "proveedoresDameFicha")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(ProveedoresDameFichaOkProveedor))]
    [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(string))]
    [ProducesResponseType(StatusCodes.Status403Forbidden)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    [ValidacionDeModelo]
    public IActionResult AccionProveedoresDameFicha(
        [FromServices] IProveedoresDameFicha p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
        [FromQuery(Name = "emp_cod")][Required] string p_emp_cod,
        [FromRoute(Name = "ggclipr_cod")][Required] int p_ggclipr_cod)
    {
        // ggclipr_cod is an int route value, so a segment such as "abc" fails binding and is
        // answered here with 400 rather than reaching the use case.
        if (!ModelState.IsValid)
        {
            return BadRequest(ModelState);
        }

        // Unlike the list actions, the record lookup takes no filter, order or paging parameters,
        // only the group, company and supplier codes.
        return ProveedoresDameFicha(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_casoDeUso);
    }

    /// <summary>
    /// This method itself only produces a 200 response.
    /// </summary>
    private IActionResult ProveedoresDameFicha(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod,
        IProveedoresDameFicha p_casoDeUso)
    {
        // The single result is mapped directly with no null check, so whatever the use case
        // returns for an unknown supplier goes straight to ModeloDeRespuesta.
        ProveedoresDameFichaOkProveedor proveedor =
            Extensiones.ModeloDeRespuesta(p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod));

        // The mapped record is sent as the body of a 200 response.
        return Ok(proveedor);
    }

    #endregion Proveedores

    #region DireccionesProveedor

    /// <summary>
    /// Acción que devuelve las direcciones de un proveedor en la tabla de direcciones del proveedor.
    /// </summary>
    [Authorize(Roles = "P")]
    [Route("/proveedores/{empgrupo_cod}/{ggclipr_cod}/direcciones", Name = "direccionesProveedorDameLista")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(DireccionesProveedorDameListaOkDireccion[]))]
    [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionDireccionesProveedorDameLista(
        [FromServices] IDireccionesProveedorDameLista p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
        [FromRoute(Name = "ggclipr_cod")][Required] int p_ggclipr_cod,
        [FromQuery(Name = "filtros")] string? p_filtros,
        [FromQuery(Name = "orden")] string? p_orden,
        [FromQuery(Name = "pagina")] int? p_pagina = 1,
        [FromQuery(Name = "elementos")][ElementosLimitados] int? p_elementos = default)
    {
        // This list is keyed by group and supplier only; unlike the supplier list, it takes no
        // emp_cod from the query string.
        if (!ModelState.IsValid)
        {
            return BadRequest(ModelState);
        }

        // Same filter and order parsing as the supplier list, with pagina defaulting to 1 and
        // elementos to null when absent.
        return DireccionesProveedorDameLista(p_empgrupo_cod, p_ggclipr_cod, Dalrazo.Filtros.Condicion.Crea(p_filtros),
            Dalrazo.Filtros.Ordenacion.Crea(p_orden), p_pagina, p_elementos, p_casoDeUso);
    }

    /// <summary>
    /// The helper passes the parsed filters and paging straight through to the use case in the
    /// order it expects: group, supplier, filters, order, page, size.
    /// </summary>
    private IActionResult DireccionesProveedorDameLista(string p_empgrupo_cod, int p_ggclipr_cod,
        Dalrazo.Filtros.Condicion p_filtros, Dalrazo.Filtros.Ordenacion p_orden, int? p_pagina, int? p_elementos,
        IDireccionesProveedorDameLista p_casoDeUso)
    {
        // The addresses are enumerated fully and mapped one by one into the response model before
        // being returned.
        DireccionesProveedorDameListaOkDireccion[] direcciones = p_casoDeUso
            .Ejecuta(p_empgrupo_cod, p_ggclipr_cod, p_filtros, p_orden, p_pagina, p_elementos)
            .Select(p => Extensiones.ModeloDeRespuesta(p))
            .ToArray();

        return Ok(direcciones);
    }

    /// <summary>
    /// Acción que devuelve la direccion de un proveedor en funcion del tipo pasado como parametro.
    /// </summary>
    [Authorize(Roles = "P")]
    [Route("/proveedores/{empgrupo_cod}/{ggclipr_cod}/direcciones/{tipo}", Name = "direccionesProveedorDameFicha")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(DireccionesProveedorDameFichaOkDireccion))]
    [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionDireccionesProveedorDameFicha(
        [FromServices] IDireccionesProveedorDameFicha p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
        [FromRoute(Name = "ggclipr_cod")][Required] int p_ggclipr_cod,
        [FromRoute(Name = "tipo")][Required] DireccionesProveedorDameFichaTipo p_tipo)
    {
        // tipo binds to the DireccionesProveedorDameFichaTipo enum, so a route value the enum
        // converter cannot parse fails here with 400.
        if (!ModelState.IsValid)
        {
            return BadRequest(ModelState);
        }

        // The parsed enum value is passed on, not the raw route string, so the helper only ever
        // sees valid enum values.
        return DireccionesProveedorDameFicha(p_empgrupo_cod, p_ggclipr_cod, p_tipo, p_casoDeUso);
    }

    /// <summary>
    /// This is the only address helper that goes through a static extension class rather than
    /// calling the use case's Ejecuta directly.
    /// </summary>
    private IActionResult DireccionesProveedorDameFicha(string p_empgrupo_cod, int p_ggclipr_cod,
        DireccionesProveedorDameFichaTipo p_tipo, IDireccionesProveedorDameFicha p_casoDeUso)
    {
        // DireccionesProveedorDameFichaExtensiones.Ejecuta receives the use case as its first
        // argument together with the address type, and its result is mapped like the other
        // records.
        DireccionesProveedorDameFichaOkDireccion direccion = Extensiones.ModeloDeRespuesta(
            DireccionesProveedorDameFichaExtensiones.Ejecuta(p_casoDeUso, p_empgrupo_cod, p_ggclipr_cod, p_tipo));

        return Ok(direccion);
    }

    #endregion DireccionesProveedor

    #region ContactosProveedor

    /// <summary>
    /// Acción que devuelve la lista de contactos de un proveedor en la tabla de contactos del proveedor.
    /// </summary>
    [Authorize(Roles = "P")]
    [Route("/proveedores/{empgrupo_cod}/{ggclipr_cod}/contactos", Name = "contactosProveedorDameLista")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(ContactosProveedorDameListaOkContacto[]))]
    [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionContactosProveedorDameLista(
        [FromServices] IContactosProveedorDameLista p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
        [FromRoute(Name = "ggclipr_cod")][Required] int p_ggclipr_cod,
        [FromQuery(Name = "filtros")] string? p_filtros,
        [FromQuery(Name = "orden")] string? p_orden,
        [FromQuery(Name = "pagina")] int? p_pagina = 1,
        [FromQuery(Name = "elementos")][ElementosLimitados] int? p_elementos = default)
    {
        // Like the addresses list, the contacts list uses only the group and supplier from the
        // route and needs no emp_cod.
        if (!ModelState.IsValid)
        {
            return BadRequest(ModelState);
        }

        // Filters, order and paging reach the helper in the same form as in the other list
        // actions.
        return ContactosProveedorDameLista(p_empgrupo_cod, p_ggclipr_cod, Dalrazo.Filtros.Condicion.Crea(p_filtros),
            Dalrazo.Filtros.Ordenacion.Crea(p_orden), p_pagina, p_elementos, p_casoDeUso);
    }

    /// <summary>
    /// The helper keeps the same argument order as the use case's Ejecuta, so any change to that
    /// signature must be matched here.
    /// </summary>
    private IActionResult ContactosProveedorDameLista(string p_empgrupo_cod, int p_ggclipr_cod,
        Dalrazo.Filtros.Condicion p_filtros, Dalrazo.Filtros.Ordenacion p_orden, int? p_pagina, int? p_elementos,
        IContactosProveedorDameLista p_casoDeUso)
    {
        // Each contact is mapped through ModeloDeRespuesta and collected into an array before the
        // response is built.
        ContactosProveedorDameListaOkContacto[] contactos = p_casoDeUso
            .Ejecuta(p_empgrupo_cod, p_ggclipr_cod, p_filtros, p_orden, p_pagina, p_elementos)
            .Select(p => Extensiones.ModeloDeRespuesta(p))
            .ToArray();

        return Ok(contactos);
    }

    /// <summary>
    /// Acción que devuelve el contacto de un proveedor en función del tipo de contacto y del nombre de la persona.
    /// </summary>
    [Authorize(Roles = "P")]
    [Route("/proveedores/{empgrupo_cod}/{ggclipr_cod}/contactos/{contactip_cod}/{nombre}", Name = "contactosProveedorDameFicha")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(ContactosProveedorDameFichaOkContacto))]
    [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionContactosProveedorDameFicha(
        [FromServices] IContactosProveedorDameFicha p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
        [FromRoute(Name = "ggclipr_cod")][Required] int p_ggclipr_cod,
        [FromRoute(Name = "contactip_cod")][Required] string p_contactip_cod,
        [FromRoute(Name = "nombre")][Required] string p_nombre)
    {
        // Both contactip_cod and nombre are free strings taken from the route, so the only check
        // here is that binding succeeded.
        if (!ModelState.IsValid)
        {
            return BadRequest(ModelState);
        }

        // The contact record is identified by four values together: group, supplier, contact type
        // code and name.
        return ContactosProveedorDameFicha(p_empgrupo_cod, p_ggclipr_cod, p_contactip_cod, p_nombre, p_casoDeUso);
    }

    /// <summary>
    /// This helper produces only a 200 response built from the use case's result.
    /// </summary>
    private IActionResult ContactosProveedorDameFicha(string p_empgrupo_cod, int p_ggclipr_cod,
        string p_contactip_cod, string p_nombre, IContactosProveedorDameFicha p_casoDeUso)
    {
        // The use case's result is mapped with no check of its own, the same as the supplier
        // record.
        ContactosProveedorDameFichaOkContacto contacto = Extensiones.ModeloDeRespuesta(
            p_casoDeUso.Ejecuta(p_empgrupo_cod, p_ggclipr_cod, p_contactip_cod, p_nombre));

        return Ok(contacto);
    }

    #endregion ContactosProveedor

    #region ObservacionesProveedor

    /// <summary>
    /// Acción que devuelve la lista de observaciones de un proveedor.
    /// </summary>
    [Authorize(Roles = "P")]
    [Route("/proveedores/{empgrupo_cod}/{ggclipr_cod}/observaciones", Name = "observacionesProveedorDameLista")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(ObservacionesProveedorDameListaOkObservacion[]))]
    [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionObservacionesProveedorDameLista(
        [FromServices] IObservacionesProveedorDameLista p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
        [FromQuery(Name = "emp_cod")][Required] string p_emp_cod,
        [FromRoute(Name = "ggclipr_cod")][Required] int p_ggclipr_cod,
        [FromQuery(Name = "filtros")] string? p_filtros,
        [FromQuery(Name = "orden")] string? p_orden,
        [FromQuery(Name = "pagina")] int? p_pagina = 1,
        [FromQuery(Name = "elementos")][ElementosLimitados] int? p_elementos = default)
    {
        // This is the only list that needs both emp_cod from the query string and the supplier
        // code from the route, and either one failing to bind returns 400.
        if (!ModelState.IsValid)
        {
            return BadRequest(ModelState);
        }

        // The company code is passed before the supplier code, matching the helper's and the use
        // case's parameter order.
        return ObservacionesProveedorDameLista(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, 
            Dalrazo.Filtros.Condicion.Crea(p_filtros), Dalrazo.Filtros.Ordenacion.Crea(p_orden), p_pagina, 
            p_elementos, p_casoDeUso);
    }

    /// <summary>
    /// The helper forwards all seven values, with parsed filters and nullable paging, to the use
    /// case unchanged.
    /// </summary>
    private IActionResult ObservacionesProveedorDameLista(string p_empgrupo_cod, string p_emp_cod,
        int p_ggclipr_cod, Dalrazo.Filtros.Condicion p_filtros, Dalrazo.Filtros.Ordenacion p_orden, int? p_pagina,
        int? p_elementos, IObservacionesProveedorDameLista p_casoDeUso)
    {
        // The observations are fully enumerated and mapped before Ok, in the same way as the other
        // lists.
        ObservacionesProveedorDameListaOkObservacion[] observaciones = p_casoDeUso
            .Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_filtros, p_orden, p_pagina, p_elementos)
            .Select(p => Extensiones.ModeloDeRespuesta(p))
            .ToArray();

        return Ok(observaciones);
    }

    #endregion ObservacionesProveedor

    #region IndicadoresProveedor

    /// <summary>
    /// Acción que devuelve el valor de un indicador determinado.
    /// </summary>
    [Authorize]
    [Route("/proveedores/{empgrupo_cod}/{ggclipr_cod}/indicadores/{indicador}", Name = "indicadoresProveedorDameValor")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(object))]
    [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionIndicadoresProveedorDameValor(
        [FromServices] IIndicadoresProveedorDameValor p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
        [FromQuery(Name = "emp_cod")][Required] string p_emp_cod,
        [FromRoute(Name = "ggclipr_cod")][Required] int p_ggclipr_cod,
        [FromRoute(Name = "indicador")][Required] IndicadoresProveedorDameValorIndicador p_indicador)
    {
        // Unlike the other actions, this one only requires an authenticated user and no role.
        // indicador binds to an enum, so an unparseable value returns 400 here.
        if (!ModelState.IsValid)
        {
            return BadRequest(ModelState);
        }

        // Group, company, supplier and the parsed indicator are handed to the helper in that
        // order.
        return IndicadoresProveedorDameValor(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_indicador, p_casoDeUso);
    }

    /// <summary>
    /// This helper has no fixed response model; its result is typed as object.
    /// </summary>
    private IActionResult IndicadoresProveedorDameValor(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod,
        IndicadoresProveedorDameValorIndicador p_indicador, IIndicadoresProveedorDameValor p_casoDeUso)
    {
        // The indicator value comes from IndicadoresProveedorDameValorExtensiones.Ejecuta with the
        // use case as its first argument. It is not passed through ModeloDeRespuesta, so its shape
        // depends on what that method returns for each indicator.
        object valor = IndicadoresProveedorDameValorExtensiones.Ejecuta(p_casoDeUso, p_empgrupo_cod, p_emp_cod,
            p_ggclipr_cod, p_indicador);

        // Ok serializes the value according to its runtime type, which is why the documented 200
        // response type is object.
        return Ok(valor);
    }

    #endregion IndicadoresProveedor
}
