using System.Linq;

using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Provincias;
using Dalrazo.Api.Atributos;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using Dalrazo.Mvc.Atributos;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Provincias;

/// <summary>
/// Province list. Unlike the legal entity endpoints, it takes no group or company code, so the list
/// is not scoped by either.
/// </summary>
[ApiController]
public class ProvinciasController : ControllerBase
{
  [Authorize]
  [Route("/provincias", Name = "provinciasDameLista")]
  [HttpGet]
  [Produces("application/json", "text/plain", "application/problem+json")]
  [ProducesResponseType(200, Type = typeof(ProvinciasDameListaOkProvincia[]))]
  [ProducesResponseType(400, Type = typeof(string))]
  [ValidacionDeModelo]
  public IActionResult AccionProvinciasDameLista
  (
    // las anotaciones de los argumentos no se abren con doble asterisco
    // porque forman parte del API y deben ser visibles desde distintos proyectos

    [FromServices]
    IProvinciasDameLista p_casoDeUso,

    [FromQuery(Name="filtros")]
    
    // filtros:
    //
    // Filtros aplicables
    // provi_cod
    // provi_nom
    // paises_cod

    string p_filtros,
    [FromQuery(Name="orden")]
    
    // orden:
    //
    // Orden aplicable
    // paises_cod
    // provi_cod
    // provi_nom

    string p_orden,
    [FromQuery(Name="pagina")]
    int? p_pagina = 1,
    
    [FromQuery(Name = "elementos")]
    [ElementosLimitados]
    int? p_elementos = null
  )
  {
    // Only the paging values are validated here; filters and order are parsed afterwards.
    if(!ModelState.IsValid)
    {
      return BadRequest(ModelState);
    }

    return
      ProvinciasDameLista
      ( Condicion.Crea(p_filtros),
        Ordenacion.Crea(p_orden),
        p_pagina,
        p_elementos,
        p_casoDeUso
      );
  }

  private IActionResult ProvinciasDameLista
  (
    // filtros:
    //
    // Filtros aplicables
    // provi_cod
    // provi_nom
    // paises_cod

    Condicion p_filtros,
    
    // orden:
    //
    // Orden aplicable
    // paises_cod
    // provi_cod
    // provi_nom

    Ordenacion p_orden,
    int? p_pagina,
    int? p_elementos,
    IProvinciasDameLista p_casoDeUso
  )
  {
    // The use-case result is mapped through the ModeloDeRespuesta extension and materialised
    // before Ok, so an empty result gives an empty array.
    ProvinciasDameListaOkProvincia[] respuesta=
      p_casoDeUso.Ejecuta
      ( p_filtros,
        p_orden,
        p_pagina,
        p_elementos
      )
      .Select(p=>p.ModeloDeRespuesta())
      .ToArray();
      
    return Ok(respuesta);
  }
}
