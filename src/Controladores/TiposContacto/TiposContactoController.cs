/*
 * GET endpoint that lists contact types. It turns the filtros and orden query strings into filter
 * and ordering objects and passes them, with the page number and size, to the use case. Each
 * returned item is then mapped to a response model.
 */
namespace Dalrazo.Api.Modulo.B2B.Controladores.TiposContacto;

using System.ComponentModel.DataAnnotations;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposContacto;
using Dalrazo.Api.Atributos;
using Dalrazo.Mvc.Atributos;

//*****************************************
//     Módulo/Controlador/Tipos de contacto
//*****************************************
[ApiController]
[ExtensionOpenApi(Clave: "x-apigen-titulo", Valor: "Tipos de contacto")]
public class TiposContactoController : ControllerBase
{
    [Authorize]
    [Route("/tipos-contacto", Name = "tiposContactoDameLista")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(TiposContactoDameListaOkTipoContacto[]))]
    [ProducesResponseType(400, Type = typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionTiposContactoDameLista([FromServices] ITiposContactoDameLista p_casoDeUso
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

        // When the query omits pagina the default 1 is used, and an omitted elementos stays null;
        // a bare /tipos-contacto asks for page 1 with no explicit size.
        return TiposContactoDameLista(Dalrazo.Filtros.Condicion.Crea(p_filtros), Dalrazo.Filtros.Ordenacion.Crea(p_orden), p_pagina, p_elementos, p_casoDeUso);
    }

    private IActionResult TiposContactoDameLista(Dalrazo.Filtros.Condicion p_filtros, Dalrazo.Filtros.Ordenacion p_orden, int? p_pagina, int? p_elementos, ITiposContactoDameLista p_casoDeUso)
    {
        // ToArray runs the mapping before Ok, so items keep the use case's order and an empty
        // result is sent as an empty JSON array.
        var modelo = p_casoDeUso.Ejecuta(p_filtros, p_orden, p_pagina, p_elementos).Select(p => p.ModeloDeRespuesta()).ToArray();
        return Ok(modelo);
    }

}
