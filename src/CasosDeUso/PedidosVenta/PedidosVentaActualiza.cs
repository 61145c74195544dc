/*
 * Applies a list of JSON Patch style operations to a sales order header and returns the order as
 * stored afterwards. In one unit-of-work call it checks write access, hands the operations to the
 * repository's ActualizaPedido and re-reads the order with DameFichaPedido. Outside that call the
 * row is copied into the interface Pedido record, and the Portpag text is translated into an enum.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.PedidosVenta;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Modelos;
using System;
using static Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDePedidosVenta;
using static Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.PedidosVenta.PedidosVentaActualiza;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.PedidosVenta
{
    [CasoDeUso(typeof(IPedidosVentaActualiza), ServiceLifetime.Scoped)]
    public class PedidosVentaActualiza : IPedidosVentaActualiza
    {
        #region Atributos

        private readonly IRepositorioDePedidosVenta repositorio;
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly UsuarioDePeticion usuario;

        #endregion Atributos

        #region Constructores

        public PedidosVentaActualiza(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDePedidosVenta repositorio, UsuarioDePeticion usuario)
        {
            unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
            this.usuario = usuario;
        }

        #endregion Constructores

        #region Metodos

        /// <summary>
        /// p_peticion is passed to the repository without inspection here, so interpreting and
        /// validating each operation is left to ActualizaPedido.
        /// </summary>
        public IPedidosVentaActualiza.Pedido Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, JsonPatchOperacion[] p_peticion)
        {
            Pedido pedido = unidadDeTrabajo.Ejecuta(() =>
            {
                // Permite.Escritura makes an order the caller may only read come back as
                // NoPermitido, so no operation is applied to it.
                switch (repositorio.Verificapedido(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, Permite.Escritura))
                {
                    case VerificacionPedido.NoExiste: throw new NoExisteException(string.Format(NoExiste, p_n_pedido));
                    case VerificacionPedido.Ok:
                        repositorio.ActualizaPedido(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, p_peticion);
                        // Re-reading after the update returns the order as it stands after
                        // ActualizaPedido, so the response reflects the stored result rather than
                        // the request.
                        return repositorio.DameFichaPedido(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido);
                    case VerificacionPedido.NoPermitido: throw new NoPermitidoException(string.Format(NoPermitido, p_n_pedido));
                    // A verification value with no case here throws NotSupportedException before
                    // any update is attempted.
                    default: throw new NotSupportedException();
                }
            });

            // Portpag must be exactly "PAGADOS", "DEBIDOS", "CARGADOS" or "SIN-DETERMINAR", with
            // case included. Any other value, or null, throws NotSupportedException here, after
            // the unit-of-work call containing the update has already returned.
            return new IPedidosVentaActualiza.Pedido(pedido.Ggpedtip_cod, pedido.Ggpedtip_des, pedido.N_pedido, pedido.Ggclipr_cod, pedido.Ggclipr_nom,
                pedido.Gvagente_cod, pedido.Gvagente_nom, pedido.F_ped, pedido.Ggestado_cod,pedido.Ggestado_des, pedido.Rsocial_cod, pedido.Rsocial_nom, pedido.Monedas_cod,pedido.Monedas_des
                , pedido.Ggmenvio_cod, pedido.Ggmenvio_des, pedido.Portpag switch
                {
                    "PAGADOS" => Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaActualiza.Pedido.PedidoPortPag.Pagados,
                    "DEBIDOS" => Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaActualiza.Pedido.PedidoPortPag.Debidos,
                    "CARGADOS" => Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaActualiza.Pedido.PedidoPortPag.Cargados,
                    "SIN-DETERMINAR" => Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaActualiza.Pedido.PedidoPortPag.SinDeterminar,
                    _ => throw new NotSupportedException()
                }, pedido.Atte, pedido.Importe_lineas, pedido.Importe_dto, pedido.Importe_impu, pedido.Importe_total,
                pedido.Hist_sn, pedido.Su_ref_ped, pedido.ClasifCli1, pedido.ClasifCli2, pedido.ClasifCli3, pedido.Comentario, pedido.Importe_rec, pedido.Monedas_iso);
        }

        #endregion Metodos
    }
}
