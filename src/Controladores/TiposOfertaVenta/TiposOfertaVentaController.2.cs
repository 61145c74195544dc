/*
 * GET endpoint that lists the sale-offer types of one company and is restricted to four roles. The
 * route codes select the company and the query text becomes filter and ordering objects. The use
 * case's items are mapped one by one to response models and sent as a JSON array.
 */
namespace Dalrazo.Api.Modulo.B2B.Controladores.TiposOfertaVenta;

using System.ComponentModel.DataAnnotations;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposOfertaVenta;
using Dalrazo.Mvc.Atributos;

//*****************************************
//     Módulo/Controlador/Tipos oferta venta
//*****************************************
[ApiController]
public class TiposOfertaVentaController : ControllerBase
{
    /// <summary>
    /// The comma-separated roles mean a caller in any one of DP, GP, JP or AD is allowed;
    /// authenticated callers in none of them are refused.
    /// </summary>
    [Authorize(Roles = "DP,GP,JP,AD")]
    [Route("/tipos-oferta-venta/{empgrupo_cod}/{emp_cod}", Name = "tiposOfertaVentaDameLista")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(TiposOfertaVentaDameListaOkTipoOfertaVenta[]))]
    [ProducesResponseType(400, Type = typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionTiposOfertaVentaDameLista([FromServices] ITiposOfertaVentaDameLista p_casoDeUso
        , [FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod
        , [FromRoute(Name = "emp_cod")][Required] string p_emp_cod
        , [FromQuery(Name = "filtros")] string p_filtros
        , [FromQuery(Name = "orden")] string p_orden
        , [FromQuery(Name = "pagina")]int? p_pagina=1
        , [FromQuery(Name = "elementos")][ElementosLimitados] int? p_elementos=default
        )
    {
        // A failed model validation returns 400 before any parsing or use-case call.
        if (!ModelState.IsValid)
        {
            return BadRequest(ModelState);
        }

        // Defaults apply when the query omits them: pagina is 1 and elementos is null.
        return TiposOfertaVentaDameLista(p_empgrupo_cod, p_emp_cod, Dalrazo.Filtros.Condicion.Crea(p_filtros), Dalrazo.Filtros.Ordenacion.Crea(p_orden), p_pagina, p_elementos, p_casoDeUso);
    }

    private IActionResult TiposOfertaVentaDameLista(string p_empgrupo_cod, string p_emp_cod, Dalrazo.Filtros.Condicion p_filtros, Dalrazo.Filtros.Ordenacion p_orden, int? p_pagina, int? p_elementos, ITiposOfertaVentaDameLista p_casoDeUso)
    {
        // ToArray materializes the mapping before Ok and preserves the order; an empty result is
        // sent as [].
        var modelo = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_filtros, p_orden, p_pagina, p_elementos).Select(p => p.ModeloDeRespuesta()).ToArray();
        return Ok(modelo);
    }

}
