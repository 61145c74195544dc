/*
 * Serves GET /empresas, which returns the list of companies as a JSON array. The public action
 * checks the model state and turns the raw filtros and orden query strings into Condicion and
 * Ordenacion objects. It passes them with the paging values to a private helper. That helper runs
 * the injected IEmpresasDameLista use case and maps each result through the ModeloDeRespuesta
 * extension.
 */
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Primitives;
using Dalrazo.Filtros;
using Dalrazo.Jsons;
using Dalrazo.Mvc;
using Dalrazo.Mvc.Atributos;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Empresas
{
    /// <summary>
    /// Authorize takes Roles as a comma-separated list, so the action admits a user in either role
    /// AD or A; when the query omits them, pagina defaults to 1 and elementos to null.
    /// </summary>
    [ApiController]
    public class EmpresasController : ControllerBase
    {
        /// <summary>
        /// Solo para obtener la lista de registros sin cabe-ceras ni pié-continuidad (JSON)
        /// </summary>
        /// <param name="p_casoDeUso"></param>
        /// <response code="200">Lista de registros de empresas que navegador.</response>
        /// <response code="400">La petición originó un error en el procesamiento.</response>
        [Authorize(Roles = "AD, A")]
        [Route("/empresas", Name = "empresasDameLista")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(typeof(EmpresasDameListaOkEmpresa[]), StatusCodes.Status200OK)]
        [ProducesResponseType(typeof(string), StatusCodes.Status400BadRequest)]
        [ValidacionDeModelo]
        public IActionResult AccionEmpresasDameLista
        (
            [FromServices                                                                       ] Api.Abstracciones.B2B.CasosDeUso.Empresas.IEmpresasDameLista p_casoDeUso,
            [FromQuery(Name = "filtros")                                                        ] string?     p_filtros,
            [FromQuery(Name = "orden")                                                          ] string?     p_orden,
            [FromQuery(Name = "pagina")                                                         ] int?        p_pagina     = 1,
            [FromQuery(Name = "elementos"), ElementosLimitados                                  ] int?        p_elementos  = null
        )
        {
            // When binding or attribute validation of the query parameters has failed, for example
            // a non-numeric pagina, the action answers 400 with the model state and never calls
            // the use case.
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }
            // The raw strings are turned into Condicion and Ordenacion here, before the helper,
            // which only ever sees the built objects.
            return EmpresasDameLista
            (
                Condicion     .Crea(p_filtros),
                Ordenacion    .Crea(p_orden),
                p_pagina, p_elementos,
                p_casoDeUso
            );
        }

        #region Métodos privados apoyo

        /// <summary>
        /// Solo para obtener la lista de registros sin cabe-ceras ni pié-continuidad (JSON)
        /// </summary>
        private IActionResult EmpresasDameLista
        (
            Condicion?                                                      p_filtros,
            Ordenacion?                                                     p_orden,
            int?                                                            p_pagina,
            int?                                                            p_elementos,
            Api.Abstracciones.B2B.CasosDeUso.Empresas.IEmpresasDameLista    p_casoDeUso
        )
        {
            // Filtering, ordering and paging are left to the use case; this method hands over the
            // four values exactly as received.
            Api.Abstracciones.B2B.CasosDeUso.Empresas.IEmpresasDameLista.Empresa[] lista = p_casoDeUso.Ejecuta
            (
                p_filtros,
                p_orden,
                p_pagina,
                p_elementos
            );
            // Each element is mapped with ModeloDeRespuesta and materialised with ToArray before
            // Ok; a null element stays a null entry in the array instead of being dropped.
            return Ok
            (
                lista
                .Select
                (
                    p => p.ModeloDeRespuesta()
                )
                .ToArray()
            );
        }

        #endregion Métodos privados apoyo
    }

}
