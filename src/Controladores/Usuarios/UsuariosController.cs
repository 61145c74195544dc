/*
 * Serves the B2B users API: list, create, fetch one, delete and patch, each allowed only for role
 * "AD". Every public action checks ModelState first and answers 400 with its errors, then turns
 * raw query, route or body values into domain values (Condicion, Ordenacion, IdUsuario, Email) and
 * hands them to a private method. That method calls the use case injected for the action and maps
 * its result by runtime type, administrator or agent/client, into a response model that carries
 * the id's Hash and the email as text. Create answers 201 with a link built from the
 * "usuariosDameFicha" route name, so that name must stay in step. The list adds four paging
 * headers whose URLs are rebuilt from the current request.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Primitives;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Usuarios;
using Dalrazo.Api.Atributos;
using Dalrazo.Filtros;
using Dalrazo.Jsons.Modelos;
using Dalrazo.Modelos;
using Dalrazo.Mvc.Atributos;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Usuarios
{
    /// <summary>Usuarios del B2B.</summary>
    [ApiController]
    public class UsuariosController : ControllerBase
    {
        /// <summary>Obtiene una lista de usuarios.</summary>
        /// <param name="p_casoDeUso">Caso de uso a ejecutar.</param>
        /// <param name="p_filtros">Filtros que deben cumplir los registros.</param>
        /// <param name="p_orden">Ordenación de los registros.</param>
        /// <param name="p_pagina">Página de resultados a obtener. Valores válidos: ≥1.</param>
        /// <param name="p_elementos">Número de elementos a obtener. Valores válidos: ∈[0,100].</param>
        [Authorize(Roles = "AD")]
        [Route("/usuarios", Name = "usuariosDameLista")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(typeof(UsuariosDameListaOkUsuario[]), 200)]
        [ProducesResponseType(typeof(string), 400)]
        [ValidacionDeModelo]
        [ProduceCabeceraDeRespuesta(200, typeof(string), "pagina-primera", "Url de la primera  página")]
        [ProduceCabeceraDeRespuesta(200, typeof(string), "pagina-anterior", "Url de la página anterior")]
        [ProduceCabeceraDeRespuesta(200, typeof(string), "pagina-siguiente", "Url de la página siguiente")]
        [ProduceCabeceraDeRespuesta(200, typeof(string), "pagina-ultima", "Url de la última página")]
        public IActionResult AccionUsuariosDameLista([FromServices] IUsuariosDameLista p_casoDeUso, [FromQuery(Name = "filtros")] string p_filtros, [FromQuery(Name = "orden")] string p_orden, [FromQuery(Name = "pagina")] int? p_pagina = 1, [ElementosLimitados][FromQuery(Name = "elementos")] int? p_elementos = null)
        {
            // Binding and validation errors, including those on pagina and elementos, are answered
            // as 400 here, before the filter and order strings are parsed or the use case runs.
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            // The use case never sees the raw query text. It only receives the Condicion and
            // Ordenacion built here by the two Crea calls.
            var l_filtros = Condicion.Crea(p_filtros);
            var l_orden = Ordenacion.Crea(p_orden);

            // If the query has no pagina, p_pagina takes its default of 1. If it has no elementos,
            // p_elementos stays null. Both reach the use case unchanged.
            return UsuariosDameLista(l_filtros, l_orden, p_pagina, p_elementos, p_casoDeUso);
        }

        /// <summary>Obtiene una lista de usuarios.</summary>
        /// <param name="p_filtros">Filtros que deben cumplir los registros.</param>
        /// <param name="p_orden">Ordenación de los registros.</param>
        /// <param name="p_pagina">Página de resultados a obtener. Valores válidos: ≥1.</param>
        /// <param name="p_elementos">Número de elementos a obtener. Valores válidos: ∈[0,100].</param>
        /// <param name="p_casoDeUso">Caso de uso a ejecutar.</param>
        private IActionResult UsuariosDameLista(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos, IUsuariosDameLista p_casoDeUso)
        {
            // Static local function, so it cannot touch controller state. It exposes Id.Hash
            // rather than the id itself and Email.ToString(), and returns the shared base type so
            // both switch arms below have one result type.
            static UsuariosDameListaOkUsuario UsuarioAdministradorAOkUsuario(IUsuariosDameLista.UsuarioAdministrador p_administrador)
            {
                return new UsuariosDameListaOkUsuarioAdministrador(p_administrador.Id.Hash, p_administrador.Email.ToString(), p_administrador.Nombre, p_administrador.Empgrupo_cod, p_administrador.Empgrupo_nom, p_administrador.Emp_cod, p_administrador.Emp_nom, p_administrador.Idiomas_cod, p_administrador.Idiomas_des, p_administrador.Idioma, p_administrador.Tip_user, p_administrador.Xxx_cod);
            }

            // Same twelve fields in the same order as the administrator mapping, but it builds the
            // agent/client response type.
            static UsuariosDameListaOkUsuario UsuarioAgenteOClienteAOkUsuario(IUsuariosDameLista.UsuarioAgenteOCliente p_agenteOCliente)
            {
                return new UsuariosDameListaOkUsuarioAgenteOCliente(p_agenteOCliente.Id.Hash, p_agenteOCliente.Email.ToString(), p_agenteOCliente.Nombre, p_agenteOCliente.Empgrupo_cod, p_agenteOCliente.Empgrupo_nom, p_agenteOCliente.Emp_cod, p_agenteOCliente.Emp_nom, p_agenteOCliente.Idiomas_cod, p_agenteOCliente.Idiomas_des, p_agenteOCliente.Idioma, p_agenteOCliente.Tip_user, p_agenteOCliente.Xxx_cod);
            }

            // Rebuilds the current request's absolute URL for another page. It keeps scheme, host,
            // path and every query pair except pagina (matched case-insensitively), then appends
            // pagina last and URL-encodes each key and value. For example,
            // /usuarios?Pagina=2&orden=nombre with page 3 gives
            // .../usuarios?orden=nombre&pagina=3. A repeated key is flattened by the
            // StringValues-to-string cast into one comma-joined value. A null page gives a null
            // URL.
            string DameUrlDePagina(int? l_pag)
            {
                return l_pag != null ? $"{HttpContext.Request.Scheme}://{HttpContext.Request.Host}{HttpContext.Request.Path}?{string.Join("&", HttpContext.Request.Query.Where(q => !q.Key.Equals("pagina", StringComparison.OrdinalIgnoreCase)).Append(new KeyValuePair<string, StringValues>("pagina", l_pag.Value.ToString())).Select(q => $"{HttpUtility.UrlEncode(q.Key)}={HttpUtility.UrlEncode((string)q.Value)}"))}" : null;
            }

            // One call returns both the page of users and the four page numbers used for the
            // headers. Each page number is nullable.
            var l_resultado = p_casoDeUso.Ejecuta(p_filtros, p_orden, p_pagina, p_elementos);

            // Headers are added before Ok is returned, so they are in place before the body is
            // written. The dictionary's Add expects each name only once per response.
            var l_headers = HttpContext.Response.Headers;

            // All four headers are added on every successful call. Each carries the URL from
            // DameUrlDePagina, or null when the use case gave no number for that page.
            l_headers.Add("pagina-primera", DameUrlDePagina(l_resultado.Pagina_primera));
            l_headers.Add("pagina-anterior", DameUrlDePagina(l_resultado.Pagina_anterior));
            l_headers.Add("pagina-siguiente", DameUrlDePagina(l_resultado.Pagina_siguiente));
            l_headers.Add("pagina-ultima", DameUrlDePagina(l_resultado.Pagina_ultima));

            // Each item is mapped by its runtime type. Any other type throws
            // NotSupportedException, not a status code. ToArray forces the mapping inside the
            // action, so such a throw happens before Ok and not while the body is serialized.
            // Cast<object> makes the array object[] instead of an array of the base response type.
            return Ok(l_resultado.Resultado.Select(p => p switch
            {
                IUsuariosDameLista.UsuarioAdministrador l_administrador => UsuarioAdministradorAOkUsuario(l_administrador),
                IUsuariosDameLista.UsuarioAgenteOCliente l_agenteOCliente => UsuarioAgenteOClienteAOkUsuario(l_agenteOCliente),
                _ => throw new NotSupportedException("No es un perfil válido.")
            }).Cast<object>().ToArray());
        }

        /// <summary>Crea un usuario.</summary>
        /// <param name="p_casoDeUso">Caso de uso a ejecutar.</param>
        /// <param name="p_peticion">Información del usuario a crear.</param>
        [Authorize(Roles = "AD")]
        [Route("/usuarios", Name = "usuariosCrea")]
        [HttpPost]
        [Consumes("application/json")]
        [Produces("application/json", "application/problem+json")]
        [ProducesResponseType(typeof(UsuariosCreaCreadoUsuario), 201)]
        [ValidacionDeModelo]
        public IActionResult AccionUsuariosCrea([FromServices] IUsuariosCrea p_casoDeUso, [FromBody][Required] UsuariosCreaUsuario p_peticion)
        {
            // The [Required] body must bind and validate. Only then is it dispatched by its
            // runtime type.
            return !ModelState.IsValid ? BadRequest(ModelState) : UsuariosCrea(p_peticion, p_casoDeUso);
        }

        /// <summary>Crea un usuario.</summary>
        /// <param name="p_peticion">Información del usuario a crear.</param>
        /// <param name="p_casoDeUso">Caso de uso a ejecutar.</param>
        private IActionResult UsuariosCrea(UsuariosCreaUsuario p_peticion, IUsuariosCrea p_casoDeUso)
        {
            // Mapping local functions for the 201 body. They use the same field order as the list
            // mapping, but return the create-specific response types.
            UsuariosCreaCreadoUsuarioAdministrador UsuarioAdministradorAUsuarioCreadoAdministrador(IUsuariosCrea.UsuarioAdministrador p_administrador)
            {
                return new UsuariosCreaCreadoUsuarioAdministrador(p_administrador.Id.Hash, p_administrador.Email.ToString(), p_administrador.Nombre, p_administrador.Empgrupo_cod, p_administrador.Empgrupo_nom, p_administrador.Emp_cod, p_administrador.Emp_nom, p_administrador.Idiomas_cod, p_administrador.Idiomas_des, p_administrador.Idioma, p_administrador.Tip_user, p_administrador.Xxx_cod);
            }

            UsuariosCreaCreadoUsuarioAgenteOCliente UsuarioAgenteOClienteAUsuarioCreadoAgenteOCliente(IUsuariosCrea.UsuarioAgenteOCliente p_agenteOCliente)
            {
                return new UsuariosCreaCreadoUsuarioAgenteOCliente(p_agenteOCliente.Id.Hash, p_agenteOCliente.Email.ToString(), p_agenteOCliente.Nombre, p_agenteOCliente.Empgrupo_cod, p_agenteOCliente.Empgrupo_nom, p_agenteOCliente.Emp_cod, p_agenteOCliente.Emp_nom, p_agenteOCliente.Idiomas_cod, p_agenteOCliente.Idiomas_des, p_agenteOCliente.Idioma, p_agenteOCliente.Tip_user, p_agenteOCliente.Xxx_cod);
            }

            // Dispatch depends on which request subtype the body was deserialized into. Both kinds
            // call the same Ejecuta with the same five values, after casting the request's email
            // to the domain Email.
            switch (p_peticion)
            {
                case UsuariosCreaUsuarioAdministrador l_administrador:
                    {
                        // Ejecuta returns a base type. The explicit cast expects an administrator
                        // request to yield an administrator result. Any other runtime type makes
                        // the cast throw InvalidCastException.
                        IUsuariosCrea.UsuarioAdministrador l_resultado = (IUsuariosCrea.UsuarioAdministrador)p_casoDeUso.Ejecuta((Email)l_administrador.Email, l_administrador.Tip_user, l_administrador.Xxx_cod, l_administrador.Empgrupo_cod, l_administrador.Emp_cod);
                        // The Location header is generated from the route named
                        // "usuariosDameFicha" with id set to the hash, giving GET
                        // /usuarios/{hash}. That is the same string AccionUsuariosDameFicha wraps
                        // back into an IdUsuario.
                        return CreatedAtRoute("usuariosDameFicha", new { id = l_resultado.Id.Hash }, UsuarioAdministradorAUsuarioCreadoAdministrador(l_resultado));
                    }

                case UsuariosCreaUsuarioAgenteOCliente l_agenteOCliente:
                    {
                        IUsuariosCrea.UsuarioAgenteOCliente l_resultado = (IUsuariosCrea.UsuarioAgenteOCliente)p_casoDeUso.Ejecuta((Email)l_agenteOCliente.Email, l_agenteOCliente.Tip_user, l_agenteOCliente.Xxx_cod, l_agenteOCliente.Empgrupo_cod, l_agenteOCliente.Emp_cod);
                        // Same as the administrator branch: the result must really be an
                        // agent/client for the cast to succeed, and the 201 links to the detail
                        // route by hash.
                        return CreatedAtRoute("usuariosDameFicha", new { id = l_resultado.Id.Hash }, UsuarioAgenteOClienteAUsuarioCreadoAgenteOCliente(l_resultado));
                    }

                // A request of any other subtype gets a bare 400 with no ModelState details.
                default:
                    return BadRequest();
            }
        }

        /// <summary>Obtiene la ficha de un usuario.</summary>
        /// <param name="p_casoDeUso">Caso de uso a ejecutar.</param>
        /// <param name="p_id">Identificador del usuario.</param>
        [Authorize(Roles = "AD")]
        [Route("/usuarios/{id}", Name = "usuariosDameFicha")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(typeof(UsuariosDameFichaOkUsuario), 200)]
        [ProducesResponseType(typeof(string), 400)]
        [ProducesResponseType(404)]
        [ValidacionDeModelo]
        public IActionResult AccionUsuariosDameFicha([FromServices] IUsuariosDameFicha p_casoDeUso, [FromRoute(Name = "id")][Required] string p_id)
        {
            // The raw route id is wrapped in IdUsuario only after validation. For an unknown id the
            // use case gives null, answered below with the documented 404.
            return !ModelState.IsValid ? BadRequest(ModelState) : UsuariosDameFicha(new IdUsuario(p_id), p_casoDeUso);
        }

        /// <summary>Obtiene la ficha de un usuario.</summary>
        /// <param name="p_id">Identificador del usuario.</param>
        /// <param name="p_casoDeUso">Caso de uso a ejecutar.</param>
        private IActionResult UsuariosDameFicha(IdUsuario p_id, IUsuariosDameFicha p_casoDeUso)
        {
            // The detail endpoint has its own response types, but it fills them with the same
            // twelve fields in the same order as the list and create mappings.
            UsuariosDameFichaOkUsuarioAdministrador UsuarioAdministradorAOkUsuarioFichaAdministrador(IUsuariosDameFicha.UsuarioAdministrador p_administrador)
            {
                return new UsuariosDameFichaOkUsuarioAdministrador(p_administrador.Id.Hash, p_administrador.Email.ToString(), p_administrador.Nombre, p_administrador.Empgrupo_cod, p_administrador.Empgrupo_nom, p_administrador.Emp_cod, p_administrador.Emp_nom, p_administrador.Idiomas_cod, p_administrador.Idiomas_des, p_administrador.Idioma, p_administrador.Tip_user, p_administrador.Xxx_cod);
            }

            UsuariosDameFichaOkUsuarioAgenteOCliente UsuarioAgenteOClienteAOkUsuarioFichaAgenteOCliente(IUsuariosDameFicha.UsuarioAgenteOCliente p_agenteOCliente)
            {
                return new UsuariosDameFichaOkUsuarioAgenteOCliente(p_agenteOCliente.Id.Hash, p_agenteOCliente.Email.ToString(), p_agenteOCliente.Nombre, p_agenteOCliente.Empgrupo_cod, p_agenteOCliente.Empgrupo_nom, p_agenteOCliente.Emp_cod, p_agenteOCliente.Emp_nom, p_agenteOCliente.Idiomas_cod, p_agenteOCliente.Idiomas_des, p_agenteOCliente.Idioma, p_agenteOCliente.Tip_user, p_agenteOCliente.Xxx_cod);
            }

            var l_resultado = p_casoDeUso.Ejecuta(p_id);

            // No user: 404. As in the list, an unknown profile throws and is not answered with a
            // status code.
            return l_resultado switch
            {
                null => NotFound(),
                IUsuariosDameFicha.UsuarioAdministrador l_administrador => Ok(UsuarioAdministradorAOkUsuarioFichaAdministrador(l_administrador)),
                IUsuariosDameFicha.UsuarioAgenteOCliente l_agenteOCliente => Ok(UsuarioAgenteOClienteAOkUsuarioFichaAgenteOCliente(l_agenteOCliente)),
                _ => throw new NotSupportedException("No es un perfil válido."),
            };
        }

        /// <summary>Borra un usuario.</summary>
        /// <param name="p_casoDeUso">Caso de uso a ejecutar.</param>
        /// <param name="p_id">Identificador del usuario.</param>
        [Authorize(Roles = "AD")]
        [Route("/usuarios/{id}", Name = "usuariosBorra")]
        [HttpDelete]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(204)]
        [ProducesResponseType(typeof(string), 400)]
        [ValidacionDeModelo]
        public IActionResult AccionUsuariosBorra([FromServices] IUsuariosBorra p_casoDeUso, [FromRoute(Name = "id")][Required] string p_id)
        {
            // The route id is wrapped in IdUsuario only when the model is valid.
            return !ModelState.IsValid ? BadRequest(ModelState) : UsuariosBorra(new IdUsuario(p_id), p_casoDeUso);
        }

        /// <summary>Borra un usuario.</summary>
        /// <param name="p_id">Identificador del usuario.</param>
        /// <param name="p_casoDeUso">Caso de uso a ejecutar.</param>
        private IActionResult UsuariosBorra(IdUsuario p_id, IUsuariosBorra p_casoDeUso)
        {
            // The use case's outcome is not inspected. Whenever Ejecuta returns, the answer is 204
            // with no body. Anything it throws propagates out of the action.
            p_casoDeUso.Ejecuta(p_id);

            return NoContent();
        }

        /// <summary>Actualiza un usuario.</summary>
        /// <param name="p_casoDeUso">Caso de uso a ejecutar.</param>
        /// <param name="p_id">Identificador del usuario.</param>
        /// <param name="p_peticion">Operaciones que conforman el JSON patch.</param>
        [Authorize(Roles = "AD")]
        [Route("/usuarios/{id}", Name = "usuariosActualiza")]
        [HttpPatch]
        [Consumes("application/json")]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(typeof(UsuariosActualizaOkUsuario), 200)]
        [ProducesResponseType(typeof(string), 400)]
        [ValidacionDeModelo]
        public IActionResult AccionUsuariosActualiza([FromServices] IUsuariosActualiza p_casoDeUso, [FromRoute(Name = "id")][Required] string p_id, [FromBody][Required] JsonPatchOperacion[] p_peticion)
        {
            // The patch operations are bound from the JSON body as an array and passed, together
            // with the wrapped id, to the private method.
            return !ModelState.IsValid ? BadRequest(ModelState) : UsuariosActualiza(new IdUsuario(p_id), p_peticion, p_casoDeUso);
        }

        /// <summary>Actualiza un usuario.</summary>
        /// <param name="p_id">Identificador del usuario.</param>
        /// <param name="p_peticion">Operaciones que conforman el JSON patch.</param>
        /// <param name="p_casoDeUso">Caso de uso a ejecutar.</param>
        private IActionResult UsuariosActualiza(IdUsuario p_id, JsonPatchOperacion[] p_peticion, IUsuariosActualiza p_casoDeUso)
        {
            // The operations go unchanged to the use case, which returns the user the response is
            // built from.
            var l_resultado = p_casoDeUso.Ejecuta(p_id, p_peticion);

            // The administrator result is mapped through the DeModeloDeCasoDeUso factory. The
            // agent/client result is built directly from the same twelve fields used elsewhere.
            // The variable is typed object so both arms share one type. Any other result throws
            // NotSupportedException without a message.
            object l_resultadoConvertido = l_resultado switch
            {
                IUsuariosActualiza.UsuarioAdministrador l_administrador => UsuariosActualizaOkUsuarioAdministrador.DeModeloDeCasoDeUso(l_administrador),
                IUsuariosActualiza.UsuarioAgenteOCliente l_agenteOCliente => new UsuariosActualizaOkUsuarioAgenteOCliente(l_agenteOCliente.Id.Hash, l_agenteOCliente.Email.ToString(), l_agenteOCliente.Nombre, l_agenteOCliente.Empgrupo_cod, l_agenteOCliente.Empgrupo_nom, l_agenteOCliente.Emp_cod, l_agenteOCliente.Emp_nom, l_agenteOCliente.Idiomas_cod, l_agenteOCliente.Idiomas_des, l_agenteOCliente.Idioma, l_agenteOCliente.Tip_user, l_agenteOCliente.Xxx_cod),
                _ => throw new NotSupportedException(),
            };

            // The converted user is answered with 200.
            return Ok(l_resultadoConvertido);
        }
    }
}
