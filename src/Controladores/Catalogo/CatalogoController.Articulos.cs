/*
 * Serves a catalogue's flat article list for a company group over HTTP GET. The public action
 * returns 400 when model binding or validation failed. Otherwise it parses the raw filtros and
 * orden query strings into Condicion and Ordenacion and hands every value to the private helper.
 * The helper calls the use case through the Ejecuta extension, which converts the image format
 * enum into the use-case model. It then maps each returned article to
 * CatalogoDameArticulosOkArticulo and answers 200 with the array.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using Macross.Json.Extensions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.B2B;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Catalogo;
using Dalrazo.Api.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;
using Dalrazo.Mvc.Atributos;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Catalogo;

public partial class CatalogoController 
{
    /// <summary>
    /// A caller needs either of the two listed roles. Only the group code is a path segment; the
    /// company, client-price code, filters, order, paging and image format come from the query
    /// string.
    /// </summary>
    [Authorize(Roles = "A,C")]
    [Route("/catalogo/{empgrupo_cod}/articulos", Name = "catalogoDameArticulos")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(CatalogoDameArticulosOkArticulo[]))]
    [ProducesResponseType(400, Type = typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionCatalogoDameArticulos([FromServices] ICatalogoDameArticulos p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
        [FromQuery(Name = "emp_cod")][Required] string p_emp_cod,
        [FromQuery(Name = "ggclipr_cod")] int p_ggclipr_cod,
        [FromQuery(Name = "filtros")] string p_filtros,
        [FromQuery(Name = "orden")] string p_orden,
        [FromQuery(Name = "pagina")] int? p_pagina = 1,
        [FromQuery(Name = "elementos")][ElementosLimitados] int? p_elementos = null,
        [FromQuery(Name = "formatoImagen")] CatalogoDameArticulosFormatoImagen p_formatoImagen = CatalogoDameArticulosFormatoImagen.L)
    {
        // A missing required value, or an elementos value rejected by ElementosLimitados, leaves
        // ModelState invalid, and the errors go back as 400 before any parsing or use-case work.
        if (!ModelState.IsValid)
        {
            return BadRequest(ModelState);
        }
        else
        {
            // When the query omits them, pagina arrives as 1, elementos as null and formatoImagen
            // as L, and they are passed on as they stand.
            return CatalogoDameArticulos(
                p_empgrupo_cod,
                p_emp_cod,
                p_ggclipr_cod,
                Condicion.Crea(p_filtros),
                Ordenacion.Crea(p_orden),
                p_pagina,
                p_elementos,
                p_formatoImagen,
                p_casoDeUso);
        }
    }

    private IActionResult CatalogoDameArticulos(string p_empgrupo_cod,
        string p_emp_cod,
        int p_ggclipr_cod,
        Condicion p_filtros,
        Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos,
        CatalogoDameArticulosFormatoImagen p_formatoImagen,
        ICatalogoDameArticulos p_casoDeUso)
    {
        // The last argument is the controller enum, so this call resolves to the extension
        // Ejecuta. ToArray finishes the per-article mapping before Ok, and an empty result still
        // gives 200 with an empty array.
        var resultado = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_filtros, p_orden, p_pagina, p_elementos, p_formatoImagen)
            .Select(p => CatalogoDameArticulosOkArticulo.DeModeloDeCasoDeUso(p))
            .ToArray();

        return Ok(resultado);
    }
}
