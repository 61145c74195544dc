/*
 * GET endpoint that lists the sale-offer state types of one company, scoped by the group and
 * company codes in the route. The filtros and orden query strings are parsed into objects before
 * the use case runs. The use case's items are then mapped to response models through the
 * Extensiones class.
 */
namespace Dalrazo.Api.Modulo.B2B.Controladores.TiposEstadoOfertaVenta;

using System.ComponentModel.DataAnnotations;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposEstadoOfertaVenta;
using Dalrazo.Api.Atributos;
using Dalrazo.Mvc.Atributos;

//*****************************************
//     Módulo/Controlador/Tipos estado oferta venta
//*****************************************
[ApiController]
[ExtensionOpenApi(Clave: "x-apigen-titulo", Valor: "Tipos de estado de ofertas de ventas")]
public class TiposEstadoOfertaVentaController : ControllerBase
{
    /// <summary>
    /// Any authenticated user may call it. Both route codes must be present for the route to match
    /// at all.
    /// </summary>
    [Authorize]
    [Route("/tipos-estado-oferta-venta/{empgrupo_cod}/{emp_cod}", Name = "tiposEstadoOfertaVentaDameLista")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(TiposEstadoOfertaVentaDameListaOkTipoEstadoOfertaVenta[]))]
    [ProducesResponseType(400, Type = typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionTiposEstadoOfertaVentaDameLista([FromServices] ITiposEstadoOfertaVentaDameLista p_casoDeUso
        , [FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod
        , [FromRoute(Name = "emp_cod")][Required] string p_emp_cod
        , [FromQuery(Name = "filtros")] string p_filtros
        , [FromQuery(Name = "orden")] string p_orden
        , [FromQuery(Name = "pagina")]int? p_pagina=1
        , [FromQuery(Name = "elementos")][ElementosLimitados] int? p_elementos=default
        )
    {
        if (!ModelState.IsValid)
        {
            return BadRequest(ModelState);
        }

        // Parsing happens here, so the private method and the use case only deal with Condicion
        // and Ordenacion objects. When absent from the query, pagina defaults to 1 and elementos
        // to null.
        return TiposEstadoOfertaVentaDameLista(p_empgrupo_cod, p_emp_cod, Dalrazo.Filtros.Condicion.Crea(p_filtros), Dalrazo.Filtros.Ordenacion.Crea(p_orden), p_pagina, p_elementos, p_casoDeUso);
    }

    private IActionResult TiposEstadoOfertaVentaDameLista(string p_empgrupo_cod, string p_emp_cod, Dalrazo.Filtros.Condicion p_filtros, Dalrazo.Filtros.Ordenacion p_orden, int? p_pagina, int? p_elementos, ITiposEstadoOfertaVentaDameLista p_casoDeUso)
    {
        // ToArray materializes the mapped items before Ok and keeps the use case's order; no items
        // gives an empty array.
        var modelo = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_filtros, p_orden, p_pagina, p_elementos).Select(p => p.ModeloDeRespuesta()).ToArray();
        return Ok(modelo);
    }

}
