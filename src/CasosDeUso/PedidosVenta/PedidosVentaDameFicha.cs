/*
 * Returns the detail record of one sales order identified by company group, company, order type
 * and number. Inside the unit of work, the repository first checks the order against the Ficha
 * permission, and the order is loaded only when that check returns EsValido. A missing order ends
 * in NoExisteException and a refused one in NoPermitidoException, each with the order number in
 * its message. The loaded repository row is then copied field by field into the use case's Pedido
 * result, and the text Portpag value is turned into its enum.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.PedidosVenta;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using System;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.PedidosVenta;

[CasoDeUso(typeof(IPedidosVentaDameFicha), ServiceLifetime.Scoped)]
public class PedidosVentaDameFicha : IPedidosVentaDameFicha
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;

    private readonly IRepositorioDePedidosVenta repositorio;

    public PedidosVentaDameFicha(IUnidadDeTrabajo p_unidadDeTrabajo,
                                 IRepositorioDePedidosVenta repositorio)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = repositorio;
    }

    public IPedidosVentaDameFicha.Pedido Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido)
    {
        // The check and the load run in the same unit-of-work call, and the lambda's return value
        // becomes pedido. Every other branch of the switch throws, so pedido can only come from an
        // order that was verified as EsValido.
        var pedido = unidadDeTrabajo.Ejecuta(() =>
        {
            IRepositorioDePedidosVenta.VerificacionPedido verificacionPedido;

            // Permite.Ficha selects the permission the check is made against. The print use case
            // passes the same value, so both operations accept and reject the same orders.
            verificacionPedido = repositorio.Verificapedido(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, IRepositorioDePedidosVenta.Permite.Ficha);

            switch (verificacionPedido)
            {
                case IRepositorioDePedidosVenta.VerificacionPedido.NoExiste:
                    // The resource text is used as a format string with p_n_pedido as its only
                    // argument, so for order 125 the message shows 125 wherever the text places
                    // argument 0.
                    throw new NoExisteException(string.Format(Recursos.CasosDeUso.PedidosVenta.PedidosVentaDameFicha.NoExiste, p_n_pedido));

                case IRepositorioDePedidosVenta.VerificacionPedido.EsValido:
                    return repositorio.DameFichaPedido(p_empgrupo_cod,p_emp_cod,p_ggpedtip_cod,p_n_pedido);

                case IRepositorioDePedidosVenta.VerificacionPedido.NoPermitida:
                    throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.PedidosVenta.PedidosVentaDameFicha.NoPermitido,p_n_pedido));

                default:
                    // Any verification result other than the three handled cases is rejected here
                    // rather than being treated as valid.
                    throw new NotSupportedException();
            }
        });

        // The locals keep the positional order that the Pedido constructor receives at the return.
        // Swapping two arguments of the same type there would move values between fields without a
        // compile error.
        var ggpedtip_cod = pedido.Ggpedtip_cod;
        var ggpedtip_nom = pedido.Ggpedtip_des;
        var n_pedido = pedido.N_pedido;
        var ggclipr_cod = pedido.Ggclipr_cod;
        var ggclipr_nom = pedido.Ggclipr_nom;
        var agente_cod = pedido.Gvagente_cod;
        var agente_nom = pedido.Gvagente_nom;
        var f_ped = pedido.F_ped;
        var ggestado_cod = pedido.Ggestado_cod;
        var ggestado_nom = pedido.Ggestado_des;
        var rsocial_cod = pedido.Rsocial_cod;
        var rsocial_nom = pedido.Rsocial_nom;
        var monedas_cod = pedido.Monedas_cod;
        var monedas_nom = pedido.Monedas_des;
        var ggmenvio_cod = pedido.Ggmenvio_cod;
        var ggmenvio_nom = pedido.Ggmenvio_des;

        IPedidosVentaDameFicha.Pedido.PedidoPortPag portpag;

        // Portpag is matched exactly and case-sensitively: "DEBIDOS" becomes Debido, "PAGADOS"
        // Pagado, "CARGADOS" Cargado and "SIN-DETERMINAR" SinDeterminar. Any other text, including
        // a lowercase variant or null, throws NotSupportedException after the order has already
        // been read.
        switch (pedido.Portpag)
        {
            case "DEBIDOS":portpag = IPedidosVentaDameFicha.Pedido.PedidoPortPag.Debido;break;
            case "PAGADOS":portpag = IPedidosVentaDameFicha.Pedido.PedidoPortPag.Pagado;break;
            case "CARGADOS":portpag = IPedidosVentaDameFicha.Pedido.PedidoPortPag.Cargado;break;
            case "SIN-DETERMINAR":portpag = IPedidosVentaDameFicha.Pedido.PedidoPortPag.SinDeterminar;break;
            default:throw new NotSupportedException();
        }
        var atte = pedido.Atte;
        var Importe_lineas = pedido.Importe_lineas;
        var Importe_dto = pedido.Importe_dto;
        var Importe_impu = pedido.Importe_impu;
        var Importe_total = pedido.Importe_total;
        var Hist_sn = pedido.Hist_sn;
        var Su_ref_ped = pedido.Su_ref_ped;
        var ClasifCli1 = pedido.ClasifCli1;
        var ClasifCli2 = pedido.ClasifCli2;
        var ClasifCli3 = pedido.ClasifCli3;
        var comentario = pedido.Comentario;
        var Importe_rec = pedido.Importe_rec;
        var Monedas_iso = pedido.Monedas_iso;

        // Here the currency code and name come right after the company fields. The list use case
        // places them after Atte instead, so code copied between the two must follow each
        // constructor's own order.
        return new IPedidosVentaDameFicha.Pedido(ggpedtip_cod, ggpedtip_nom, n_pedido, ggclipr_cod, ggclipr_nom, agente_cod, agente_nom, f_ped, ggestado_cod, ggestado_nom, rsocial_cod, rsocial_nom, monedas_cod, monedas_nom, ggmenvio_cod, ggmenvio_nom, portpag, atte, Importe_lineas, Importe_dto, Importe_impu, Importe_total, Hist_sn, Su_ref_ped, ClasifCli1, ClasifCli2, ClasifCli3, comentario, Importe_rec, Monedas_iso);
    }
}
