/*
 * Returns the header of one purchase order as the interface's Pedido record. Inside the unit of
 * work, the repository verifies that the order exists and may be read, and then loads its header.
 * After the work completes, the postage code and the historic flag are turned into enums. All
 * other fields, including the amounts, are copied unchanged into the record through named
 * arguments.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosCompra;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.PedidosCompra;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using System;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.PedidosCompra
{
    /// <summary>
    /// Registers the class as the scoped implementation of IPedidosCompraDameFicha.
    /// </summary>
    [CasoDeUso(typeof(IPedidosCompraDameFicha), ServiceLifetime.Scoped)]
    public class PedidosCompraDameFicha : IPedidosCompraDameFicha
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDePedidosCompra repositorio;

        /// <summary>
        /// Stores the unit of work and the order repository; Ejecuta uses both.
        /// </summary>
        public PedidosCompraDameFicha(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDePedidosCompra repositorio)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }

        /// <summary>
        /// The company group, company, order type and order number together identify the order to
        /// return.
        /// </summary>
        public IPedidosCompraDameFicha.Pedido Ejecuta(
            string p_empgrupo_cod,
            string p_emp_cod,
            string p_ggpedtip_cod,
            int p_n_pedido)
        {
            // The lambda either returns the loaded order or throws, so pedido is never left unset
            // afterwards.
            var pedido = unidadDeTrabajo.Ejecuta(() =>
            {
                // The order is checked with read-only permission, the same check the address and
                // line lists use for the same order.
                switch (repositorio.Verificapedido(
                    p_empgrupo_cod,
                    p_emp_cod,
                    p_ggpedtip_cod,
                    p_n_pedido,
                    IRepositorioDePedidosCompra.Permite.SoloLectura))
                {
                    // A missing order raises NoExisteException with the order number in its
                    // localized message.
                    case IRepositorioDePedidosCompra.VerificacionPedido.NoExiste: throw new NoExisteException(string.Format(Recursos.CasosDeUso.PedidosCompra.PedidosCompraDameFicha.NoExiste, p_n_pedido));
                    case IRepositorioDePedidosCompra.VerificacionPedido.Correcto:
                        // Reached only when verification returns Correcto.
                        return repositorio.DameFichaPedido(
                            p_empgrupo_cod,
                            p_emp_cod,
                            p_ggpedtip_cod,
                            p_n_pedido);
                    // An order that exists but may not be read raises NoPermitidoException with
                    // the order number.
                    case IRepositorioDePedidosCompra.VerificacionPedido.NoPermitido: throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.PedidosCompra.PedidosCompraDameFicha.NoPermitido, p_n_pedido));
                    // Any other verification outcome throws NotSupportedException.
                    default: throw new NotSupportedException();
                }
            });
            // From here on, the loaded row is copied into locals and then passed by name to the
            // record.
            string ggpedtip_Cod = pedido.Ggpedtip_cod;
            string ggpedtip_Des = pedido.Ggpedtip_des;
            int n_Pedido = pedido.N_pedido;
            int ggclipr_Cod = pedido.Ggclipr_cod;
            string ggclipr_Nom = pedido.Ggclipr_nom;
            // The agent code is nullable and is copied as is, while the order date is not
            // nullable.
            int? gvagente_Cod = pedido.Gvagente_cod;
            string gvagente_Nom = pedido.Gvagente_nom;
            DateTime f_Ped = pedido.F_ped;
            string ggestado_Cod = pedido.Ggestado_cod;
            string ggestado_Des = pedido.Ggestado_des;
            string rsocial_Cod = pedido.Rsocial_cod;
            string rsocial_Nom = pedido.Rsocial_nom;
            string ggmenvio_Cod = pedido.Ggmenvio_cod;
            string ggmenvio_Des = pedido.Ggmenvio_des;
            // Four exact upper-case codes are accepted. For example, "PAGADOS" becomes Pagados and
            // "SIN-DETERMINAR" becomes SinDeterminar. Any other spelling or case throws
            // NotSupportedException.
            IPedidosCompraDameFicha.Pedido.PedidoPortPag portpag = (pedido.Portpag) switch
            {
                "PAGADOS" => IPedidosCompraDameFicha.Pedido.PedidoPortPag.Pagados,
                "DEBIDOS" => IPedidosCompraDameFicha.Pedido.PedidoPortPag.Debidos,
                "CARGADOS" => IPedidosCompraDameFicha.Pedido.PedidoPortPag.Cargados,
                "SIN-DETERMINAR" => IPedidosCompraDameFicha.Pedido.PedidoPortPag.SinDeterminar,
                _ => throw new NotSupportedException(),
            };
            // The Atte field and the currency code and description are copied without change.
            string atte = pedido.Atte;
            string monedas_Cod = pedido.Monedas_cod;
            string monedas_Des = pedido.Monedas_des;
            // The line, discount, tax and total amounts are copied exactly as stored; nothing is
            // recomputed or checked against each other here.
            decimal importe_Lineas = pedido.Importe_lineas;
            decimal importe_Dto = pedido.Importe_dto;
            decimal importe_Impu = pedido.Importe_impu;
            decimal importe_Total = pedido.Importe_total;
            // The historic flag accepts only "S" and "N" and throws NotSupportedException
            // otherwise.
            IPedidosCompraDameFicha.Pedido.PedidoHistorico hist_sn = (pedido.Hist_sn) switch
            {
                "S" => IPedidosCompraDameFicha.Pedido.PedidoHistorico.Si,
                "N" => IPedidosCompraDameFicha.Pedido.PedidoHistorico.No,
                _ => throw new NotSupportedException(),
            };
            // The customer reference is declared with var, so its type follows the repository's
            // property.
            var su_Ref_Ped = pedido.Su_ref_ped;
            string clasifPro1 = pedido.ClasifPro1;
            string clasifPro2 = pedido.ClasifPro2;
            string clasifPro3 = pedido.ClasifPro3;
            string comentario = pedido.Comentario;
            // Importe_rec and the ISO currency code are copied without change.
            decimal importe_Rec = pedido.Importe_rec;
            string monedas_Iso = pedido.Monedas_iso;
            // Every argument is named, so the order of parameters in the record's declaration does
            // not affect this call.
            return new IPedidosCompraDameFicha.Pedido(
                Ggpedtip_cod: ggpedtip_Cod,
                Ggpedtip_des: ggpedtip_Des,
                N_pedido: n_Pedido,
                Ggclipr_cod: ggclipr_Cod,
                Ggclipr_nom: ggclipr_Nom,
                Gvagente_cod: gvagente_Cod,
                Gvagente_nom: gvagente_Nom,
                F_ped: f_Ped,
                Ggestado_cod: ggestado_Cod,
                Ggestado_des: ggestado_Des,
                Rsocial_cod: rsocial_Cod,
                Rsocial_nom: rsocial_Nom,
                Ggmenvio_cod: ggmenvio_Cod,
                Ggmenvio_des: ggmenvio_Des,
                Portpag: portpag,
                Atte: atte,
                Monedas_cod: monedas_Cod,
                Monedas_des: monedas_Des,
                Importe_lineas: importe_Lineas,
                Importe_dto: importe_Dto,
                Importe_impu: importe_Impu,
                Importe_total: importe_Total,
                Hist_sn: hist_sn,
                Su_ref_ped: su_Ref_Ped,
                ClasifPro1: clasifPro1,
                ClasifPro2: clasifPro2,
                ClasifPro3: clasifPro3,
                Comentario: comentario,
                Importe_rec: importe_Rec,
                Monedas_iso: monedas_Iso);
        }
    }
}
