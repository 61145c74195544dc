using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Agentes;
using Dalrazo.Filtros;
using Dalrazo.Mvc.Atributos;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Agentes
{
    /// <summary>
    /// [ApiController] binds the route and query parameters by the names given in their attributes,
    /// so renaming a C# parameter does not change the public query names.
    /// </summary>
    [ApiController]
    public class AgentesController : ControllerBase
    {
        /// <summary>
        /// GET /agentes/{empgrupo_cod}
        /// 
        /// Devuelve una lista de agentes.
        /// </summary>
        /// <param name="empgrupo_cod">(OBLIGATORIO) Código del empgrupo donde buscar</param>
        /// <param name="filtros">Filtros de búsqueda, separados por el caracter ';' (punto y coma). Cada filtro tiene la estructura: campo@=tipo:valor => Examples: Campo, Igual, Distinto, Mayor,...</param>
        /// <param name="orden">Campos por los que ordenar, separados por el caracter ';' (punto y coma)</param>
        /// <param name="pagina">Página del resultado</param>
        /// <param name="elementos">Elementos por página (máximo {ElementosMaximos})</param>
        /// <returns>
        ///     200 - Ok: No ha habido errores, aunque la lista puede venir vacía.
        ///     400 - BadRequest: Se han producido errores.
        /// </returns>
        [Authorize(Roles = "AD")]
        [Route("/agentes/{empgrupo_cod}", Name = "agentesDameLista")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(200, Type = typeof(AgentesDameListaOkAgente[]))]
        [ProducesResponseType(400, Type = typeof(string))]
        [ValidacionDeModelo]
        public IActionResult AccionAgentesDameLista(
            [FromServices] IAgentesDameLista p_casoDeUso,
            [FromRoute(Name = "empgrupo_cod"), Required()] string p_empgrupo_cod,
            [FromQuery(Name = "filtros")] string p_filtros,
            [FromQuery(Name = "orden")] string p_orden,
            [FromQuery(Name = "pagina")] int? p_pagina = 1,
            [FromQuery(Name = "elementos"), ElementosLimitados] int? p_elementos = null)
        {
            // Stops before the filter and order strings are parsed, so a missing empgrupo_cod or a
            // rejected elementos value never reaches the use case. When pagina is omitted it
            // defaults to 1; when elementos is omitted it stays null and is passed on as null.
            if (!ModelState.IsValid)
                return BadRequest(ModelState);

            // Filters and ordering are parsed here, before the use case runs. A null or empty
            // query string goes straight to Condicion.Crea and Ordenacion.Crea.
            return AgentesDameLista(
                p_empgrupo_cod,
                Condicion.Crea(p_filtros),
                Ordenacion.Crea(p_orden),
                p_pagina,
                p_elementos,
                p_casoDeUso);
        }

        /// <summary>
        /// Arguments are passed to Ejecuta by position, so this order must follow its signature.
        /// The two int? values sit next to each other, so swapping them still compiles.
        /// </summary>
        private IActionResult AgentesDameLista(
            string p_empgrupo_cod,
            Condicion p_filtros,
            Ordenacion p_orden,
            int? p_pagina,
            int? p_elementos,
            IAgentesDameLista p_casoDeUso)
        {
            // ToArray runs the whole query here, so any failure in the use case surfaces inside
            // this action. An item that maps to null becomes a null entry in the array.
            var resultado = (p_casoDeUso.Ejecuta(
                p_empgrupo_cod,
                p_filtros,
                p_orden,
                p_pagina,
                p_elementos))
                .Select(p_valores => p_valores.ModeloDeRespuesta())
                .ToArray();

            // An empty result still returns 200 with an empty array, as the route documentation
            // states.
            return Ok(resultado);
        }
    }
}
