/*
 * Serves the list of values that one catalogue filter field can take within a classification list.
 * Here the company code is a path segment, and the field comes from the route as the
 * ValoresFiltroCatalogoDameListacampoParametro enum. The public action returns 400 on an invalid
 * model state. Otherwise it parses filtros, orden and the optional filtrosClasifProd into
 * Condicion and Ordenacion values. The helper calls the use case through
 * ValoresFiltroCatalogoDameListaExtensiones, which converts the field enum, and maps each value to
 * ValoresFiltroCatalogoDameListaOkValorDeFiltro for a 200 array.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Atributos;
using Dalrazo.Api.Abstracciones.B2B;
using Dalrazo.Filtros;
using Dalrazo.Jsons.Conversores;
using Macross.Json.Extensions;
using Dalrazo.Mvc.Atributos;
using Microsoft.AspNetCore.Authorization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Catalogo;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Catalogo;

public partial class CatalogoController 
{
    /// <summary>
    /// The route carries the group, company, list code and field as four path values, and all four
    /// are marked required.
    /// </summary>
    [Authorize(Roles = "A,C")]
    [Route("/catalogo/{empgrupo_cod}/{emp_cod}/{lista_gaclasif_cod}/filtros/{campo}/valores", Name = "valoresFiltroCatalogoDameLista")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(ValoresFiltroCatalogoDameListaOkValorDeFiltro[]))]
    [ProducesResponseType(400, Type = typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionValoresFiltroCatalogoDameLista([FromServices] Abstracciones.B2B.CasosDeUso.Catalogo.IValoresFiltroCatalogoDameLista p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod")][Required] string p_emp_cod,
        [FromRoute(Name = "lista_gaclasif_cod")][Required] string p_lista_gaclasif_cod,
        [FromRoute(Name = "campo")][Required] ValoresFiltroCatalogoDameListacampoParametro p_campo,
        [FromQuery(Name = "filtros")] string p_filtros,
        [FromQuery(Name = "orden")] string p_orden,
        [FromQuery(Name = "pagina")] int? p_pagina = 1,
        [FromQuery(Name = "elementos")][ElementosLimitados] int? p_elementos = null,
        [FromQuery(Name = "filtrosClasifProd")] string p_filtrosClasifProd = null)
    {
        // Any of these makes ModelState invalid and returns 400: a campo text that does not bind
        // to the enum, a missing path value, or an elementos value rejected by ElementosLimitados.
        if (!ModelState.IsValid)
        {
            return BadRequest(ModelState);
        }
        else
        {
            // filtrosClasifProd defaults to null when absent but is still passed through
            // Condicion.Crea like the other filter strings. It goes after the paging values, as
            // the helper expects.
            return ValoresFiltroCatalogoDameLista(
                p_empgrupo_cod,
                p_emp_cod,
                p_lista_gaclasif_cod,
                p_campo,
                Condicion.Crea(p_filtros),
                Ordenacion.Crea(p_orden),
                p_pagina,
                p_elementos,
                Condicion.Crea(p_filtrosClasifProd),
                p_casoDeUso);
        }
    }

    /// <summary>
    /// The parameters keep the same order as the extension Ejecuta, with the two Condicion
    /// parameters separated by the paging values.
    /// </summary>
    private IActionResult ValoresFiltroCatalogoDameLista(string p_empgrupo_cod,
        string p_emp_cod,
        string p_lista_gaclasif_cod,
        ValoresFiltroCatalogoDameListacampoParametro p_campo,
        Condicion p_filtros,
        Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos,
        Condicion p_filtrosClasifProd,
        Abstracciones.B2B.CasosDeUso.Catalogo.IValoresFiltroCatalogoDameLista p_casoDeUso)
    {
        // Passing the controller enum for campo selects the extension Ejecuta, which converts it.
        // ToArray completes the mapping, and an empty result gives 200 with an empty array.
        var resultado = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_lista_gaclasif_cod, p_campo, p_filtros, p_orden, p_pagina, p_elementos, p_filtrosClasifProd)
            .Select(p => ValoresFiltroCatalogoDameListaOkValorDeFiltro.DeModeloDeCasoDeUso(p))
            .ToArray();

        return Ok(resultado);
    }

}
