using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Buscador;
using Dalrazo.Mvc.Atributos;

using System.ComponentModel.DataAnnotations;
using System.Net.Mime;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Buscador
{
    /// <summary>
    /// Clase para tratar las operaciones de tipo Buscador.
    /// </summary>
    [ApiController]
    public class BuscadorController : ControllerBase
    {
        /// <summary>
        /// Busca los artículos por proximidad según el texto indicado, admite * como carácter comodín.
        /// </summary>
        /// <param name="p_casoDeUso">Caso de uso del método</param>
        /// <param name="p_empgrupo_cod">Código del grupo de empresas</param>
        /// <param name="p_emp_cod">Código de la empresa</param>
        /// <param name="p_texto">Texto de la búsqueda</param>
        /// <param name="p_pagina">Página a recibir</param>
        /// <param name="p_elementos">Número de elementos de la página</param>

        [Authorize(Roles = "A,C")]
        [Route("/buscador-ventas/{empgrupo_cod}", Name = "buscadorVentaDameLista")]
        [HttpGet]
        [Produces(MediaTypeNames.Application.Json, "text/plain", "application/problem+json")]
        [ProducesResponseType(typeof(BuscadorVentaDameListaOkBuscadorVenta[]), 200)]
        [ProducesResponseType(typeof(string), 400)]
        [ProducesResponseType(typeof(string), 404)]
        [ValidacionDeModelo]
        public IActionResult AccionBuscadorVentaDameLista([FromServices] IBuscadorVentaDameLista p_casoDeUso, 
            [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod, 
            [FromQuery(Name = "emp_cod"), Required] string p_emp_cod, 
            [FromQuery(Name = "texto"), Required] string p_texto, 
            [FromQuery(Name = "pagina")] int? p_pagina = 1, 
            [FromQuery(Name = "elementos"), ElementosLimitados] int? p_elementos = null) {

            // Required route and query values and the ElementosLimitados limit on page size are
            // checked during model binding; an invalid request returns 400 with the model-state
            // errors before the use case runs.
            if (!ModelState.IsValid)
                return BadRequest(ModelState);
            // The page defaults to 1 when omitted, while a null page size is passed through so the
            // use case picks its own size.
            return BuscadorVentaDameLista(p_empgrupo_cod, p_emp_cod, p_texto, p_pagina, p_elementos, p_casoDeUso);
        }

        private IActionResult BuscadorVentaDameLista(string p_empgrupo_cod, string p_emp_cod, string p_texto, int? p_pagina, int? p_elementos, IBuscadorVentaDameLista p_casoDeUso) {

            // ToArray runs the whole query here, so errors from the use case surface inside this
            // action. Each result is converted through the extension; a null entry from the use
            // case becomes a null element in the JSON array.
            return Ok(p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_texto, p_pagina, p_elementos).Select(v_resultado_sub => Extensiones.AModeloDeRespuesta(v_resultado_sub)).ToArray());
        }

        /// 
        /// Crea, forzosamente, el indice de la empresa de Ventas
        /// 
        /// Caso de uso del método
        [Authorize(Roles = "AD")]
        [Route("/buscador-ventas", Name = "buscadorVentaCrea")]
        [HttpPost]
        [Produces(MediaTypeNames.Text.Plain)]
        [ProducesResponseType(200)]
        [ProducesResponseType(typeof(string), 400)]
        [ValidacionDeModelo]
        public IActionResult AccionBuscadorVentaCrea([FromServices] IBuscadorVentaCrea p_casoDeUso) {

            // This action binds no parameters beyond the injected use case, so the check only
            // reports errors raised by filters or binding.
            if (!ModelState.IsValid)
                return BadRequest(ModelState);
            return BuscadorVentaCrea(p_casoDeUso);
        }

        private IActionResult BuscadorVentaCrea(IBuscadorVentaCrea p_casoDeUso) {

            // The rebuild runs synchronously within the request, and 200 is returned only after
            // Ejecuta completes; an exception propagates instead of producing an Ok response.
            p_casoDeUso.Ejecuta();
            return Ok();
        }
    }
}
