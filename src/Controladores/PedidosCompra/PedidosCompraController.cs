using System.ComponentModel.DataAnnotations;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Filtros;
using Dalrazo.Mvc.Atributos;
using Dalrazo.Api.Atributos;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosCompra;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosCompra
{
    /// <summary>
    /// Pedidos de proveedor
    /// </summary>
    [ApiController]
    [ExtensionOpenApi("x-apigen-titulo", "Pedidos de proveedor")]
    public class PedidosCompraController : ControllerBase
    {
        /// <summary>
        /// Devuelve la lista de pedidos de compra
        /// </summary>
        /// <param name="p_casoDeUso">Caso de uso</param>
        /// <param name="p_empgrupo_cod">Código de grupo de empresa</param>
        /// <param name="p_emp_cod">Código de empresa</param>
        /// <param name="p_filtros">Criterios de selección en sintaxis RQL</param>
        /// <param name="p_orden">Orden en sintaxis RQL</param>
        /// <param name="p_pagina">Número de página a devolver</param>
        /// <param name="p_elementos">Número de elementos por página</param>
        /// <response code="200">La lista de pedidos de compra</response>
        /// <response code="400"><summary>Campos no válidos</summary>No se cumple la validación de estados o <a href="#sintaxis-rql" target="dalrazo-rql">sintaxis RQL de filtros y orden</a> no es correcta o faltan campos obligatorios</response>
        [Authorize(Roles = "P")]
        [Route("/pedidos-compra/{empgrupo_cod}/{emp_cod}", Name = "pedidosCompraDameLista")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(200, Type = typeof(PedidosCompraDameListaOkPedido[]))]
        [ProducesResponseType(400, Type = typeof(string))]
        [ValidacionDeModelo]
        public IActionResult AccionPedidosCompraDameLista
        (
            [FromServices] IPedidosCompraDameLista p_casoDeUso,
            [FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
            [FromRoute(Name = "emp_cod")][Required] string p_emp_cod,
            [FromQuery(Name = "filtros")] string p_filtros,
            [FromQuery(Name = "orden")] string p_orden,
            [FromQuery(Name = "pagina")] int? p_pagina = 1,
            [FromQuery(Name = "elementos"), ElementosLimitados] int? p_elementos = null
        )
        {
            // Binding failures, such as a missing route value or an "elementos" value rejected by
            // ElementosLimitados, leave ModelState invalid. This check turns them into a 400
            // carrying the field errors before any use case runs.
            if (!ModelState.IsValid)
                return BadRequest(ModelState);
            // The RQL text is parsed into Condicion and Ordenacion here, before the call, so the
            // use case only ever receives parsed criteria. "pagina" falls back to 1 only when the
            // query key is absent. "elementos" stays null when omitted, so the page size is left
            // to the use case.
            return this.PedidosCompraDameLista(p_empgrupo_cod, p_emp_cod, Condicion.Crea(p_filtros), Ordenacion.Crea(p_orden), p_pagina, p_elementos, p_casoDeUso);
        }

        /// <summary>
        /// The group and company codes are both strings and are passed by position. Swapping them
        /// still compiles, so keep the order the same as in Ejecuta.
        /// </summary>
        private IActionResult PedidosCompraDameLista(string p_empgrupo_cod, string p_emp_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos, IPedidosCompraDameLista p_casoDeUso)
        {
            // ToArray evaluates the result here, inside the action. If Ejecuta yields lazily, its
            // errors are raised in this call instead of later, while the response is being
            // written.
            return this.Ok(
                p_casoDeUso
                .Ejecuta(p_empgrupo_cod, p_emp_cod, p_filtros, p_orden, p_pagina, p_elementos)
                .Select(PedidosCompraDameListaOkPedido.DeModeloDeCasoDeUso)
                .ToArray());
        }

        /// <summary>
        /// Devuelve un único pedido de compra
        /// </summary>
        /// <param name="p_casoDeUso">Caso de uso</param>
        /// <param name="p_empgrupo_cod">Código de grupo de empresa</param>
        /// <param name="p_emp_cod">Código de empresa</param>
        /// <param name="p_ggpedtip_cod">Código de tipo pedido de compra</param>
        /// <param name="p_n_pedido">Número de pedido</param>
        /// <response code="200">Un pedido de compra</response>
        /// <response code="400">Campos no válidos</response>
        [Authorize(Roles = "P")]
        [Route("/pedidos-compra/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}", Name = "pedidosCompraDameFicha")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(200, Type = typeof(PedidosCompraDameFichaOkPedido))]
        [ProducesResponseType(400, Type = typeof(string))]
        [ValidacionDeModelo]
        public IActionResult AccionPedidosCompraDameFicha
        (
            [FromServices] IPedidosCompraDameFicha p_casoDeUso,
            [FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
            [FromRoute(Name = "emp_cod")][Required] string p_emp_cod,
            [FromRoute(Name = "ggpedtip_cod")][Required] string p_ggpedtip_cod,
            [FromRoute(Name = "n_pedido")][Required] int p_n_pedido
        )
        {
            // A non-numeric "n_pedido" cannot bind to int. It is reported here as a 400 rather
            // than reaching the use case with a default 0.
            if (!ModelState.IsValid)
                return BadRequest(ModelState);
            // The four route values together identify one order: group, company, order type and
            // number.
            return this.PedidosCompraDameFicha(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, p_casoDeUso);
        }

        /// <summary>
        /// The three code parameters are all strings and are passed by position, in the same order
        /// as the route segments. A reorder would compile without error.
        /// </summary>
        private IActionResult PedidosCompraDameFicha(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, IPedidosCompraDameFicha p_casoDeUso)
        {
            // Whatever the use case does when the order is not found decides the response. This
            // method adds no not-found handling of its own.
            IPedidosCompraDameFicha.Pedido ficha = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido);
            // The use-case model is mapped to the public response type, so the JSON shape is set
            // by PedidosCompraDameFichaOkPedido.
            return this.Ok(PedidosCompraDameFichaOkPedido.DeModeloDeCasoDeUso(ficha));
        }

        /// <summary>
        /// Devuelve la lista de direcciones de pedido de compra disponibles
        /// </summary>
        /// <param name="p_casoDeUso">Caso de uso</param>
        /// <param name="p_empgrupo_cod">Código de grupo de empresa</param>
        /// <param name="p_emp_cod">Código de empresa</param>
        /// <param name="p_ggpedtip_cod">Código de tipo pedido de compra</param>
        /// <param name="p_n_pedido">Número de pedido</param>
        /// <param name="p_filtros">Criterios de selección en sintaxis RQL</param>
        /// <param name="p_orden">Orden en sintaxis RQL</param>
        /// <param name="p_pagina">Número de página a devolver</param>
        /// <param name="p_elementos">Número de elementos por página</param>
        /// <response code="200">La lista de direcciones de pedido de compra disponibles</response>
        /// <response code="400"><summary>Campos no válidos</summary>No se cumple la validación de estados o <a href="#sintaxis-rql" target="dalrazo-rql">sintaxis RQL de filtros y orden</a> no es correcta o faltan campos obligatorios</response>
        [Authorize(Roles = "P")]
        [Route("/pedidos-compra/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}/direcciones", Name = "direccionesPedidoCompraDameLista")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(200, Type = typeof(DireccionesPedidoCompraDameListaOkDireccion[]))]
        [ProducesResponseType(400, Type = typeof(string))]
        [ValidacionDeModelo]
        public IActionResult AccionDireccionesPedidoCompraDameLista
        (
            [FromServices] IDireccionesPedidoCompraDameLista p_casoDeUso,
            [FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
            [FromRoute(Name = "emp_cod")][Required] string p_emp_cod,
            [FromRoute(Name = "ggpedtip_cod")][Required] string p_ggpedtip_cod,
            [FromRoute(Name = "n_pedido")][Required] int p_n_pedido,
            [FromQuery(Name = "filtros")] string p_filtros,
            [FromQuery(Name = "orden")] string p_orden,
            [FromQuery(Name = "pagina")] int? p_pagina = 1,
            [FromQuery(Name = "elementos"), ElementosLimitados] int? p_elementos = null
        )
        {
            // ModelState is invalid when a route value fails to bind, for example a non-numeric
            // "n_pedido", or when "elementos" fails ElementosLimitados.
            if (!ModelState.IsValid)
                return BadRequest(ModelState);
            // Filters and ordering here apply only to the addresses of the order named in the
            // route. The order key is passed alongside them, not inside the RQL.
            return this.DireccionesPedidoCompraDameLista(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, Condicion.Crea(p_filtros), Ordenacion.Crea(p_orden), p_pagina, p_elementos, p_casoDeUso);
        }

        /// <summary>
        /// The order key comes first and the list options follow, in the same order as in Ejecuta.
        /// </summary>
        private IActionResult DireccionesPedidoCompraDameLista(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos, IDireccionesPedidoCompraDameLista p_casoDeUso)
        {
            // ToArray forces evaluation before Ok, so an empty result is returned as an empty JSON
            // array.
            return this.Ok(
                p_casoDeUso
                .Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, p_filtros, p_orden, p_pagina, p_elementos)
                .Select(DireccionesPedidoCompraDameListaOkDireccion.DeModeloDeCasoDeUso)
                .ToArray());
        }

        /// <summary>
        /// Devuelve la dirección de un pedido de compra
        /// </summary>
        /// <param name="p_casoDeUso">Caso de uso</param>
        /// <param name="p_empgrupo_cod">Código de grupo de empresa</param>
        /// <param name="p_emp_cod">Código de empresa</param>
        /// <param name="p_ggpedtip_cod">Código de tipo pedido de compra</param>
        /// <param name="p_n_pedido">Número de pedido</param>
        /// <param name="p_tipo">Tipo de dirección [FAC]turación o [ENT]rega</param>
        /// <response code="200">Dirección de pedido de compra</response>
        /// <response code="400">Campos no válidos</response>
        [Authorize(Roles = "P")]
        [Route("/pedidos-compra/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}/direcciones/{tipo}", Name = "direccionesPedidoCompraDameFicha")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(200, Type = typeof(DireccionesPedidoCompraDameFichaOkDireccion))]
        [ProducesResponseType(400, Type = typeof(string))]
        [ValidacionDeModelo]
        public IActionResult AccionDireccionesPedidoCompraDameFicha
        (
            [FromServices] IDireccionesPedidoCompraDameFicha p_casoDeUso,
            [FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
            [FromRoute(Name = "emp_cod")][Required] string p_emp_cod,
            [FromRoute(Name = "ggpedtip_cod")][Required] string p_ggpedtip_cod,
            [FromRoute(Name = "n_pedido")][Required] int p_n_pedido,
            [FromRoute(Name = "tipo")][Required] DireccionesPedidoCompraDameFichaTipo p_tipo
        )
        {
            // "tipo" binds to the DireccionesPedidoCompraDameFichaTipo enum. A value that is not
            // one of its members fails binding and ends here as a 400.
            if (!ModelState.IsValid)
                return BadRequest(ModelState);
            // The address type is the only thing that separates this call from the order's address
            // list.
            return this.DireccionesPedidoCompraDameFicha(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, p_tipo, p_casoDeUso);
        }

        private IActionResult DireccionesPedidoCompraDameFicha(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, DireccionesPedidoCompraDameFichaTipo p_tipo, IDireccionesPedidoCompraDameFicha p_casoDeUso)
        {
            // The enum is passed through unchanged, so the use case decides which address each
            // member selects.
            IDireccionesPedidoCompraDameFicha.Direccion ficha = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, p_tipo);
            // The use-case model is mapped to DireccionesPedidoCompraDameFichaOkDireccion, and
            // that type sets the response shape.
            return this.Ok(DireccionesPedidoCompraDameFichaOkDireccion.DeModeloDeCasoDeUso(ficha));
        }

        /// <summary>
        /// Devuelve la lista de descuentos de pedido de compra disponibles
        /// </summary>
        /// <param name="p_casoDeUso">Caso de uso</param>
        /// <param name="p_empgrupo_cod">Código de grupo de empresa</param>
        /// <param name="p_emp_cod">Código de empresa</param>
        /// <param name="p_ggpedtip_cod">Código de tipo pedido de compra</param>
        /// <param name="p_n_pedido">Número de pedido</param>
        /// <param name="p_filtros">Criterios de selección en sintaxis RQL</param>
        /// <param name="p_orden">Orden en sintaxis RQL</param>
        /// <param name="p_pagina">Número de página a devolver</param>
        /// <param name="p_elementos">Número de elementos por página</param>
        /// <response code="200">La lista de descuentos de pedido de compra disponibles</response>
        /// <response code="400"><summary>Campos no válidos</summary>No se cumple la validación de estados o <a href="#sintaxis-rql" target="dalrazo-rql">sintaxis RQL de filtros y orden</a> no es correcta o faltan campos obligatorios</response>
        [Authorize(Roles = "P")]
        [Route("/pedidos-compra/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}/descuentos", Name = "descuentosPedidoCompraDameLista")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(200, Type = typeof(DescuentosPedidoCompraDameListaOkDescuento[]))]
        [ProducesResponseType(400, Type = typeof(string))]
        [ValidacionDeModelo]
        public IActionResult AccionDescuentosPedidoCompraDameLista
        (
            [FromServices] IDescuentosPedidoCompraDameLista p_casoDeUso,
            [FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
            [FromRoute(Name = "emp_cod")][Required] string p_emp_cod,
            [FromRoute(Name = "ggpedtip_cod")][Required] string p_ggpedtip_cod,
            [FromRoute(Name = "n_pedido")][Required] int p_n_pedido,
            [FromQuery(Name = "filtros")] string p_filtros,
            [FromQuery(Name = "orden")] string p_orden,
            [FromQuery(Name = "pagina")] int? p_pagina = 1,
            [FromQuery(Name = "elementos"), ElementosLimitados] int? p_elementos = null
        )
        {
            // Same rule as the other lists: route values that fail to bind, or an "elementos"
            // value rejected by its attribute, return 400 here.
            if (!ModelState.IsValid)
                return BadRequest(ModelState);
            // "pagina" defaults to 1 only when it is omitted. An explicit value is passed through
            // unchanged.
            return this.DescuentosPedidoCompraDameLista(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, Condicion.Crea(p_filtros), Ordenacion.Crea(p_orden), p_pagina, p_elementos, p_casoDeUso);
        }

        /// <summary>
        /// All order-key strings are passed by position, so keep the order the same as in Ejecuta.
        /// </summary>
        private IActionResult DescuentosPedidoCompraDameLista(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos, IDescuentosPedidoCompraDameLista p_casoDeUso)
        {
            // ToArray runs the query now, and a missing match yields an empty array, not an error
            // from this method.
            return this.Ok(
                p_casoDeUso
                .Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, p_filtros, p_orden, p_pagina, p_elementos)
                .Select(DescuentosPedidoCompraDameListaOkDescuento.DeModeloDeCasoDeUso)
                .ToArray());
        }

        /// <summary>
        /// Devuelve la lista de recargos de pedido de compra disponibles
        /// </summary>
        /// <param name="p_casoDeUso">Caso de uso</param>
        /// <param name="p_empgrupo_cod">Código de grupo de empresa</param>
        /// <param name="p_emp_cod">Código de empresa</param>
        /// <param name="p_ggpedtip_cod">Código de tipo pedido de compra</param>
        /// <param name="p_n_pedido">Número de pedido</param>
        /// <param name="p_filtros">Criterios de selección en sintaxis RQL</param>
        /// <param name="p_orden">Orden en sintaxis RQL</param>
        /// <param name="p_pagina">Número de página a devolver</param>
        /// <param name="p_elementos">Número de elementos por página</param>
        /// <response code="200">La lista de recargos de pedido de compra disponibles</response>
        /// <response code="400"><summary>Campos no válidos</summary>No se cumple la validación de estados o <a href="#sintaxis-rql" target="dalrazo-rql">sintaxis RQL de filtros y orden</a> no es correcta o faltan campos obligatorios</response>
        [Authorize(Roles = "P")]
        [Route("/pedidos-compra/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}/recargos", Name = "recargosPedidoCompraDameLista")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(200, Type = typeof(RecargosPedidoCompraDameListaOkRecargo[]))]
        [ProducesResponseType(400, Type = typeof(string))]
        [ValidacionDeModelo]
        public IActionResult AccionRecargosPedidoCompraDameLista
        (
            [FromServices] IRecargosPedidoCompraDameLista p_casoDeUso,
            [FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
            [FromRoute(Name = "emp_cod")][Required] string p_emp_cod,
            [FromRoute(Name = "ggpedtip_cod")][Required] string p_ggpedtip_cod,
            [FromRoute(Name = "n_pedido")][Required] int p_n_pedido,
            [FromQuery(Name = "filtros")] string p_filtros,
            [FromQuery(Name = "orden")] string p_orden,
            [FromQuery(Name = "pagina")] int? p_pagina = 1,
            [FromQuery(Name = "elementos"), ElementosLimitados] int? p_elementos = null
        )
        {
            // The same validation as the other order sub-lists applies before any data is read.
            if (!ModelState.IsValid)
                return BadRequest(ModelState);
            // Filters and ordering apply within the order named by the route values.
            return this.RecargosPedidoCompraDameLista(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, Condicion.Crea(p_filtros), Ordenacion.Crea(p_orden), p_pagina, p_elementos, p_casoDeUso);
        }

        /// <summary>
        /// Parameters keep the same positional order as Ejecuta, so a reorder among the string
        /// codes would compile silently.
        /// </summary>
        private IActionResult RecargosPedidoCompraDameLista(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos, IRecargosPedidoCompraDameLista p_casoDeUso)
        {
            // Each item builds its own response through ModeloDeRespuesta, unlike the other lists,
            // which use a static DeModeloDeCasoDeUso. Its output type sets the JSON shape.
            var lista = p_casoDeUso
            .Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, p_filtros, p_orden, p_pagina, p_elementos)
            .Select((p) => p.ModeloDeRespuesta())
            .ToArray();

            // The array is fully built before Ok, so evaluation errors are raised inside this
            // action.
            return this.Ok(lista);
        }

        /// <summary>
        /// Devuelve la lista de líneas de pedido de compra disponibles
        /// </summary>
        /// <param name="p_casoDeUso">Caso de uso</param>
        /// <param name="p_empgrupo_cod">Código de grupo de empresa</param>
        /// <param name="p_emp_cod">Código de empresa</param>
        /// <param name="p_ggpedtip_cod">Código de tipo pedido de compra</param>
        /// <param name="p_n_pedido">Número de pedido</param>
        /// <param name="p_filtros">Criterios de selección en sintaxis RQL</param>
        /// <param name="p_orden">Orden en sintaxis RQL</param>
        /// <param name="p_pagina">Número de página a devolver</param>
        /// <param name="p_elementos">Número de elementos por página</param>
        /// <response code="200">La lista de líneas de pedido de compra disponibles</response>
        /// <response code="400"><summary>Campos no válidos</summary>No se cumple la validación de estados o <a href="#sintaxis-rql" target="dalrazo-rql">sintaxis RQL de filtros y orden</a> no es correcta o faltan campos obligatorios</response>
        [Authorize(Roles = "P")]
        [Route("/pedidos-compra/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}/lineas", Name = "lineasPedidoCompraDameLista")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(200, Type = typeof(LineasPedidoCompraDameListaOkLinea[]))]
        [ProducesResponseType(400, Type = typeof(string))]
        [ValidacionDeModelo]
        public IActionResult AccionLineasPedidoCompraDameLista
        (
            [FromServices] ILineasPedidoCompraDameLista p_casoDeUso,
            [FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
            [FromRoute(Name = "emp_cod")][Required] string p_emp_cod,
            [FromRoute(Name = "ggpedtip_cod")][Required] string p_ggpedtip_cod,
            [FromRoute(Name = "n_pedido")][Required] int p_n_pedido,
            [FromQuery(Name = "filtros")] string p_filtros,
            [FromQuery(Name = "orden")] string p_orden,
            [FromQuery(Name = "pagina")] int? p_pagina = 1,
            [FromQuery(Name = "elementos"), ElementosLimitados] int? p_elementos = null
        )
        {
            // Route values that fail to bind, including a non-numeric "n_pedido", or an
            // "elementos" value rejected by ElementosLimitados, return a 400 here.
            if (!ModelState.IsValid)
                return BadRequest(ModelState);
            // Line filters and ordering apply only within the order named in the route.
            return this.LineasPedidoCompraDameLista(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, Condicion.Crea(p_filtros), Ordenacion.Crea(p_orden), p_pagina, p_elementos, p_casoDeUso);
        }

        /// <summary>
        /// The string codes are passed by position, in the same order as in Ejecuta.
        /// </summary>
        private IActionResult LineasPedidoCompraDameLista(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos, ILineasPedidoCompraDameLista p_casoDeUso)
        {
            // ToArray evaluates the lines here, and an order without matching lines gives an empty
            // array.
            return this.Ok(
                p_casoDeUso
                .Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, p_filtros, p_orden, p_pagina, p_elementos)
                .Select(LineasPedidoCompraDameListaOkLinea.DeModeloDeCasoDeUso)
                .ToArray());
        }

        /// <summary>
        /// Devuelve una línea de un pedido de compra
        /// </summary>
        /// <param name="p_casoDeUso">Caso de uso</param>
        /// <param name="p_empgrupo_cod">Código de grupo de empresa</param>
        /// <param name="p_emp_cod">Código de empresa</param>
        /// <param name="p_ggpedtip_cod">Código de tipo pedido de compra</param>
        /// <param name="p_n_pedido">Número de pedido</param>
        /// <param name="p_n_lin">Número de línea/renglón</param>
        /// <response code="200">Una línea de pedido de compra</response>
        /// <response code="400">Campos no válidos</response>
        [Authorize(Roles = "P")]
        [Route("/pedidos-compra/{empgrupo_cod}/{emp_cod}/{ggpedtip_cod}/{n_pedido}/lineas/{n_lin}", Name = "lineasPedidoCompraDameFicha")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(200, Type = typeof(LineasPedidoCompraDameFichaOkLinea))]
        [ProducesResponseType(400, Type = typeof(string))]
        [ValidacionDeModelo]
        public IActionResult AccionLineasPedidoCompraDameFicha
        (
            [FromServices] ILineasPedidoCompraDameFicha p_casoDeUso,
            [FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
            [FromRoute(Name = "emp_cod")][Required] string p_emp_cod,
            [FromRoute(Name = "ggpedtip_cod")][Required] string p_ggpedtip_cod,
            [FromRoute(Name = "n_pedido")][Required] int p_n_pedido,
            [FromRoute(Name = "n_lin")][Required] int p_n_lin
        )
        {
            // Both "n_pedido" and "n_lin" must bind as int, and a non-numeric value ends here as a
            // 400.
            if (!ModelState.IsValid)
                return BadRequest(ModelState);
            // The line number is added after the four values that identify the order. The pair of
            // order and line picks a single line.
            return this.LineasPedidoCompraDameFicha(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, p_n_lin, p_casoDeUso);
        }

        /// <summary>
        /// Parameter order follows the route segments and must match
        /// ILineasPedidoCompraDameFicha.Ejecuta.
        /// </summary>
        private IActionResult LineasPedidoCompraDameFicha(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, int p_n_lin, ILineasPedidoCompraDameFicha p_casoDeUso)
        {
            // Whatever the use case does for a line that is not found decides the response,
            // because no not-found handling is added here.
            ILineasPedidoCompraDameFicha.Linea ficha = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, p_n_lin);
            return this.Ok(LineasPedidoCompraDameFichaOkLinea.DeModeloDeCasoDeUso(ficha));
        }
    }
}
