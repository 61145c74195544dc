/*
 * Lists the purchase orders of one company, filtered, ordered and paged as the caller asks. Unlike
 * the single-order use cases, it checks only the company, through IVerificaciones, and not each
 * order. It then reads the orders inside the unit of work. Outside that work, each row is copied
 * into the interface's Pedido record, and the postage code and historic flag become enums.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosCompra;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;
using System;
using System.Linq;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.PedidosCompra
{
    /// <summary>
    /// Registers the class as the scoped implementation of IPedidosCompraDameLista.
    /// </summary>
    [CasoDeUso(typeof(IPedidosCompraDameLista), ServiceLifetime.Scoped)]
    public class PedidosCompraDameLista : IPedidosCompraDameLista
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDePedidosCompra repositorio;
        /// <summary>
        /// Provides the company check that runs before any orders are read.
        /// </summary>
        private readonly IVerificaciones verificaciones;

        /// <summary>
        /// Takes a third dependency beyond the unit of work and repository: the verification
        /// service.
        /// </summary>
        public PedidosCompraDameLista(
            IUnidadDeTrabajo p_unidadDeTrabajo,
            IRepositorioDePedidosCompra p_repositorio,
            IVerificaciones p_verificaciones)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = p_repositorio;
            this.verificaciones = p_verificaciones;
        }

        /// <summary>
        /// No order number is taken. Filters, ordering and the nullable page values go unchanged to
        /// the repository.
        /// </summary>
        public IPedidosCompraDameLista.Pedido[] Ejecuta(
            string p_empgrupo_cod,
            string p_emp_cod,
            Condicion p_filtros,
            Ordenacion p_orden,
            int? p_pagina,
            int? p_elementos)
            => unidadDeTrabajo.Ejecuta(() =>
            {
                // Its result is not used. The repository is queried only if this call returns
                // normally, so any rejection of the company stops the list being read.
                verificaciones.VerificaEmpresa(p_empgrupo_cod, p_emp_cod);
                // ToArray loads the whole page while the unit of work is still active, before the
                // rows are mapped.
                return repositorio.DameListaPedidos(
                    p_empgrupo_cod,
                    p_emp_cod,
                    p_filtros,
                    p_orden,
                    p_pagina,
                    p_elementos).ToArray();
            })
            .Select((p) =>
            {
                // Each row's fields are copied into locals and then passed by name below.
                string ggpedtip_Cod = p.Ggpedtip_cod;
                string ggpedtip_Des = p.Ggpedtip_des;
                int n_Pedido = p.N_pedido;
                int ggclipr_Cod = p.Ggclipr_cod;
                string ggclipr_Nom = p.Ggclipr_nom;
                // The agent code may be null and is copied without a default.
                int? gvagente_Cod = p.Gvagente_cod;
                string gvagente_Nom = p.Gvagente_nom;
                DateTime f_Ped = p.F_ped;
                string ggestado_Cod = p.Ggestado_cod;
                string ggestado_Des = p.Ggestado_des;
                string rsocial_Cod = p.Rsocial_cod;
                string rsocial_Nom = p.Rsocial_nom;
                string ggmenvio_Cod = p.Ggmenvio_cod;
                string ggmenvio_Des = p.Ggmenvio_des;
                // The accepted postage codes are the same four as in the single-order view. An
                // unknown code throws NotSupportedException, which fails the whole list.
                IPedidosCompraDameLista.Pedido.PedidoPortPag portpag = (p.Portpag) switch
                {
                    "DEBIDOS" => IPedidosCompraDameLista.Pedido.PedidoPortPag.Debidos,
                    "PAGADOS" => IPedidosCompraDameLista.Pedido.PedidoPortPag.Pagados,
                    "CARGADOS" => IPedidosCompraDameLista.Pedido.PedidoPortPag.Cargados,
                    "SIN-DETERMINAR" => IPedidosCompraDameLista.Pedido.PedidoPortPag.SinDeterminar,
                    _ => throw new NotSupportedException(),
                };
                // Atte and the currency fields are copied without change.
                string atte = p.Atte;
                string monedas_Cod = p.Monedas_cod;
                string monedas_Des = p.Monedas_des;
                // The amounts are copied as read; none is derived from the others here.
                decimal importe_Lineas = p.Importe_lineas;
                decimal importe_Dto = p.Importe_dto;
                decimal importe_Impu = p.Importe_impu;
                decimal importe_Total = p.Importe_total;
                // The historic flag maps "N" to No and "S" to Si, and any other value throws.
                IPedidosCompraDameLista.Pedido.PedidoHistorico hist_sn = (p.Hist_sn) switch
                {
                    "N" => IPedidosCompraDameLista.Pedido.PedidoHistorico.No,
                    "S" => IPedidosCompraDameLista.Pedido.PedidoHistorico.Si,
                    _ => throw new NotSupportedException(),
                };
                // The customer reference keeps whatever type the repository's property has,
                // because it is declared with var.
                var su_Ref_Ped = p.Su_ref_ped;
                string clasifPro1 = p.ClasifPro1;
                string clasifPro2 = p.ClasifPro2;
                string clasifPro3 = p.ClasifPro3;
                string comentario = p.Comentario;
                // Importe_rec and the ISO currency code are copied without change.
                decimal importe_Rec = p.Importe_rec;
                string monedas_Iso = p.Monedas_iso;
                // Named arguments build the record, so each value is tied to its parameter by name
                // rather than by position.
                return new IPedidosCompraDameLista.Pedido(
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
            })
            .ToArray();
    }
}
