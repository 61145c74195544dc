/*
 * Serves the authorized GET /idiomas list. The model state is checked first. Filter and order text
 * is then parsed into Condicion and Ordenacion, and the IIdiomasDameLista use case runs with the
 * page values. Its items are mapped to IdiomasDameListaOkIdioma and returned as a 200 JSON array.
 */
using Dalrazo.Api.Atributos;
using Dalrazo.Mvc.Atributos;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Idiomas;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Idiomas
{
    [ApiController]
    public class IdiomasController : ControllerBase
    {
        /// <summary>
        /// If the query leaves them out, pagina is 1 and elementos is null; both reach the use case
        /// unchanged.
        /// </summary>
        [Authorize]
        [Route("/idiomas", Name = "idiomasDameLista")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(200, Type = typeof(IdiomasDameListaOkIdioma[]))]
        [ProducesResponseType(400, Type = typeof(string))]
        [ValidacionDeModelo]
        public IActionResult AccionIdiomasDameLista([FromServices] IIdiomasDameLista p_casoDeUso, [FromQuery(Name = "filtros")] string p_filtros, [FromQuery(Name = "orden")] string p_orden, [FromQuery(Name = "pagina")] int? p_pagina = 1, [FromQuery(Name = "elementos"), ElementosLimitados] int? p_elementos = null)
        {
            // Returns 400 with the model state if validation errors reach the action, before any
            // filter or order text is parsed.
            return !ModelState.IsValid ? BadRequest(ModelState) :
                IdiomasDameLista(p_filtros: Dalrazo.Filtros.Condicion.Crea(p_filtros), p_orden: Dalrazo.Filtros.Ordenacion.Crea(p_orden), p_pagina: p_pagina, p_elementos: p_elementos, p_casoDeUso);
        }

        private IActionResult IdiomasDameLista(Dalrazo.Filtros.Condicion p_filtros, Dalrazo.Filtros.Ordenacion p_orden, int? p_pagina, int? p_elementos, IIdiomasDameLista p_casoDeUso)
        {
            // Mapping goes through the ModeloDeRespuesta extension, so a null item from the use
            // case becomes a null entry in the array, not an exception.
            IdiomasDameListaOkIdioma[] valores = p_casoDeUso.Ejecuta(p_filtros: p_filtros, p_orden: p_orden, p_pagina: p_pagina, p_elementos: p_elementos).Select(p => p.ModeloDeRespuesta()).ToArray();

            return this.Ok(valores);
        }
    }
}
