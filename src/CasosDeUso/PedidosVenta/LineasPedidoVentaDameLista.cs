/*
 * Returns a filtered, ordered and optionally paged list of the lines of one sales order, after
 * checking that the order may be read. Filters, ordering, page number and page size go to the
 * repository unchanged. The rows it returns are copied into interface Linea records, with the
 * availability code turned into an enum.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.PedidosVenta;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;
using System;
using System.Linq;
using static Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDePedidosVenta;
using static Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.PedidosVenta.LineasPedidoVentaDameLista;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.PedidosVenta
{
    [CasoDeUso(typeof(ILineasPedidoVentaDameLista), ServiceLifetime.Scoped)]
    public class LineasPedidoVentaDameLista : ILineasPedidoVentaDameLista
    {
        #region Atributos

        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDePedidosVenta repositorio;

        #endregion Atributos

        #region Constructores

        public LineasPedidoVentaDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDePedidosVenta repositorio)
        {
            unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }

        #endregion Constructores

        #region Metodos

        /// <summary>
        /// p_pagina and p_elementos are nullable and forwarded as they are. An order with no
        /// matching lines gives an empty array rather than an exception.
        /// </summary>
        public ILineasPedidoVentaDameLista.Linea[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
            unidadDeTrabajo.Ejecuta(() =>
            {
                // The check is made on the order, not on a line, so the NoExiste and NoPermitido
                // messages take only the order number.
                switch (repositorio.Verificapedido(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, Permite.Lectura))
                {
                    case VerificacionPedido.NoExiste: throw new NoExisteException(string.Format(NoExiste, p_n_pedido));
                    // ToArray inside the lambda reads every row while still inside the
                    // unit-of-work call. Without it, a lazily evaluated sequence would be
                    // enumerated only by the outer Select, after that call has returned.
                    case VerificacionPedido.Ok: return repositorio.DameListaLineas(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, p_filtros, p_orden, p_pagina, p_elementos).ToArray();
                    case VerificacionPedido.NoPermitido: throw new NoPermitidoException(string.Format(NoPermitido, p_n_pedido));
                    // A verification value with no case here throws NotSupportedException, so an
                    // unknown result never yields a list.
                    default: throw new NotSupportedException();
                }
            }).Select(p => new ILineasPedidoVentaDameLista.Linea(p.N_lin, p.Gaart_cod, p.Gaart_des, p.Descrip, p.Gaalmnom_cod,
                p.Gaalmnom_des, p.C_uni1, p.C_serv1, p.Gaunitip_uni1, p.Gaunitip_uni1_des,
                p.Pr_precio, p.Pj_dtomed, p.Motivo, p.Importe, p.F_entrprev,
                p.Hist_sn, p.Disponibilidad switch
                {
                    "D" => Abstracciones.B2B.CasosDeUso.PedidosVenta.ILineasPedidoVentaDameLista.Linea.DisponibilidadArticulo.Disponible,
                    "L" => Abstracciones.B2B.CasosDeUso.PedidosVenta.ILineasPedidoVentaDameLista.Linea.DisponibilidadArticulo.EnLaFechaIndicada,
                    "N" => Abstracciones.B2B.CasosDeUso.PedidosVenta.ILineasPedidoVentaDameLista.Linea.DisponibilidadArticulo.NoDisponible,
                    _ => throw new NotSupportedException()
                },
                p.F_disponible,p.Monedas_cod, p.Monedas_des, p.Monedas_iso))
            .ToArray();

        #endregion Metodos
    }
}
