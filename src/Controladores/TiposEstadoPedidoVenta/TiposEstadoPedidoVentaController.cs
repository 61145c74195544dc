/*
 * GET endpoint that lists the sale-order state types of one company. It takes the group and
 * company codes from the route, and filters, ordering and paging from the query. It parses the
 * query text, calls the use case and returns its items as response models in one array.
 */
namespace Dalrazo.Api.Modulo.B2B.Controladores.TiposEstadoPedidoVenta;

using System.ComponentModel.DataAnnotations;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposEstadoPedidoVenta;
using Dalrazo.Mvc.Atributos;

//*****************************************
//     Módulo/Controlador/Tipos estado pedido venta
//*****************************************
[ApiController]
public class TiposEstadoPedidoVentaController : ControllerBase
{
    /// <summary>
    /// Open to any authenticated user, with no role restriction.
    /// </summary>
    [Authorize]
    [Route("/tipos-estado-pedido-venta/{empgrupo_cod}/{emp_cod}", Name = "tiposEstadoPedidoVentaDameLista")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(TiposEstadoPedidoVentaDameListaOkTipoEstadoPedidoVenta[]))]
    [ProducesResponseType(400, Type = typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionTiposEstadoPedidoVentaDameLista([FromServices] ITiposEstadoPedidoVentaDameLista p_casoDeUso
        , [FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod
        , [FromRoute(Name = "emp_cod")][Required] string p_emp_cod
        , [FromQuery(Name = "filtros")] string p_filtros
        , [FromQuery(Name = "orden")] string p_orden
        , [FromQuery(Name = "pagina")]int? p_pagina=1
        , [FromQuery(Name = "elementos")][ElementosLimitados] int? p_elementos=default
        )
    {
        // Invalid route or query values end the request here with a 400 carrying the model state.
        if (!ModelState.IsValid)
        {
            return BadRequest(ModelState);
        }

        // With no pagina in the query the value 1 is passed; elementos stays null unless given.
        return TiposEstadoPedidoVentaDameLista(p_empgrupo_cod, p_emp_cod, Dalrazo.Filtros.Condicion.Crea(p_filtros), Dalrazo.Filtros.Ordenacion.Crea(p_orden), p_pagina, p_elementos, p_casoDeUso);
    }

    private IActionResult TiposEstadoPedidoVentaDameLista(string p_empgrupo_cod, string p_emp_cod, Dalrazo.Filtros.Condicion p_filtros, Dalrazo.Filtros.Ordenacion p_orden, int? p_pagina, int? p_elementos, ITiposEstadoPedidoVentaDameLista p_casoDeUso)
    {
        // ToArray forces the mapping before Ok, so the array keeps the use case's order and is
        // empty when nothing is returned.
        var modelo = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_filtros, p_orden, p_pagina, p_elementos).Select(p => p.ModeloDeRespuesta()).ToArray();
        return Ok(modelo);
    }

}
