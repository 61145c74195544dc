/*
 * Exposes four authorized GET endpoints that list Rsocial records and, for one Rsocial, its
 * contacts, addresses and condiciones. Every action follows the same path. Model binding fills the
 * query and route values and resolves the use case from services, and an invalid ModelState
 * returns 400. The raw filtros and orden strings then become Condicion and Ordenacion, and a
 * private helper calls the use case's Ejecuta, maps each row to its response model and returns 200
 * with an array. The controller keeps no fields, so no state is shared between requests or
 * actions.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;

using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Rsociales;
using Dalrazo.Api.Atributos;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using Dalrazo.Mvc.Atributos;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Rsociales;

/// <summary>
/// Each action resolves its use case per call through [FromServices] rather than through a
/// constructor, so each endpoint depends only on the service it uses.
/// </summary>
[ApiController]
[ExtensionOpenApi("x-apigen-titulo", "Razones sociales")]
public class RsocialesController : ControllerBase
{
  /// <summary>
  /// Lists Rsocial records; empgrupo_cod and emp_cod are both required query values, e.g. GET
  /// /rsociales?empgrupo_cod=G1&amp;emp_cod=E1&amp;pagina=2, with pagina defaulting to 1 when
  /// omitted and elementos left null.
  /// </summary>
  [Authorize]
  [Route("/rsociales", Name = "rsocialesDameLista")]
  [HttpGet]
  [Produces("application/json", "text/plain", "application/problem+json")]
  [ProducesResponseType(200, Type = typeof(RsocialesDameListaOkRsocial[]))]
  [ProducesResponseType(400, Type = typeof(string))]
  [ValidacionDeModelo]
  public IActionResult AccionRsocialesDameLista
  (
    // las anotaciones de los argumentos no se abren con doble asterisco
    // porque forman parte del API y deben ser visibles desde distintos proyectos

    [FromServices]
    IRsocialesDameLista p_casoDeUso,
    
    // empgrupo_cod:
    //
    // Pertenencia al empresariado

    [FromQuery(Name="empgrupo_cod")]
    [Required]
    string p_empgrupo_cod,
    
    // emp_cod:
    //
    // Empresa

    [FromQuery(Name="emp_cod")]
    [Required]
    string p_emp_cod,
    
    [FromQuery(Name="filtros")]
    
    // filtros:
    //
    // Filtros aplicables
    // rsocial_cod
    // rsocial_nom
    // nombre_registro
    
    string p_filtros,
    [FromQuery(Name="orden")]
    
    // orden:
    //
    // Orden aplicable
    // rsocial_cod
    // rsocial_nom
    // nombre_registro

    string p_orden,
    [FromQuery(Name="pagina")]
    int? p_pagina = 1,
    
    [FromQuery(Name = "elementos")]
    [ElementosLimitados]
    int? p_elementos = null
  )
  {
    // A missing required value, such as an absent emp_cod, leaves ModelState invalid. The request
    // then ends here with the binding errors as the 400 body, before any use case runs.
    if(!ModelState.IsValid)
    {
      return BadRequest(ModelState);
    }

    // Filter and order text is parsed only after validation has passed; when the query omits them,
    // the strings reaching Crea are null.
    return
      RsocialesDameLista
      ( p_empgrupo_cod,
        p_emp_cod,
        Condicion.Crea(p_filtros),
        Ordenacion.Crea(p_orden),
        p_pagina,
        p_elementos,
        p_casoDeUso
      );
  }

  private IActionResult RsocialesDameLista
  (
    // empgrupo_cod:
    //
    // Pertenencia al empresariado

    string p_empgrupo_cod,
    
    // emp_cod:
    //
    // Empresa

    string p_emp_cod,
    
    // filtros:
    //
    // Filtros aplicables
    // rsocial_cod
    // rsocial_nom
    // nombre_registro

    Condicion p_filtros,
    
    // orden:
    //
    // Orden aplicable
    // rsocial_cod
    // rsocial_nom
    // nombre_registro

    Ordenacion p_orden,
    int? p_pagina,
    int? p_elementos,
    IRsocialesDameLista p_casoDeUso
  )
  {
    // ToArray runs the mapping right here, so every row is converted before Ok wraps the array; an
    // empty result from Ejecuta gives 200 with an empty array, not 404.
    RsocialesDameListaOkRsocial[] respuesta=
      p_casoDeUso.Ejecuta
      ( p_empgrupo_cod,
        p_emp_cod,
        p_filtros,
        p_orden,
        p_pagina,
        p_elementos
      )
      .Select(p=>p.ModeloDeRespuesta())
      .ToArray();
      
    return Ok(respuesta);
  }

  /// <summary>
  /// The Rsocial code comes from the path and the group from the query, e.g. GET
  /// /rsociales/R1/contactos?empgrupo_cod=G1; unlike the root list, this action takes no emp_cod.
  /// </summary>
  [Authorize]
  [Route("/rsociales/{rsocial_cod}/contactos", Name = "contactosRsocialDameLista")]
  [HttpGet]
  [Produces("application/json", "text/plain", "application/problem+json")]
  [ProducesResponseType(200, Type = typeof(ContactosRsocialDameListaOkContacto[]))]
  [ProducesResponseType(400, Type = typeof(string))]
  [ValidacionDeModelo]
  public IActionResult AccionContactosRsocialDameLista
  (
    [FromServices]
    IContactosRsocialDameLista p_casoDeUso,

    [FromQuery(Name="empgrupo_cod")]
    [Required]
    string p_empgrupo_cod,

    [FromRoute(Name="rsocial_cod")]
    [Required]
    string p_rsocial_cod,

    [FromQuery(Name="filtros")]
    string p_filtros,

    [FromQuery(Name="orden")]
    string p_orden,

    [FromQuery(Name="pagina")]
    int? p_pagina = 1,

    [FromQuery(Name = "elementos")]
    [ElementosLimitados]
    int? p_elementos = null
  )
  {
    // Same guard as the root list: a missing empgrupo_cod gives 400 with the ModelState errors.
    if(!ModelState.IsValid)
    {
      return BadRequest(ModelState);
    }

    return
      ContactosRsocialDameLista
      ( p_empgrupo_cod,
        p_rsocial_cod,
        Condicion.Crea(p_filtros),
        Ordenacion.Crea(p_orden),
        p_pagina,
        p_elementos,
        p_casoDeUso
      );
  }

  /// <summary>
  /// Passes its arguments to Ejecuta in the order it received them: group, Rsocial code, filter,
  /// order, page, size.
  /// </summary>
  private IActionResult ContactosRsocialDameLista
  (
    string p_empgrupo_cod,
    string p_rsocial_cod,
    Condicion p_filtros,
    Ordenacion p_orden,
    int? p_pagina,
    int? p_elementos,
    IContactosRsocialDameLista p_casoDeUso
  )
  {
    // Each row goes through ModeloDeRespuesta, and the declared array type requires that call to
    // yield ContactosRsocialDameListaOkContacto.
    ContactosRsocialDameListaOkContacto[] respuesta=
      p_casoDeUso.Ejecuta
      ( p_empgrupo_cod,
        p_rsocial_cod,
        p_filtros,
        p_orden,
        p_pagina,
        p_elementos
      )
      .Select(p=>p.ModeloDeRespuesta())
      .ToArray();

    return Ok(respuesta);
  }

  /// <summary>
  /// Addresses of one Rsocial; binding and validation mirror the contactos action, and the rows
  /// become the thirteen-field address model.
  /// </summary>
  [Authorize]
  [Route("/rsociales/{rsocial_cod}/direcciones", Name = "direccionesRsocialDameLista")]
  [HttpGet]
  [Produces("application/json", "text/plain", "application/problem+json")]
  [ProducesResponseType(200, Type = typeof(DireccionesRsocialDameListaOkDireccion[]))]
  [ProducesResponseType(400, Type = typeof(string))]
  [ValidacionDeModelo]
  public IActionResult AccionDireccionesRsocialDameLista
  (
    [FromServices]
    IDireccionesRsocialDameLista p_casoDeUso,

    [FromQuery(Name="empgrupo_cod")]
    [Required]
    string p_empgrupo_cod,

    [FromRoute(Name="rsocial_cod")]
    [Required]
    string p_rsocial_cod,

    [FromQuery(Name="filtros")]
    string p_filtros,

    [FromQuery(Name="orden")]
    string p_orden,

    [FromQuery(Name="pagina")]
    int? p_pagina = 1,

    [FromQuery(Name = "elementos")]
    [ElementosLimitados]
    int? p_elementos = null
  )
  {
    if(!ModelState.IsValid)
    {
      return BadRequest(ModelState);
    }

    // The private helpers receive filtros and orden only as Condicion and Ordenacion objects,
    // never as raw query text.
    return
      DireccionesRsocialDameLista
      ( p_empgrupo_cod,
        p_rsocial_cod,
        Condicion.Crea(p_filtros),
        Ordenacion.Crea(p_orden),
        p_pagina,
        p_elementos,
        p_casoDeUso
      );
  }

  private IActionResult DireccionesRsocialDameLista
  (
    string p_empgrupo_cod,
    string p_rsocial_cod,
    Condicion p_filtros,
    Ordenacion p_orden,
    int? p_pagina,
    int? p_elementos,
    IDireccionesRsocialDameLista p_casoDeUso
  )
  {
    DireccionesRsocialDameListaOkDireccion[] respuesta=
      p_casoDeUso.Ejecuta
      ( p_empgrupo_cod,
        p_rsocial_cod,
        p_filtros,
        p_orden,
        p_pagina,
        p_elementos
      )
      .Select(p=>p.ModeloDeRespuesta())
      .ToArray();

    return Ok(respuesta);
  }

  /// <summary>
  /// Lists condiciones of one Rsocial with the same route shape, e.g. GET
  /// /rsociales/R1/condiciones?empgrupo_cod=G1&amp;elementos=50.
  /// </summary>
  [Authorize]
  [Route("/rsociales/{rsocial_cod}/condiciones", Name = "condicionesRsocialDameLista")]
  [HttpGet]
  [Produces("application/json", "text/plain", "application/problem+json")]
  [ProducesResponseType(200, Type = typeof(CondicionesRsocialDameListaOkCondicion[]))]
  [ProducesResponseType(400, Type = typeof(string))]
  [ValidacionDeModelo]
  public IActionResult AccionCondicionesRsocialDameLista
  (
    [FromServices]
    ICondicionesRsocialDameLista p_casoDeUso,

    [FromQuery(Name="empgrupo_cod")]
    [Required]
    string p_empgrupo_cod,

    [FromRoute(Name="rsocial_cod")]
    [Required]
    string p_rsocial_cod,

    [FromQuery(Name="filtros")]
    string p_filtros,

    [FromQuery(Name="orden")]
    string p_orden,

    [FromQuery(Name="pagina")]
    int? p_pagina = 1,

    [FromQuery(Name = "elementos")]
    [ElementosLimitados]
    int? p_elementos = null
  )
  {
    if(!ModelState.IsValid)
    {
      return BadRequest(ModelState);
    }

    return
      CondicionesRsocialDameLista
      ( p_empgrupo_cod,
        p_rsocial_cod,
        Condicion.Crea(p_filtros),
        Ordenacion.Crea(p_orden),
        p_pagina,
        p_elementos,
        p_casoDeUso
      );
  }

  private IActionResult CondicionesRsocialDameLista
  (
    string p_empgrupo_cod,
    string p_rsocial_cod,
    Condicion p_filtros,
    Ordenacion p_orden,
    int? p_pagina,
    int? p_elementos,
    ICondicionesRsocialDameLista p_casoDeUso
  )
  {
    // The four helpers share one pipeline, so a change to paging or mapping in one must be
    // repeated in the other three to keep the endpoints consistent.
    CondicionesRsocialDameListaOkCondicion[] respuesta=
      p_casoDeUso.Ejecuta
      ( p_empgrupo_cod,
        p_rsocial_cod,
        p_filtros,
        p_orden,
        p_pagina,
        p_elementos
      )
      .Select(p=>p.ModeloDeRespuesta())
      .ToArray();

    return Ok(respuesta);
  }
}
