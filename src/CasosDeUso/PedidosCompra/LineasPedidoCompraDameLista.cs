/*
 * Returns the lines of one purchase order, filtered, ordered and paged as the caller asks. Inside
 * the unit of work, the repository first confirms that the order exists and may be read, and then
 * materializes the matching lines. After that work returns, each row is copied into the
 * interface's Linea record and its historic flag becomes an enum. Any unknown flag value makes the
 * whole call fail.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosCompra;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.PedidosCompra;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;
using System;
using System.Linq;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.PedidosCompra
{
    /// <summary>
    /// Registers the class as the scoped implementation of ILineasPedidoCompraDameLista.
    /// </summary>
    [CasoDeUso(typeof(ILineasPedidoCompraDameLista), ServiceLifetime.Scoped)]
    public class LineasPedidoCompraDameLista : ILineasPedidoCompraDameLista
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDePedidosCompra repositorio;

        /// <summary>
        /// Keeps the unit of work and the order repository that Ejecuta uses.
        /// </summary>
        public LineasPedidoCompraDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDePedidosCompra p_repositorio)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = p_repositorio;
        }

        /// <summary>
        /// Filters, ordering and the nullable page and page-size values are passed to the
        /// repository untouched; this class does not check or default them.
        /// </summary>
        public ILineasPedidoCompraDameLista.Linea[] Ejecuta(
            string p_empgrupo_cod,
            string p_emp_cod,
            string p_ggpedtip_cod,
            int p_n_pedido,
            Condicion p_filtros,
            Ordenacion p_orden,
            int? p_pagina,
            int? p_elementos)
            => unidadDeTrabajo.Ejecuta(() =>
            {
                // The verification result is stored in a local before the switch; it works the
                // same way as checking it inline.
                IRepositorioDePedidosCompra.VerificacionPedido verificacionPedido = repositorio
                .Verificapedido(p_empgrupo_cod,
                p_emp_cod,
                p_ggpedtip_cod,
                p_n_pedido,
                IRepositorioDePedidosCompra.Permite.SoloLectura);
                // Only Correcto leads to the repository read. Every other outcome throws, so the
                // lines of an order that cannot be seen are never loaded.
                switch (verificacionPedido)
                {
                    // A missing order produces NoExisteException, with the order number formatted
                    // into the resource message.
                    case IRepositorioDePedidosCompra.VerificacionPedido.NoExiste: throw new NoExisteException(string.Format(Recursos.CasosDeUso.PedidosCompra.LineasPedidoCompraDameLista.NoExiste, p_n_pedido));
                    case IRepositorioDePedidosCompra.VerificacionPedido.Correcto:
                        // ToArray runs the query inside the unit of work. The Select that follows
                        // therefore only works on rows already in memory.
                        return repositorio.DameListaLineas(
                            p_empgrupo_cod,
                            p_emp_cod,
                            p_ggpedtip_cod,
                            p_n_pedido,
                            p_filtros,
                            p_orden,
                            p_pagina,
                            p_elementos).ToArray();
                    // An order the caller may not read produces NoPermitidoException with the
                    // order number.
                    case IRepositorioDePedidosCompra.VerificacionPedido.NoPermitido: throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.PedidosCompra.LineasPedidoCompraDameLista.NoPermitido, p_n_pedido));
                    // Unhandled verification values throw NotSupportedException.
                    default: throw new NotSupportedException();
                };
            })
            .Select((p) =>
            {
                // Each row is copied into locals one field at a time. The values reach the record
                // unchanged.
                int n_Lin = p.N_lin;
                string gaart_Cod = p.Gaart_cod;
                string gaart_Des = p.Gaart_des;
                string descrip = p.Descrip;
                string gaalmnom_Cod = p.Gaalmnom_cod;
                string gaalmnom_Des = p.Gaalmnom_des;
                decimal c_Uni1 = p.C_uni1;
                // Service quantity and average discount may be null; no default is put in their
                // place.
                decimal? c_Serv1 = p.C_serv1;
                string gaunitip_Uni1 = p.Gaunitip_uni1;
                string gaunitip_Uni1_Des = p.Gaunitip_uni1_des;
                decimal pr_Precio = p.Pr_precio;
                decimal? pj_Dtomed = p.Pj_dtomed;
                decimal importe = p.Importe;
                DateTime? f_Entrprev = p.F_entrprev;
                // Maps "N" to No and "S" to Si. Any other value throws NotSupportedException,
                // which aborts the whole list, not just that row.
                ILineasPedidoCompraDameLista.Linea.Historica hist_sn = (p.Hist_sn) switch
                {
                    "N" => ILineasPedidoCompraDameLista.Linea.Historica.No,
                    "S" => ILineasPedidoCompraDameLista.Linea.Historica.Si,
                    _ => throw new NotSupportedException(),
                };
                // The currency code, description and ISO code are copied as given.
                string monedas_Cod = p.Monedas_cod;
                string monedas_Des = p.Monedas_des;
                string monedas_Iso = p.Monedas_iso;
                // hist_sn is passed by position in its own parameter slot, between named
                // arguments.
                return new ILineasPedidoCompraDameLista.Linea(
                    N_lin: n_Lin,
                    Gaart_cod: gaart_Cod,
                    Gaart_des: gaart_Des,
                    Descrip: descrip,
                    Gaalmnom_cod: gaalmnom_Cod,
                    Gaalmnom_des: gaalmnom_Des,
                    C_uni1: c_Uni1,
                    C_serv1: c_Serv1,
                    Gaunitip_uni1: gaunitip_Uni1,
                    Gaunitip_uni1_des: gaunitip_Uni1_Des,
                    Pr_precio: pr_Precio,
                    Pj_dtomed: pj_Dtomed,
                    Importe: importe,
                    F_entrprev: f_Entrprev,
                    hist_sn,
                    Monedas_cod: monedas_Cod,
                    Monedas_des: monedas_Des,
                    Monedas_iso: monedas_Iso);
            })
            .ToArray();
    }
}
