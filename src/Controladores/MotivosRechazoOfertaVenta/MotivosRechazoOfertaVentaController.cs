/*
 * Serves the authorized GET /motivos-rechazo-oferta-venta list for a pair of required query codes,
 * empgrupo_cod and emp_cod. After the model-state check, filter and order text becomes Condicion
 * and Ordenacion. Everything then goes to IMotivosRechazoOfertaVentaDameLista. Each item is mapped
 * to MotivosRechazoOfertaVentaDameListaOkMotivo and returned as a 200 JSON array.
 */
using Dalrazo.Api.Atributos;
using Dalrazo.Mvc.Atributos;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.MotivosRechazoOfertaVenta;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Dalrazo.Api.Modulo.B2B.Controladores.MotivosRechazoOfertaVenta
{
    [ApiController]
    [ExtensionOpenApi("x-apigen-titulo", "Motivos de rechazo")]
    public class MotivosRechazoOfertaVentaController : ControllerBase
    {
        /// <summary>
        /// A request without empgrupo_cod or emp_cod fails Required validation and ends in a 400.
        /// If the query leaves them out, pagina is 1 and elementos is null.
        /// </summary>
        [Authorize]
        [Route("/motivos-rechazo-oferta-venta", Name = "motivosRechazoOfertaVentaDameLista")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(200, Type = typeof(MotivosRechazoOfertaVentaDameListaOkMotivo[]))]
        [ProducesResponseType(400, Type = typeof(string))]
        [ValidacionDeModelo]
        public IActionResult AccionMotivosRechazoOfertaVentaDameLista([FromServices] IMotivosRechazoOfertaVentaDameLista p_casoDeUso, [FromQuery(Name = "empgrupo_cod"), Required] string p_empgrupo_cod, [FromQuery(Name = "emp_cod"), Required] string p_emp_cod, [FromQuery(Name = "filtros")] string p_filtros, [FromQuery(Name = "orden")] string p_orden, [FromQuery(Name = "pagina")] int? p_pagina = 1, [FromQuery(Name = "elementos"), ElementosLimitados] int? p_elementos = null)
        {
            // The two codes are not parsed; only filtros and orden are turned into objects before
            // the call.
            return !ModelState.IsValid ? BadRequest(ModelState) :
                MotivosRechazoOfertaVentaDameLista(p_empgrupo_cod: p_empgrupo_cod, p_emp_cod: p_emp_cod, p_filtros: Dalrazo.Filtros.Condicion.Crea(p_filtros), p_orden: Dalrazo.Filtros.Ordenacion.Crea(p_orden), p_pagina: p_pagina, p_elementos: p_elementos, p_casoDeUso);
        }

        /// <summary>
        /// The two codes are passed through unchanged, ahead of filters and order, matching the
        /// named arguments of the use case's Ejecuta.
        /// </summary>
        private IActionResult MotivosRechazoOfertaVentaDameLista(string p_empgrupo_cod, string p_emp_cod, Dalrazo.Filtros.Condicion p_filtros, Dalrazo.Filtros.Ordenacion p_orden, int? p_pagina, int? p_elementos, IMotivosRechazoOfertaVentaDameLista p_casoDeUso)
        {
            // The ModeloDeRespuesta extension turns a null item into a null entry in the array.
            MotivosRechazoOfertaVentaDameListaOkMotivo[] valores = p_casoDeUso.Ejecuta(p_empgrupo_cod: p_empgrupo_cod, p_emp_cod: p_emp_cod, p_filtros: p_filtros, p_orden: p_orden, p_pagina: p_pagina, p_elementos: p_elementos).Select(p => p.ModeloDeRespuesta()).ToArray();

            return this.Ok(valores);
        }
    }
}
