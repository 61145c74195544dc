/*
 * Serves the article list for one classification list inside a company group's catalogue. The flow
 * matches the flat article endpoint: an invalid model state gives 400. Otherwise two separate
 * condition strings, filtrosCatalogo and filtros, and the order string are parsed and passed with
 * the other values to the private helper. The helper calls the use case through
 * CatalogoDameArticulosNivelExtensiones, which converts the image format. It then maps each
 * article to CatalogoDameArticulosNivelOkArticulo for a 200 array response.
 */
using Microsoft.AspNetCore.Mvc;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using Dalrazo.Filtros;
using Dalrazo.Api.Atributos;
using Dalrazo.Mvc.Atributos;
using Dalrazo.Api.Abstracciones.B2B;
using Microsoft.AspNetCore.Authorization;
using Dalrazo.Jsons.Conversores;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Catalogo;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Catalogo;

public partial class CatalogoController 
{
    /// <summary>
    /// The extra lista_gaclasif_cod segment sits between the group code and "articulos", so this
    /// route has four segments where the flat article list has three.
    /// </summary>
    [Authorize(Roles = "A,C")]
    [Route("/catalogo/{empgrupo_cod}/{lista_gaclasif_cod}/articulos", Name = "catalogoDameArticulosNivel")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(200, Type = typeof(CatalogoDameArticulosNivelOkArticulo[]))]
    [ProducesResponseType(400, Type = typeof(string))]
    [ValidacionDeModelo]
    public IActionResult AccionCatalogoDameArticulosNivel([FromServices] ICatalogoDameArticulosNivel p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
        [FromRoute(Name = "lista_gaclasif_cod")][Required] string p_lista_gaclasif_cod,
        [FromQuery(Name = "emp_cod")][Required] string p_emp_cod,
        [FromQuery(Name = "ggclipr_cod")] int p_ggclipr_cod,
        [FromQuery(Name = "filtrosCatalogo")] string p_filtrosCatalogo,
        [FromQuery(Name = "filtros")] string p_filtros,
        [FromQuery(Name = "orden")] string p_orden,
        [FromQuery(Name = "pagina")] int? p_pagina = 1,
        [FromQuery(Name = "elementos")][ElementosLimitados] int? p_elementos = null,
        [FromQuery(Name = "formatoImagen")] CatalogoDameArticulosNivelFormatoImagen p_formatoImagen = CatalogoDameArticulosNivelFormatoImagen.L)
    {
        // This is the same gate as in the other catalogue actions: a binding or validation failure
        // ends here with 400, and the use case is not called.
        if (!ModelState.IsValid)
        {
            return BadRequest(ModelState);
        }
        else
        {
            // Both condition arguments share the Condicion type, so only their position here and
            // in the helper keeps filtrosCatalogo and filtros apart. Swapping them would compile
            // and silently exchange their roles.
            return CatalogoDameArticulosNivel(
                p_empgrupo_cod,
                p_lista_gaclasif_cod,
                p_emp_cod,
                p_ggclipr_cod,
                Condicion.Crea(p_filtrosCatalogo),
                Condicion.Crea(p_filtros),
                Ordenacion.Crea(p_orden),
                p_pagina,
                p_elementos,
                p_formatoImagen, 
                p_casoDeUso);
        }
    }

    private IActionResult CatalogoDameArticulosNivel(string p_empgrupo_cod,
        string p_lista_gaclasif_cod,
        string p_emp_cod,
        int p_ggclipr_cod,
        Condicion p_filtrosCatalogo,
        Condicion p_filtros,
        Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos,
        CatalogoDameArticulosNivelFormatoImagen p_formatoImagen,
        ICatalogoDameArticulosNivel p_casoDeUso)
    {
        // ToArray runs the mapping before Ok. With no matching articles the response is 200 with
        // an empty array.
        var resultado = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_lista_gaclasif_cod, p_emp_cod, p_ggclipr_cod, p_filtrosCatalogo, p_filtros, p_orden, p_pagina, p_elementos, p_formatoImagen)
        .Select(p => CatalogoDameArticulosNivelOkArticulo.DeModeloDeCasoDeUso(p))
        .ToArray();

        return Ok(resultado);
    }
}
