/*
 * Serves the classifications of a company group's catalogue over HTTP GET. The public action
 * returns 400 on an invalid model state. Otherwise it parses filtros and orden and forwards them,
 * with the company code and paging values, to the private helper. Unlike the article endpoints,
 * there is no client-price code or image format, so no enum conversion happens. Each result is
 * mapped to CatalogoDameClasificacionesOkClasificacion before a 200 array response.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using Macross.Json.Extensions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.B2B;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Catalogo;
using Dalrazo.Api.Atributos;
using Dalrazo.Filtros;
using Dalrazo.Mvc.Atributos;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Catalogo;

public partial class CatalogoController 
{
    /// <summary>
    /// Access uses the same roles as the other catalogue actions. Only the group code is a path
    /// segment, and emp_cod is a required query value.
    /// </summary>
    [Authorize(Roles = "A,C")]
    [Route("/catalogo/{empgrupo_cod}/clasificaciones", Name = "catalogoDameClasificaciones")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(CatalogoDameClasificacionesOkClasificacion[]))]
    [ProducesResponseType(400, Type = typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionCatalogoDameClasificaciones([FromServices] ICatalogoDameClasificaciones p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
        [FromQuery(Name = "emp_cod")][Required] string p_emp_cod,
        [FromQuery(Name = "filtros")] string p_filtros,
        [FromQuery(Name = "orden")] string p_orden,
        [FromQuery(Name = "pagina")] int? p_pagina = 1,
        [FromQuery(Name = "elementos")][ElementosLimitados] int? p_elementos = null)
    {
        // A missing emp_cod, or an elementos value rejected by ElementosLimitados, makes
        // ModelState invalid and stops the request with 400.
        if (!ModelState.IsValid)
        {
            return BadRequest(ModelState);
        }
        else
        {
            // pagina defaults to 1 when omitted and elementos to null, and both pass through
            // unchanged.
            return CatalogoDameClasificaciones(
                p_empgrupo_cod,
                p_emp_cod,
                Condicion.Crea(p_filtros),
                Ordenacion.Crea(p_orden),
                p_pagina,
                p_elementos,
                p_casoDeUso);
        }
    }

    private IActionResult CatalogoDameClasificaciones(string p_empgrupo_cod,
        string p_emp_cod,
        Condicion p_filtros,
        Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos,
        ICatalogoDameClasificaciones p_casoDeUso)
    {
        // ToArray completes the mapping before the result is written. An empty sequence gives an
        // empty JSON array with 200.
        var resultado = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_filtros, p_orden, p_pagina, p_elementos)
            .Select(p => CatalogoDameClasificacionesOkClasificacion.DeModeloDeCasoDeUso(p))
            .ToArray();

        return Ok(resultado);
    }
}
