/*
 * Nine read-only use cases, each paired by its CasoDeUso attribute with an interface and the
 * Scoped lifetime, that list catalog entries of order, offer and note types. Each Ejecuta passes a
 * lambda to IUnidadDeTrabajo.Ejecuta, the lambda asks a repository for rows, and the rows that
 * come back are projected into the interface's nested result record and returned as an array.
 * Filters, ordering, page number and page size go to the repository unchanged, so any paging or
 * filtering rules belong to it. Only the first three cases take a group code and only they call
 * ToArray inside the lambda. Three cases share IRepositorioDeAjustes and call a different method
 * on it.
 */
namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Ajustes
{
    using Microsoft.Extensions.DependencyInjection;
    using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;
    using Dalrazo.Api.Abstracciones.B2B.Repositorios;
    using Dalrazo.Bd.Servicios;
    using Dalrazo.CasosDeUso.Atributos;
    using Dalrazo.Filtros;
    using System.Linq;

    /// <summary>
    /// The attribute names the interface this class answers to and asks for one instance per
    /// dependency-injection scope, so the unit of work it receives is the one for that scope.
    /// </summary>
    [CasoDeUso(typeof(IAjustesDameListaTiposPedidoVenta), ServiceLifetime.Scoped)]
    public class AjustesDameListaTiposPedidoVenta : IAjustesDameListaTiposPedidoVenta
    {
        /// <summary>
        /// Wraps every repository read in this class; the repository is reached only from the
        /// lambda handed to it.
        /// </summary>
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        /// <summary>
        /// Supplies the sales order type rows; this is the only place those rows are read in this
        /// class.
        /// </summary>
        private readonly IRepositorioDeTiposPedidoVenta repositorio;

        /// <summary>
        /// Both dependencies come from the container; neither is checked for null here.
        /// </summary>
        public AjustesDameListaTiposPedidoVenta(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeTiposPedidoVenta repositorio)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }

        /// <summary>
        /// Returns an empty array when the repository yields no rows. Null page and size values are
        /// passed through as null, so whether that means all rows is up to the repository.
        /// </summary>
        public IAjustesDameListaTiposPedidoVenta.TipoPedidoVenta[] Ejecuta(string p_empgrupo_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
        {
            // The ToArray inside the lambda makes every row be read before unidadDeTrabajo.Ejecuta
            // returns. The Select and the outer ToArray then copy Cod, Descrip, Ggestado_cod and
            // Ggestado_des into the result record, so a repository row of (A1, Urgent, 1, Active)
            // becomes a TipoPedidoVenta with those four values.
            return unidadDeTrabajo.Ejecuta(() => repositorio.DameLista(p_empgrupo_cod: p_empgrupo_cod, p_filtros: p_filtros, p_orden: p_orden, p_pagina: p_pagina, p_elementos: p_elementos).ToArray()).Select(p => new IAjustesDameListaTiposPedidoVenta.TipoPedidoVenta(p.Cod, p.Descrip, p.Ggestado_cod, p.Ggestado_des)).ToArray();
        }
    }

    [CasoDeUso(typeof(IAjustesDameListaTiposOfertaVenta), ServiceLifetime.Scoped)]
    public class AjustesDameListaTiposOfertaVenta : IAjustesDameListaTiposOfertaVenta
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        /// <summary>
        /// Supplies the sales offer type rows for this use case.
        /// </summary>
        private readonly IRepositorioDeTiposOfertaVenta repositorio;

        public AjustesDameListaTiposOfertaVenta(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeTiposOfertaVenta repositorio)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }

        /// <summary>
        /// Same contract as the sales order case: group code, filters, order and paging are
        /// forwarded, and no rows give an empty array.
        /// </summary>
        public IAjustesDameListaTiposOfertaVenta.TipoOfertaVenta[] Ejecuta(string p_empgrupo_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
        {
            // The rows are read in full inside the unit of work, then mapped with the same four
            // fields, including the Ggestado code and description.
            return unidadDeTrabajo.Ejecuta(() => repositorio.DameLista(p_empgrupo_cod: p_empgrupo_cod, p_filtros: p_filtros, p_orden: p_orden, p_pagina: p_pagina, p_elementos: p_elementos).ToArray()).Select(p => new IAjustesDameListaTiposOfertaVenta.TipoOfertaVenta(p.Cod, p.Descrip, p.Ggestado_cod, p.Ggestado_des)).ToArray();
        }
    }

    [CasoDeUso(typeof(IAjustesDameListaTiposPedidoCompra), ServiceLifetime.Scoped)]
    public class AjustesDameListaTiposPedidoCompra : IAjustesDameListaTiposPedidoCompra
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        /// <summary>
        /// A shared settings repository; this case uses only its purchase order type method.
        /// </summary>
        private readonly IRepositorioDeAjustes repositorio;

        public AjustesDameListaTiposPedidoCompra(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeAjustes p_repositorio)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = p_repositorio;
        }

        /// <summary>
        /// Purchase order types carry no Ggestado fields in their result record.
        /// </summary>
        public IAjustesDameListaTiposPedidoCompra.TipoPedidoCompra[] Ejecuta(string p_empgrupo_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
        {
            // The rows are read inside the unit of work and then only Cod and Descrip are kept.
            // Any other columns the repository returns are dropped.
            return unidadDeTrabajo.Ejecuta(() => repositorio.DameListaTiposPedidoCompra(p_empgrupo_cod: p_empgrupo_cod, p_filtros: p_filtros, p_orden: p_orden, p_pagina: p_pagina, p_elementos: p_elementos).ToArray()).Select(p => new IAjustesDameListaTiposPedidoCompra.TipoPedidoCompra(p.Cod, p.Descrip)).ToArray();
        }
    }

    [CasoDeUso(typeof(IAjustesDameListaTiposObservacionPedidoCompra), ServiceLifetime.Scoped)]
    public class AjustesDameListaTiposObservacionPedidoCompra : IAjustesDameListaTiposObservacionPedidoCompra
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeAjustes repositorio;

        public AjustesDameListaTiposObservacionPedidoCompra(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeAjustes p_repositorio)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = p_repositorio;
        }

        /// <summary>
        /// Unlike the first three cases there is no group code, so the repository call gets only
        /// filters, order and paging.
        /// </summary>
        public IAjustesDameListaTiposObservacionPedidoCompra.TipoObservacionPedido[] Ejecuta(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
        {
            // There is no ToArray inside the lambda. Select and ToArray run on whatever sequence
            // unidadDeTrabajo.Ejecuta hands back, after that call has returned.
            return unidadDeTrabajo.Ejecuta(() => repositorio.DameListaTiposObservacionPedidoCompra(p_filtros: p_filtros, p_orden: p_orden, p_pagina: p_pagina, p_elementos: p_elementos)).Select(p => new IAjustesDameListaTiposObservacionPedidoCompra.TipoObservacionPedido(p.Cod, p.Descrip)).ToArray();
        }
    }

    [CasoDeUso(typeof(IAjustesDameListaTiposObservacionPedidoVenta), ServiceLifetime.Scoped)]
    public class AjustesDameListaTiposObservacionPedidoVenta : IAjustesDameListaTiposObservacionPedidoVenta
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        /// <summary>
        /// Supplies the note types for sales orders.
        /// </summary>
        private readonly IRepositorioDeTipoObservacionesPedido repositorio;

        public AjustesDameListaTiposObservacionPedidoVenta(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeTipoObservacionesPedido repositorio)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }

        /// <summary>
        /// Takes no group code; paging values are forwarded as given.
        /// </summary>
        public IAjustesDameListaTiposObservacionPedidoVenta.TipoObservacionPedido[] Ejecuta(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
        {
            // The rows are mapped to Cod and Descrip after the unit-of-work call returns, in the
            // same way as the purchase order note case.
            return unidadDeTrabajo.Ejecuta(() => repositorio.DameLista(p_filtros: p_filtros, p_orden: p_orden, p_pagina: p_pagina, p_elementos: p_elementos)).Select(p => new IAjustesDameListaTiposObservacionPedidoVenta.TipoObservacionPedido(p.Cod, p.Descrip)).ToArray();
        }
    }

    [CasoDeUso(typeof(IAjustesDameListaTiposObservacionOfertaVenta), ServiceLifetime.Scoped)]
    public class AjustesDameListaTiposObservacionOfertaVenta : IAjustesDameListaTiposObservacionOfertaVenta
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        /// <summary>
        /// Supplies the note types for sales offers.
        /// </summary>
        private readonly IRepositorioDeTipoObservacionesOferta repositorio;

        public AjustesDameListaTiposObservacionOfertaVenta(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeTipoObservacionesOferta repositorio)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }

        public IAjustesDameListaTiposObservacionOfertaVenta.TipoObservacionOferta[] Ejecuta(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
        {
            // Same shape as the sales order note case: the repository rows become
            // TipoObservacionOferta records holding only code and description.
            return unidadDeTrabajo.Ejecuta(() => repositorio.DameLista(p_filtros: p_filtros, p_orden: p_orden, p_pagina: p_pagina, p_elementos: p_elementos)).Select(p => new IAjustesDameListaTiposObservacionOfertaVenta.TipoObservacionOferta(p.Cod, p.Descrip)).ToArray();
        }
    }


    [CasoDeUso(typeof(IAjustesDameListaTiposObservacionClienteVenta), ServiceLifetime.Scoped)]
    public class AjustesDameListaTiposObservacionClienteVenta : IAjustesDameListaTiposObservacionClienteVenta
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        /// <summary>
        /// Supplies the note types for customers.
        /// </summary>
        private readonly IRepositorioDeTipoObservacionesCliente repositorio;

        public AjustesDameListaTiposObservacionClienteVenta(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeTipoObservacionesCliente repositorio)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }

        public IAjustesDameListaTiposObservacionClienteVenta.TiposObservacionCliente[] Ejecuta(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
        {
            // The result record is TiposObservacionCliente (plural), and only Cod and Descrip are
            // copied into it.
            return unidadDeTrabajo.Ejecuta(() => repositorio.DameLista(p_filtros: p_filtros, p_orden: p_orden, p_pagina: p_pagina, p_elementos: p_elementos)).Select(p => new IAjustesDameListaTiposObservacionClienteVenta.TiposObservacionCliente(p.Cod, p.Descrip)).ToArray();
        }
    }

    [CasoDeUso(typeof(IAjustesDameListaTiposObservacionArticulo), ServiceLifetime.Scoped)]
    public class AjustesDameListaTiposObservacionArticulo : IAjustesDameListaTiposObservacionArticulo
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        /// <summary>
        /// Supplies the note types for items.
        /// </summary>
        private readonly IRepositorioDeTipoObservacionesArticulo repositorio;

        public AjustesDameListaTiposObservacionArticulo(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeTipoObservacionesArticulo repositorio)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }

        public IAjustesDameListaTiposObservacionArticulo.TiposObservacionArticulo[] Ejecuta(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
        {
            // The sequence returned through the unit of work is projected to code and description
            // and materialised into the returned array.
            return unidadDeTrabajo.Ejecuta(() => repositorio.DameLista(p_filtros: p_filtros, p_orden: p_orden, p_pagina: p_pagina, p_elementos: p_elementos)).Select(p => new IAjustesDameListaTiposObservacionArticulo.TiposObservacionArticulo(p.Cod, p.Descrip)).ToArray();
        }
    }

    [CasoDeUso(typeof(IAjustesDameListaTiposObservacionProveedor), ServiceLifetime.Scoped)]
    public class AjustesDameListaTiposObservacionProveedor : IAjustesDameListaTiposObservacionProveedor
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        /// <summary>
        /// The same settings repository as the purchase order cases, this time used for supplier
        /// note types.
        /// </summary>
        private readonly IRepositorioDeAjustes repositorio;

        public AjustesDameListaTiposObservacionProveedor(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeAjustes repositorio)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }

        public IAjustesDameListaTiposObservacionProveedor.TiposObservacionProveedor[] Ejecuta(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
        {
            // Calls DameListaTiposObservacionProveedor without a group code. The rows are mapped
            // to Cod and Descrip once unidadDeTrabajo.Ejecuta has returned its value.
            return unidadDeTrabajo.Ejecuta(() => repositorio.DameListaTiposObservacionProveedor(p_filtros: p_filtros, p_orden: p_orden, p_pagina: p_pagina, p_elementos: p_elementos)).Select(p => new IAjustesDameListaTiposObservacionProveedor.TiposObservacionProveedor(p.Cod, p.Descrip)).ToArray();
        }
    }
}
