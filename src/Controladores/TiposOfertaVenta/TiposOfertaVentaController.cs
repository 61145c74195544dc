using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Atributos;
using Dalrazo.Mvc.Atributos;
using System.Linq;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposOfertaVenta;

namespace Dalrazo.Api.Modulo.B2B.Controladores.TiposOfertaVenta;

#region TiposOfertaVentaController

/// <summary>
/// Controller para listar tipos de oferta de venta
/// </summary>
[ApiController]
[ExtensionOpenApi("x-apigen-titulo", "Tipos de oferta de venta")]
public class TiposOfertaVentaController : ControllerBase
{
    #region TiposOfertaVentaDameLista

    /// <summary>
    /// Devuelve los tipos de oferta de venta filtrados
    /// </summary>
    /// <param name="p_empgrupo_cod">Código del grupo de empresas</param>
    /// <param name="p_emp_cod">Código de la empresa</param>
    /// <param name="p_filtros">Parámetro json con los filtros a aplicar en la consulta, ver <see cref="ApiFiltros"/> </param>
    /// <param name="p_orden">Parámetro json con los campos de ordenación a usar en la consulta, ver <see cref="ApiOrdenacion"/> </param>
    /// <param name="p_pagina">Página a usar en la consulta</param>
    /// <param name="p_elementos">Elementos por página para usar en la consulta</param>
    /// <returns></returns>
    [Authorize(Roles="A,C")]
    [Route("/tipos-oferta-venta/{empgrupo_cod}/{emp_cod}", Name = "tiposOfertaVentaDameLista")]
    [HttpGet]
    [Produces("application/json", "text/plain", "application/problem+json")]
    [ProducesResponseType(typeof(TiposOfertaVentaDameListaOkTipoOfertaVenta[]), 200)]
    [ProducesResponseType(typeof(string), 400)]
    [ValidacionDeModelo]
    public IActionResult AccionTiposOfertaVentaDameLista(
        [FromServices] ITiposOfertaVentaDameLista p_casoDeUso,
        [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
        [FromRoute(Name = "emp_cod"), Required] string p_emp_cod,
        [FromQuery(Name = "filtros")] string p_filtros,
        [FromQuery(Name = "orden")] string p_orden,
        [FromQuery(Name = "pagina")] int? p_pagina = 1,
        [FromQuery(Name = "elementos"), ElementosLimitadosAttribute] int? p_elementos = default
    ) {
        // Route codes are Required and elementos is checked by ElementosLimitadosAttribute; any
        // failure returns 400 with the model state before the use case runs.
        if (!ModelState.IsValid) {
            return BadRequest(ModelState);
        }

        // The raw filtros and orden JSON strings are parsed here; pagina is 1 when omitted and
        // elementos is null.
        return TiposOfertaVentaDameLista(
            p_empgrupo_cod,
            p_emp_cod,
            Dalrazo.Filtros.Condicion.Crea(p_filtros),
            Dalrazo.Filtros.Ordenacion.Crea(p_orden),
            p_pagina,
            p_elementos,
            p_casoDeUso
        );
    }

    /// <summary>
    /// Ejecución del caso de uso
    /// </summary>
    private IActionResult TiposOfertaVentaDameLista(
        string p_empgrupo_cod,
        string p_emp_cod,
        Dalrazo.Filtros.Condicion p_filtros,
        Dalrazo.Filtros.Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos,
        ITiposOfertaVentaDameLista p_casoDeUso
    ) {
        // ToArray runs the whole query inside the action, so use case errors are raised here
        // rather than while the response is written.
        var v_resultado = p_casoDeUso.Ejecuta(
            p_empgrupo_cod: p_empgrupo_cod,
            p_emp_cod: p_emp_cod,
            p_filtros: p_filtros,
            p_orden: p_orden,
            p_pagina: p_pagina,
            p_elementos: p_elementos
        ).Select(
            p => new TiposOfertaVentaDameListaOkTipoOfertaVenta(
                p_cod: p.Cod,
                p_descrip: p.Descrip
            )
        ).ToArray();

        // An empty result is still a 200 with an empty array.
        return Ok(v_resultado);
    }

    #endregion
}

#endregion
