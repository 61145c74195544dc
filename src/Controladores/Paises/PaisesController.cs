/*
 * Exposes three authorized GET endpoints that list countries, the provinces of a country and the
 * towns of a province of a country. Each public action first answers an invalid model state with
 * 400. It then turns the raw filtros and orden query strings into Condicion and Ordenacion objects
 * and hands them, with the page and element count, to a private helper. The helper runs the
 * injected use case and maps every item through the ModeloDeRespuesta extensions into response
 * objects. Those are returned as a 200 array.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Paises;
using Dalrazo.Mvc.Atributos;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Paises
{
    /// <summary>
    /// Controlador de Paises.
    /// </summary>
    [ApiController]
    public class PaisesController : ControllerBase
    {
        /// <summary>
        /// Da una lista des los paises.
        /// </summary>
        [Authorize()]
        [Route("/paises", Name = "paisesDameLista")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(200, Type = typeof(PaisesDameListaOkPais[]))]
        [ProducesResponseType(400, Type = typeof(string))]
        [ValidacionDeModelo()]
        public IActionResult AccionPaisesDameLista(
            [FromServices] IPaisesDameLista p_casoDeUso,
            [FromQuery(Name = "filtros")] string p_filtros,
            [FromQuery(Name = "orden")] string p_orden,
            [FromQuery(Name = "pagina")] int? p_pagina = 1,
            [FromQuery(Name = "elementos"), ElementosLimitados()] int? p_elementos = null)
        {
            // Binding failures, and any validation attribute on a parameter that fails, are
            // recorded in ModelState, and they are answered here before the use case runs.
            if (!ModelState.IsValid)
            {
                // The body is the serialized ModelState errors, not a use case result.
                return BadRequest(ModelState);
            }

            // Filtros and orden are parsed here, so the helper and the use case only see Condicion
            // and Ordenacion objects. Pagina arrives as 1 when absent from the query, and
            // elementos arrives as null.
            return PaisesDameLista(
                Condicion.Crea(p_filtros), 
                Ordenacion.Crea(p_orden), 
                p_pagina, 
                p_elementos, 
                p_casoDeUso);
        }
        private IActionResult PaisesDameLista(Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos, IPaisesDameLista p_casoDeUso)
        {
            // Filtering, ordering and paging are left to the use case; this method passes the
            // values through unchanged.
            var lista = p_casoDeUso.Ejecuta(p_filtros, p_orden, p_pagina, p_elementos);
            // Each item goes through the Extensiones.ModeloDeRespuesta overload for
            // IPaisesDameLista.Pais, which returns null for a null item. The array therefore keeps
            // one entry per item, in the use case's order, and some entries may be null.
            var resultado = lista.Select(p => p.ModeloDeRespuesta()).ToArray();

            // An empty result from the use case still answers 200, with an empty JSON array.
            return Ok(resultado);
        }

        /// <summary>
        /// Da una lista las provincias de un país.
        /// </summary>
        /// <param name="paises_cod">Código del país.</param>
        [Authorize()]
        [Route("/paises/{paises_cod}/provincias", Name = "paisesDameListaDeProvincias")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(200, Type = typeof(PaisesDameListaDeProvinciasOkProvincia[]))]
        [ProducesResponseType(400, Type = typeof(string))]
        [ValidacionDeModelo()]
        public IActionResult AccionPaisesDameListaDeProvincias(
            [FromServices] IPaisesDameListaDeProvincias p_casoDeUso,
            [FromRoute(Name = "paises_cod"), Required()] string p_paises_cod,
            [FromQuery(Name = "filtros")] string p_filtros,
            [FromQuery(Name = "orden")] string p_orden,
            [FromQuery(Name = "pagina")] int? p_pagina = 1,
            [FromQuery(Name = "elementos"), ElementosLimitados()] int? p_elementos = null)
        {
            // This also fails when paises_cod is missing, because the route parameter is marked
            // Required.
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            // The country code is forwarded exactly as bound from the route, with no trimming or
            // case change here.
            return PaisesDameListaDeProvincias(
                p_paises_cod,
                Condicion.Crea(p_filtros), 
                Ordenacion.Crea(p_orden), 
                p_pagina, 
                p_elementos, 
                p_casoDeUso);
        }
        private IActionResult PaisesDameListaDeProvincias(
            string p_paises_cod,
            Condicion? p_filtros, 
            Ordenacion? p_orden, 
            int? p_pagina, 
            int? p_elementos, 
            IPaisesDameListaDeProvincias p_casoDeUso)
        {
            // The country code goes first, ahead of the same filter, order and paging arguments
            // used by the country list.
            var lista = p_casoDeUso.Ejecuta(
                p_paises_cod,
                p_filtros, 
                p_orden, 
                p_pagina, 
                p_elementos);
            // Same mapping as the country list, through the Provincia overload of
            // ModeloDeRespuesta; null items become null entries.
            var resultado = lista.Select(
                p => p.ModeloDeRespuesta()
            )
            .ToArray();

            return Ok(resultado);
        }

        /// <summary>
        /// Da una lista las poblaciones de una provincia de un país.
        /// </summary>
        /// <param name="paises_cod">Código del país.</param>
        /// <param name="provi_cod">Código de la provincia.</param>
        [Authorize()]
        [Route("/paises/{paises_cod}/provincias/{provi_cod}/poblaciones", Name = "paisesDameListaDePoblacionesDeProvincia")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(200, Type = typeof(PaisesDameListaDePoblacionesDeProvinciaOkPoblacion[]))]
        [ProducesResponseType(400, Type = typeof(string))]
        [ValidacionDeModelo()]
        public IActionResult AccionPaisesDameListaDePoblacionesDeProvincia(
            [FromServices] IPaisesDameListaDePoblacionesDeProvincia p_casoDeUso,
            [FromRoute(Name = "paises_cod"), Required()] string p_paises_cod,
            [FromRoute(Name = "provi_cod"), Required()] string p_provi_cod,
            [FromQuery(Name = "filtros")] string p_filtros,
            [FromQuery(Name = "orden")] string p_orden,
            [FromQuery(Name = "pagina")] int? p_pagina = 1,
            [FromQuery(Name = "elementos"), ElementosLimitados()] int? p_elementos = null)
        {
            // If either required route code is missing, ModelState is invalid and the request ends
            // here with 400.
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            // Both route codes are passed in route order, country first and then province.
            return PaisesDameListaDePoblacionesDeProvincia(
                p_paises_cod, 
                p_provi_cod,
                Condicion.Crea(p_filtros), 
                Ordenacion.Crea(p_orden), 
                p_pagina, 
                p_elementos, 
                p_casoDeUso);
        }
        private IActionResult PaisesDameListaDePoblacionesDeProvincia(
            string p_paises_cod,
            string p_provi_cod,
            Condicion? p_filtros, 
            Ordenacion? p_orden, 
            int? p_pagina, 
            int? p_elementos, 
            IPaisesDameListaDePoblacionesDeProvincia p_casoDeUso)
        {
            var lista = p_casoDeUso.Ejecuta(
                p_paises_cod, 
                p_provi_cod,
                p_filtros, 
                p_orden, 
                p_pagina, 
                p_elementos);
            // Uses the Poblacion overload of ModeloDeRespuesta, so each entry carries only the
            // town's code, name and postal code.
            var resultado = lista.Select(
                p => p.ModeloDeRespuesta()
            )
            .ToArray();

            // As with the other lists, an empty result answers 200 with an empty array.
            return Ok(resultado);
        }
    }
}
