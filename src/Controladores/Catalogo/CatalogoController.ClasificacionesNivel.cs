/*
 * Serves the classifications under one classification list of a company group's catalogue. The
 * path matches the flat classification endpoint plus one more route value, lista_gaclasif_cod. An
 * invalid model state gives 400. Otherwise filtros and orden are parsed into Condicion and
 * Ordenacion, and the private helper calls the use case and maps every result to
 * CatalogoDameClasificacionesNivelOkClasificacion for a 200 array.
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
    /// The group code and the list code both come from path segments. The company code, filters,
    /// order and paging come from the query.
    /// </summary>
    [Authorize(Roles = "A,C")]
    [Route("/catalogo/{empgrupo_cod}/{lista_gaclasif_cod}/clasificaciones", Name = "catalogoDameClasificacionesNivel")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(CatalogoDameClasificacionesNivelOkClasificacion[]))]
    [ProducesResponseType(400, Type = typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionCatalogoDameClasificacionesNivel([FromServices] ICatalogoDameClasificacionesNivel p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
        [FromRoute(Name = "lista_gaclasif_cod")][Required] string p_lista_gaclasif_cod,
        [FromQuery(Name = "emp_cod")][Required] string p_emp_cod,
        [FromQuery(Name = "filtros")] string p_filtros,
        [FromQuery(Name = "orden")] string p_orden,
        [FromQuery(Name = "pagina")] int? p_pagina = 1,
        [FromQuery(Name = "elementos")][ElementosLimitados] int? p_elementos = null)
    {
        // Any binding or validation failure returns 400 here, before the condition strings are
        // parsed.
        if (!ModelState.IsValid)
        {
            return BadRequest(ModelState);
        }
        else
        {
            // The list code travels second, right after the group code, which is the order the
            // helper and the use case take. Both are strings, so a swap would compile unnoticed.
            return CatalogoDameClasificacionesNivel(
                p_empgrupo_cod,
                p_lista_gaclasif_cod,
                p_emp_cod,
                Condicion.Crea(p_filtros),
                Ordenacion.Crea(p_orden),
                p_pagina,
                p_elementos,
                p_casoDeUso);
        }
    }

    private IActionResult CatalogoDameClasificacionesNivel(string p_empgrupo_cod,
        string p_lista_gaclasif_cod,
        string p_emp_cod,
        Condicion p_filtros,
        Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos,
        ICatalogoDameClasificacionesNivel p_casoDeUso)
    {
        // ToArray finishes the mapping before Ok. No results give 200 with an empty array.
        var resultado = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_lista_gaclasif_cod, p_emp_cod, p_filtros, p_orden, p_pagina, p_elementos)
            .Select(p => CatalogoDameClasificacionesNivelOkClasificacion.DeModeloDeCasoDeUso(p))
            .ToArray();

        return Ok(resultado);
    }
}
