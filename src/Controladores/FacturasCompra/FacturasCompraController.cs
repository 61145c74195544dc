namespace Dalrazo.Api.Modulo.B2B.Controladores.FacturasCompra;

using System.ComponentModel.DataAnnotations;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasCompra;
using Dalrazo.Api.Atributos;
using Dalrazo.Filtros;
using Dalrazo.Mvc.Atributos;

/// <summary>
/// Api: B2B. Contrato: Facturas de compra.
/// </summary>
[Dalrazo.Api.Atributos.ExtensionOpenApi("x-apigen-titulo", "Facturas de compra")]
[ApiController]
public class FacturasCompraController : ControllerBase
{
    /// <summary>
    /// Interfaz de invocación del controlador.
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso.</param>
    /// <param name="p_empgrupo_cod">Código del grupo de empresarios de Empresario04L. Por ejemplo: "GRP01". Un grupo de empresarios es un conjunto de empresarios que comparten la misma configuración de elementos, pudiendo haber en ellos empresas con datos independientes.</param>
    /// <param name="p_emp_cod">Código de empresa. Por ejemplo: "EMP01".</param>
    /// <param name="p_filtros">Compendio de filtros de los resultados de la consulta.</param>
    /// <param name="p_orden">Lista de campos, separados por coma, utilizada para establecer el orden de los resultados de la consulta.</param>
    /// <param name="p_pagina">Permite acceder a un subconjunto de los resultados de la consulta generados mediante paginación. El parámetro elementos es obligatorio cuando se utiliza este parámetro.</param>
    /// <param name="p_elementos">Número de elementos máximo a recuperar, utilizado para limitar el número de resultados. El parámetro pagina es obligatorio cuando se utiliza este parámetro.</param>
    [Authorize(Roles = "P")]
    [Route("/facturas-compra/{empgrupo_cod}/{emp_cod}", Name = "facturasCompraDameLista")]
    [HttpGet]
    [Produces("application/json", "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(FacturasCompraDameListaOkFactura[]))]
    [ValidacionDeModelo]
    public IActionResult AccionFacturasCompraDameLista(
        [FromServices] IFacturasCompraDameLista p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")][Required] string p_emp_cod,
        [FromQuery(Name = "filtros")] string p_filtros,
        [FromQuery(Name = "orden")] string p_orden,
        [FromQuery(Name = "pagina")] int? p_pagina = 1,
        [FromQuery(Name = "elementos")][ElementosLimitados] int? p_elementos = null
    )
    {
        // With [ApiController] the framework normally answers 400 on its own before the action
        // runs, unless that behaviour is switched off, so this check is what still rejects bad
        // input if it is. It covers a missing route value and the ElementosLimitados check on
        // elementos. It also covers a query value that cannot be bound to an int, such as
        // pagina=abc.
        if (!ModelState.IsValid)
        {
            // The 400 body is built from ModelState, so every failed binding or validation rule is
            // listed at once. This happens before any filter or sort text is parsed and before the
            // use case runs.
            return BadRequest(ModelState);
        }
        // Condicion.Crea and Ordenacion.Crea receive the raw query text, which is null when the
        // client leaves out filtros or orden. Paging is passed on as given. When pagina is absent
        // it arrives as 1. When elementos is absent it arrives as null, so the use case decides
        // what an unlimited request means.
        return FacturasCompraDameLista(
            p_empgrupo_cod, p_emp_cod, Condicion.Crea(p_filtros), Ordenacion.Crea(p_orden), p_pagina, p_elementos, p_casoDeUso);
    }
    /// <param name="p_empgrupo_cod">Código del grupo de empresarios de Empresario04L. Por ejemplo: "GRP01". Un grupo de empresarios es un conjunto de empresarios que comparten la misma configuración de elementos, pudiendo haber en ellos empresas con datos independientes.</param>
    /// <param name="p_emp_cod">Código de empresa. Por ejemplo: "EMP01".</param>
    /// <param name="p_filtros">Compendio de filtros de los resultados de la consulta.</param>
    /// <param name="p_orden">Lista de campos, separados por coma, utilizada para establecer el orden de los resultados de la consulta.</param>
    /// <param name="p_pagina">Permite acceder a un subconjunto de los resultados de la consulta generados mediante paginación. El parámetro elementos es obligatorio cuando se utiliza este parámetro.</param>
    /// <param name="p_elementos">Número de elementos máximo a recuperar, utilizado para limitar el número de resultados. El parámetro pagina es obligatorio cuando se utiliza este parámetro.</param>
    /// <param name="p_casoDeUso">Caso de uso.</param>
    /// <returns>Ok</returns>
    private IActionResult FacturasCompraDameLista(
        string p_empgrupo_cod,
        string p_emp_cod,
        Condicion p_filtros,
        Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos,
        IFacturasCompraDameLista p_casoDeUso
    )
    {
        // Select is lazy, so ToArray makes the use case's results be read and mapped here, inside
        // the action. Any error from the use case or from ModeloDeRespuesta then comes out of this
        // call and not later during JSON writing. The array also matches the
        // FacturasCompraDameListaOkFactura[] type declared for the 200 response. An empty result
        // is returned as an empty JSON array with status 200, not as 404.
        var l_respuesta = p_casoDeUso.Ejecuta(
            p_empgrupo_cod, p_emp_cod, p_filtros, p_orden, p_pagina, p_elementos
        ).Select(p => p.ModeloDeRespuesta()).ToArray();
        // The mapped models are returned as they are, so the field names the client sees are those
        // of the response model and not those of the use case result.
        return Ok(l_respuesta);
    }
    /// <summary>
    /// Interfaz de invocación del controlador.
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso.</param>
    /// <param name="p_empgrupo_cod">Código del grupo de empresarios de Empresario04L. Por ejemplo: "GRP01". Un grupo de empresarios es un conjunto de empresarios que comparten la misma configuración de elementos, pudiendo haber en ellos empresas con datos independientes.</param>
    /// <param name="p_emp_cod">Código de empresa. Por ejemplo: "EMP01".</param>
    /// <param name="p_factutipo_cod">Código de tipo de factura de compra. Por ejemplo: "C".</param>
    /// <param name="p_n_factura">Número de factura de compra. Por ejemplo: 1.</param>
    [Authorize(Roles = "P")]
    [Route("/facturas-compra/{empgrupo_cod}/{emp_cod}/{factutipo_cod}/{n_factura}", Name = "facturasCompraDameFicha")]
    [HttpGet]
    [Produces("application/json", "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(FacturasCompraDameFichaOkFactura))]
    [ValidacionDeModelo]
    public IActionResult AccionFacturasCompraDameFicha(
        [FromServices] IFacturasCompraDameFicha p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")][Required] string p_emp_cod,
        [FromRoute(Name = "factutipo_cod")][Required] string p_factutipo_cod,
        [FromRoute(Name = "n_factura")][Required] int p_n_factura
    )
    {
        // Same rule as the list endpoints: this is the fallback when the automatic 400 of
        // [ApiController] is turned off. n_factura is an int route value, so a non-numeric segment
        // fails binding and is rejected here. Whether the route then matches at all depends on the
        // routing setup, not on this check.
        if (!ModelState.IsValid)
        {
            // The client gets the full set of binding and validation errors, and the use case is
            // never called with partial keys.
            return BadRequest(ModelState);
        }
        // The four keys are passed on in route order, with group, company, invoice type and
        // invoice number together picking one invoice. They must keep the same order as in the use
        // case's Ejecuta.
        return FacturasCompraDameFicha(p_empgrupo_cod, p_emp_cod, p_factutipo_cod, p_n_factura, p_casoDeUso);
    }
    /// <param name="p_empgrupo_cod">Código del grupo de empresarios de Empresario04L. Por ejemplo: "GRP01". Un grupo de empresarios es un conjunto de empresarios que comparten la misma configuración de elementos, pudiendo haber en ellos empresas con datos independientes.</param>
    /// <param name="p_emp_cod">Código de empresa. Por ejemplo: "EMP01".</param>
    /// <param name="p_factutipo_cod">Código de tipo de factura de compra. Por ejemplo: "C".</param>
    /// <param name="p_n_factura">Número de factura de compra. Por ejemplo: 1.</param>
    /// <param name="p_casoDeUso">Caso de uso.</param>
    /// <returns>Ok</returns>
    private IActionResult FacturasCompraDameFicha(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_factutipo_cod,
        int p_n_factura,
        IFacturasCompraDameFicha p_casoDeUso
    )
    {
        // ModeloDeRespuesta is called straight on what Ejecuta returns, so how an invoice that
        // does not exist is reported is left to the use case. No 404 is produced in this method.
        var l_respuesta = p_casoDeUso.Ejecuta(
            p_empgrupo_cod, p_emp_cod, p_factutipo_cod, p_n_factura
        ).ModeloDeRespuesta();
        // A single object is returned, not an array, which matches the
        // FacturasCompraDameFichaOkFactura type declared for the 200 response.
        return Ok(l_respuesta);
    }
    /// <summary>
    /// Interfaz de invocación del controlador.
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso.</param>
    /// <param name="p_empgrupo_cod">Código del grupo de empresarios de Empresario04L. Por ejemplo: "GRP01". Un grupo de empresarios es un conjunto de empresarios que comparten la misma configuración de elementos, pudiendo haber en ellos empresas con datos independientes.</param>
    /// <param name="p_emp_cod">Código de empresa. Por ejemplo: "EMP01".</param>
    /// <param name="p_factutipo_cod">Código de tipo de factura de compra. Por ejemplo: "C".</param>
    /// <param name="p_n_factura">Número de factura de compra. Por ejemplo: 1.</param>
    /// <param name="p_filtros">Compendio de filtros de los resultados de la consulta.</param>
    /// <param name="p_orden">Lista de campos, separados por coma, utilizada para establecer el orden de los resultados de la consulta.</param>
    /// <param name="p_pagina">Permite acceder a un subconjunto de los resultados de la consulta generados mediante paginación. El parámetro elementos es obligatorio cuando se utiliza este parámetro.</param>
    /// <param name="p_elementos">Número de elementos máximo a recuperar, utilizado para limitar el número de resultados. El parámetro pagina es obligatorio cuando se utiliza este parámetro.</param>
    [Authorize(Roles = "P")]
    [Route("/facturas-compra/{empgrupo_cod}/{emp_cod}/{factutipo_cod}/{n_factura}/lineas", Name = "lineasFacturaCompraDameLista")]
    [HttpGet]
    [Produces("application/json", "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(LineasFacturaCompraDameListaOkLinea[]))]
    [ValidacionDeModelo]
    public IActionResult AccionLineasFacturaCompraDameLista(
        [FromServices] ILineasFacturaCompraDameLista p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")][Required] string p_emp_cod,
        [FromRoute(Name = "factutipo_cod")][Required] string p_factutipo_cod,
        [FromRoute(Name = "n_factura")][Required] int p_n_factura,
        [FromQuery(Name = "filtros")] string p_filtros,
        [FromQuery(Name = "orden")] string p_orden,
        [FromQuery(Name = "pagina")] int? p_pagina = 1,
        [FromQuery(Name = "elementos")][ElementosLimitados] int? p_elementos = null
    )
    {
        // Fallback validation for the lines list. It applies the same rules as the invoice list
        // plus the two invoice keys. elementos is checked by ElementosLimitados before any data is
        // read.
        if (!ModelState.IsValid)
        {
            // The 400 is returned before the filter and sort text is parsed, so badly bound paging
            // never reaches the use case.
            return BadRequest(ModelState);
        }
        // The invoice keys come from the route and the filter, sort and paging values come from
        // the query. Filters and sort therefore apply within one invoice's lines only. The default
        // of pagina = 1 is passed even when the client asked for no paging.
        return LineasFacturaCompraDameLista(
            p_empgrupo_cod, p_emp_cod, p_factutipo_cod, p_n_factura, Condicion.Crea(p_filtros), Ordenacion.Crea(p_orden), p_pagina, p_elementos, p_casoDeUso);
    }
    /// <param name="p_empgrupo_cod">Código del grupo de empresarios de Empresario04L. Por ejemplo: "GRP01". Un grupo de empresarios es un conjunto de empresarios que comparten la misma configuración de elementos, pudiendo haber en ellos empresas con datos independientes.</param>
    /// <param name="p_emp_cod">Código de empresa. Por ejemplo: "EMP01".</param>
    /// <param name="p_factutipo_cod">Código de tipo de factura de compra. Por ejemplo: "C".</param>
    /// <param name="p_n_factura">Número de factura de compra. Por ejemplo: 1.</param>
    /// <param name="p_filtros">Compendio de filtros de los resultados de la consulta.</param>
    /// <param name="p_orden">Lista de campos, separados por coma, utilizada para establecer el orden de los resultados de la consulta.</param>
    /// <param name="p_pagina">Permite acceder a un subconjunto de los resultados de la consulta generados mediante paginación. El parámetro elementos es obligatorio cuando se utiliza este parámetro.</param>
    /// <param name="p_elementos">Número de elementos máximo a recuperar, utilizado para limitar el número de resultados. El parámetro pagina es obligatorio cuando se utiliza este parámetro.</param>
    /// <param name="p_casoDeUso">Caso de uso.</param>
    /// <returns>Ok</returns>
    private IActionResult LineasFacturaCompraDameLista(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_factutipo_cod,
        int p_n_factura,
        Condicion p_filtros,
        Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos,
        ILineasFacturaCompraDameLista p_casoDeUso
    )
    {
        // ToArray reads and maps every line of the requested page here, so an error in the use
        // case or in the mapping surfaces inside the action. It also matches the
        // LineasFacturaCompraDameListaOkLinea[] response type.
        var l_respuesta = p_casoDeUso.Ejecuta(
            p_empgrupo_cod, p_emp_cod, p_factutipo_cod, p_n_factura, p_filtros, p_orden, p_pagina, p_elementos
        ).Select(p => p.ModeloDeRespuesta()).ToArray();
        // An invoice with no lines, or a page past the end, gives an empty array with status 200.
        return Ok(l_respuesta);
    }
    /// <summary>
    /// Interfaz de invocación del controlador.
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso.</param>
    /// <param name="p_empgrupo_cod">Código del grupo de empresarios de Empresario04L. Por ejemplo: "GRP01". Un grupo de empresarios es un conjunto de empresarios que comparten la misma configuración de elementos, pudiendo haber en ellos empresas con datos independientes.</param>
    /// <param name="p_emp_cod">Código de empresa. Por ejemplo: "EMP01".</param>
    /// <param name="p_factutipo_cod">Código de tipo de factura de compra. Por ejemplo: "C".</param>
    /// <param name="p_n_factura">Número de factura de compra. Por ejemplo: 1.</param>
    /// <param name="p_filtros">Compendio de filtros de los resultados de la consulta.</param>
    /// <param name="p_orden">Lista de campos, separados por coma, utilizada para establecer el orden de los resultados de la consulta.</param>
    /// <param name="p_pagina">Permite acceder a un subconjunto de los resultados de la consulta generados mediante paginación. El parámetro elementos es obligatorio cuando se utiliza este parámetro.</param>
    /// <param name="p_elementos">Número de elementos máximo a recuperar, utilizado para limitar el número de resultados. El parámetro pagina es obligatorio cuando se utiliza este parámetro.</param>
    [Authorize(Roles = "P")]
    [Route("/facturas-compra/{empgrupo_cod}/{emp_cod}/{factutipo_cod}/{n_factura}/descuentos", Name = "descuentosFacturaCompraDameLista")]
    [HttpGet]
    [Produces("application/json", "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(DescuentosFacturaCompraDameListaOkDescuento[]))]
    [ValidacionDeModelo]
    public IActionResult AccionDescuentosFacturaCompraDameLista(
        [FromServices] IDescuentosFacturaCompraDameLista p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")][Required] string p_emp_cod,
        [FromRoute(Name = "factutipo_cod")][Required] string p_factutipo_cod,
        [FromRoute(Name = "n_factura")][Required] int p_n_factura,
        [FromQuery(Name = "filtros")] string p_filtros,
        [FromQuery(Name = "orden")] string p_orden,
        [FromQuery(Name = "pagina")] int? p_pagina = 1,
        [FromQuery(Name = "elementos")][ElementosLimitados] int? p_elementos = null
    )
    {
        // Fallback validation for the discounts list. It follows the same rules as the lines
        // endpoint, so the four keys must be valid before anything else runs.
        if (!ModelState.IsValid)
        {
            // The 400 is returned before the use case is called.
            return BadRequest(ModelState);
        }
        // The arguments are passed in the same order as for lines. The invoice keys come first,
        // then the parsed filter and sort, then pagina (1 by default) and elementos (null by
        // default).
        return DescuentosFacturaCompraDameLista(
            p_empgrupo_cod, p_emp_cod, p_factutipo_cod, p_n_factura, Condicion.Crea(p_filtros), Ordenacion.Crea(p_orden), p_pagina, p_elementos, p_casoDeUso);
    }
    /// <param name="p_empgrupo_cod">Código del grupo de empresarios de Empresario04L. Por ejemplo: "GRP01". Un grupo de empresarios es un conjunto de empresarios que comparten la misma configuración de elementos, pudiendo haber en ellos empresas con datos independientes.</param>
    /// <param name="p_emp_cod">Código de empresa. Por ejemplo: "EMP01".</param>
    /// <param name="p_factutipo_cod">Código de tipo de factura de compra. Por ejemplo: "C".</param>
    /// <param name="p_n_factura">Número de factura de compra. Por ejemplo: 1.</param>
    /// <param name="p_filtros">Compendio de filtros de los resultados de la consulta.</param>
    /// <param name="p_orden">Lista de campos, separados por coma, utilizada para establecer el orden de los resultados de la consulta.</param>
    /// <param name="p_pagina">Permite acceder a un subconjunto de los resultados de la consulta generados mediante paginación. El parámetro elementos es obligatorio cuando se utiliza este parámetro.</param>
    /// <param name="p_elementos">Número de elementos máximo a recuperar, utilizado para limitar el número de resultados. El parámetro pagina es obligatorio cuando se utiliza este parámetro.</param>
    /// <param name="p_casoDeUso">Caso de uso.</param>
    /// <returns>Ok</returns>
    private IActionResult DescuentosFacturaCompraDameLista(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_factutipo_cod,
        int p_n_factura,
        Condicion p_filtros,
        Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos,
        IDescuentosFacturaCompraDameLista p_casoDeUso
    )
    {
        // ToArray makes the discounts be read and mapped inside the action and gives the
        // DescuentosFacturaCompraDameListaOkDescuento[] shape declared for the 200 response.
        var l_respuesta = p_casoDeUso.Ejecuta(
            p_empgrupo_cod, p_emp_cod, p_factutipo_cod, p_n_factura, p_filtros, p_orden, p_pagina, p_elementos
        ).Select(p => p.ModeloDeRespuesta()).ToArray();
        // No discounts gives an empty array with status 200.
        return Ok(l_respuesta);
    }
    /// <summary>
    /// Interfaz de invocación del controlador.
    /// </summary>
    /// <param name="p_casoDeUso">Caso de uso.</param>
    /// <param name="p_empgrupo_cod">Código del grupo de empresarios de Empresario04L. Por ejemplo: "GRP01". Un grupo de empresarios es un conjunto de empresarios que comparten la misma configuración de elementos, pudiendo haber en ellos empresas con datos independientes.</param>
    /// <param name="p_emp_cod">Código de empresa. Por ejemplo: "EMP01".</param>
    /// <param name="p_factutipo_cod">Código de tipo de factura de compra. Por ejemplo: "C".</param>
    /// <param name="p_n_factura">Número de factura de compra. Por ejemplo: 1.</param>
    /// <param name="p_filtros">Compendio de filtros de los resultados de la consulta.</param>
    /// <param name="p_orden">Lista de campos, separados por coma, utilizada para establecer el orden de los resultados de la consulta.</param>
    /// <param name="p_pagina">Permite acceder a un subconjunto de los resultados de la consulta generados mediante paginación. El parámetro elementos es obligatorio cuando se utiliza este parámetro.</param>
    /// <param name="p_elementos">Número de elementos máximo a recuperar, utilizado para limitar el número de resultados. El parámetro pagina es obligatorio cuando se utiliza este parámetro.</param>
    [Authorize(Roles = "P")]
    [Route("/facturas-compra/{empgrupo_cod}/{emp_cod}/{factutipo_cod}/{n_factura}/recargos", Name = "recargosFacturaCompraDameLista")]
    [HttpGet]
    [Produces("application/json", "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(RecargosFacturaCompraDameListaOkRecargo[]))]
    [ValidacionDeModelo]
    public IActionResult AccionRecargosFacturaCompraDameLista(
        [FromServices] IRecargosFacturaCompraDameLista p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")][Required] string p_emp_cod,
        [FromRoute(Name = "factutipo_cod")][Required] string p_factutipo_cod,
        [FromRoute(Name = "n_factura")][Required] int p_n_factura,
        [FromQuery(Name = "filtros")] string p_filtros,
        [FromQuery(Name = "orden")] string p_orden,
        [FromQuery(Name = "pagina")] int? p_pagina = 1,
        [FromQuery(Name = "elementos")][ElementosLimitados] int? p_elementos = null
    )
    {
        // Fallback validation for the surcharges list. It follows the same rules as the lines and
        // discounts endpoints.
        if (!ModelState.IsValid)
        {
            // The 400 is returned before the use case is called.
            return BadRequest(ModelState);
        }
        // The arguments are passed in the same order as the other sub-lists of one invoice, with
        // the defaults pagina = 1 and elementos = null.
        return RecargosFacturaCompraDameLista(
            p_empgrupo_cod, p_emp_cod, p_factutipo_cod, p_n_factura, Condicion.Crea(p_filtros), Ordenacion.Crea(p_orden), p_pagina, p_elementos, p_casoDeUso);
    }
    /// <param name="p_empgrupo_cod">Código del grupo de empresarios de Empresario04L. Por ejemplo: "GRP01". Un grupo de empresarios es un conjunto de empresarios que comparten la misma configuración de elementos, pudiendo haber en ellos empresas con datos independientes.</param>
    /// <param name="p_emp_cod">Código de empresa. Por ejemplo: "EMP01".</param>
    /// <param name="p_factutipo_cod">Código de tipo de factura de compra. Por ejemplo: "C".</param>
    /// <param name="p_n_factura">Número de factura de compra. Por ejemplo: 1.</param>
    /// <param name="p_filtros">Compendio de filtros de los resultados de la consulta.</param>
    /// <param name="p_orden">Lista de campos, separados por coma, utilizada para establecer el orden de los resultados de la consulta.</param>
    /// <param name="p_pagina">Permite acceder a un subconjunto de los resultados de la consulta generados mediante paginación. El parámetro elementos es obligatorio cuando se utiliza este parámetro.</param>
    /// <param name="p_elementos">Número de elementos máximo a recuperar, utilizado para limitar el número de resultados. El parámetro pagina es obligatorio cuando se utiliza este parámetro.</param>
    /// <param name="p_casoDeUso">Caso de uso.</param>
    /// <returns>Ok</returns>
    private IActionResult RecargosFacturaCompraDameLista(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_factutipo_cod,
        int p_n_factura,
        Condicion p_filtros,
        Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos,
        IRecargosFacturaCompraDameLista p_casoDeUso
    )
    {
        // ToArray makes the surcharges be read and mapped inside the action and gives the
        // RecargosFacturaCompraDameListaOkRecargo[] shape declared for the 200 response.
        var l_respuesta = p_casoDeUso.Ejecuta(
            p_empgrupo_cod, p_emp_cod, p_factutipo_cod, p_n_factura, p_filtros, p_orden, p_pagina, p_elementos
        ).Select(p => p.ModeloDeRespuesta()).ToArray();
        // No surcharges gives an empty array with status 200.
        return Ok(l_respuesta);
    }
}
