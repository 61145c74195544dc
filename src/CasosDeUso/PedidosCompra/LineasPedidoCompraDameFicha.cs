/*
 * Returns a single line of a purchase order, copied field by field into the interface's Linea
 * record. Inside the unit of work, the repository first verifies that the order and line exist and
 * may be read. Only then does it load the line. Once that work has returned, the historic flag is
 * turned into an enum and the record is built with named arguments.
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
    /// Registers the class as the scoped implementation of ILineasPedidoCompraDameFicha.
    /// </summary>
    [CasoDeUso(typeof(ILineasPedidoCompraDameFicha), ServiceLifetime.Scoped)]
    public class LineasPedidoCompraDameFicha : ILineasPedidoCompraDameFicha
    {
        /// <summary>
        /// Supplies the scope in which verification and loading both run.
        /// </summary>
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDePedidosCompra repositorio;

        public LineasPedidoCompraDameFicha(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDePedidosCompra repositorio)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }

        /// <summary>
        /// Both the order number and the line number identify the line. Unlike the list use cases,
        /// there is no filtering, ordering or paging.
        /// </summary>
        public ILineasPedidoCompraDameFicha.Linea Ejecuta(
            string p_empgrupo_cod,
            string p_emp_cod,
            string p_ggpedtip_cod,
            int p_n_pedido,
            int p_n_lin)
        {
            // The lambda either returns the repository's line or throws, so the code after it
            // always has a line to map.
            var linea = unidadDeTrabajo.Ejecuta(() =>
            {
                // The check here is at line level and includes p_n_lin, so a missing line is
                // caught even when its order exists.
                switch (repositorio.VerificaLinea(
                p_empgrupo_cod,
                p_emp_cod,
                p_ggpedtip_cod,
                p_n_pedido,
                p_n_lin,
                IRepositorioDePedidosCompra.Permite.SoloLectura))
                {
                    // The NoExiste message is formatted with the line number first and the order
                    // number second; any new resource text must keep that argument order.
                    case IRepositorioDePedidosCompra.VerificacionPedido.NoExiste: throw new NoExisteException(string.Format(Recursos.CasosDeUso.PedidosCompra.LineasPedidoCompraDameFicha.NoExiste, p_n_lin, p_n_pedido));
                    case IRepositorioDePedidosCompra.VerificacionPedido.Correcto:
                        // Reached only after a Correcto verification.
                        return repositorio.DameFichaLinea(
                            p_empgrupo_cod,
                            p_emp_cod,
                            p_ggpedtip_cod,
                            p_n_pedido,
                            p_n_lin);
                    // NoPermitido uses the same argument order as NoExiste: line number, then
                    // order number.
                    case IRepositorioDePedidosCompra.VerificacionPedido.NoPermitido: throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.PedidosCompra.LineasPedidoCompraDameFicha.NoPermitido, p_n_lin, p_n_pedido));
                    // Verification values other than the three handled ones throw
                    // NotSupportedException.
                    default: throw new NotSupportedException();
                }
            });
            // Each field is copied into a local and then passed by name below; the copies do not
            // change any values.
            int n_Lin = linea.N_lin;
            string gaart_Cod = linea.Gaart_cod;
            string gaart_Des = linea.Gaart_des;
            string descrip = linea.Descrip;
            string gaalmnom_Cod = linea.Gaalmnom_cod;
            string gaalmnom_Des = linea.Gaalmnom_des;
            decimal c_Uni1 = linea.C_uni1;
            // The service quantity, the discount percentage and the expected delivery date are
            // nullable and are passed through unchanged, with no default put in their place.
            decimal? c_Serv1 = linea.C_serv1;
            string gaunitip_Uni1 = linea.Gaunitip_uni1;
            string gaunitip_Uni1_Des = linea.Gaunitip_uni1_des;
            decimal pr_Precio = linea.Pr_precio;
            decimal? pj_Dtomed = linea.Pj_dtomed;
            decimal importe = linea.Importe;
            DateTime? f_Entrprev = linea.F_entrprev;
            // Only "S" and "N" are accepted. Any other stored value, including null, throws
            // NotSupportedException after the data has already been read.
            ILineasPedidoCompraDameFicha.Linea.Historica hist_sn = linea.Hist_sn switch
            {
                "S" => ILineasPedidoCompraDameFicha.Linea.Historica.Si,
                "N" => ILineasPedidoCompraDameFicha.Linea.Historica.No,
                _ => throw new NotSupportedException(),
            };
            string monedas_Cod = linea.Monedas_cod;
            string monedas_Des = linea.Monedas_des;
            string monedas_Iso = linea.Monedas_iso;
            // hist_sn is the only argument passed by position. C# allows this here only because it
            // sits in the historic parameter's own place between named arguments, so reordering
            // the parameters would break the call.
            return new ILineasPedidoCompraDameFicha.Linea(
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
        }
    }
}
