/*
 * Adds a line to an existing sales order and returns the stored line as the interface's Linea
 * record. Inside one unit-of-work call it first checks that the order is writable. It then checks
 * the article against the order's client, date and quantity. Finally it inserts the line and reads
 * it back by the line number the insert returned. The repository row is mapped outside the unit of
 * work, where the one-letter availability code is turned into an enum.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.PedidosVenta;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using System;
using static Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDePedidosVenta;
using static Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.PedidosVenta.LineasPedidoVentaCrea;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.PedidosVenta
{
    [CasoDeUso(typeof(ILineasPedidoVentaCrea), ServiceLifetime.Scoped)]
    public class LineasPedidoVentaCrea : ILineasPedidoVentaCrea
    {
        #region Atributos

        private readonly IRepositorioDePedidosVenta repositorio;

        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        /// <summary>
        /// Used only by VerificarArticulo, for the client-specific article check.
        /// </summary>
        private readonly IRepositorioDeArticulos repositorioArticulos;

        #endregion Atributos

        #region Constructores

        public LineasPedidoVentaCrea(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDePedidosVenta repositorio, IRepositorioDeArticulos repositorioArticulos)
        {
            unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
            this.repositorioArticulos = repositorioArticulos;
        }

        #endregion Constructores

        #region Metodos

        public ILineasPedidoVentaCrea.Linea Ejecuta(
            string p_empgrupo_cod,
            string p_emp_cod,
            string p_ggpedtip_cod,
            int p_n_pedido,
            string p_gaart_cod,
            string p_descrip,
            string p_gaalmnom_cod,
            decimal p_c_uni1,
            decimal? p_pr_precio,
            decimal? p_pj_dtomed,
            string p_motivo,
            DateTime? p_f_entrprev)
        {
            // Both checks must run before CreaLinea, because each throws on failure; an order or
            // article that fails never gets a line inserted. The order check comes first, so a
            // missing or read-only order is reported before VerificarArticulo reads its header.
            Linea linea = unidadDeTrabajo.Ejecuta(() =>
            {
                VerificarPedido(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido);
                VerificarArticulo(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, p_gaart_cod, p_c_uni1);
                // CreaLinea returns the new line number, which together with the order key is all
                // the read-back below needs.
                int n_lin = repositorio.CreaLinea(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, p_gaart_cod, p_descrip, p_gaalmnom_cod
                    , p_c_uni1, p_pr_precio, p_pj_dtomed, p_f_entrprev, p_motivo);
                // Reading the line back supplies values the caller did not pass, such as
                // Gaart_des, Importe, Disponibilidad and the currency fields.
                return repositorio.DameFichaLinea(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, n_lin);
            });
            // Disponibilidad must be exactly "D", "L" or "N", which map to Disponible,
            // EnLaFechaIndicada and NoDisponible. Any other value, null included, throws
            // NotSupportedException here, after the unit-of-work call has already returned.
            return new ILineasPedidoVentaCrea.Linea(
                linea.N_lin, linea.Gaart_cod, linea.Gaart_des, linea.Descrip, linea.Gaalmnom_cod,
                linea.Gaalmnom_des, linea.C_uni1, linea.C_serv1, linea.Gaunitip_uni1, linea.Gaunitip_uni1_des,
                linea.Pr_precio, linea.Pj_dtomed, linea.Motivo, linea.Importe, linea.F_entrprev,
                linea.Hist_sn, linea.Disponibilidad switch
                {
                    "D" => Abstracciones.B2B.CasosDeUso.PedidosVenta.ILineasPedidoVentaCrea.Linea.DisponibilidadArticulo.Disponible,
                    "L" => Abstracciones.B2B.CasosDeUso.PedidosVenta.ILineasPedidoVentaCrea.Linea.DisponibilidadArticulo.EnLaFechaIndicada,
                    "N" => Abstracciones.B2B.CasosDeUso.PedidosVenta.ILineasPedidoVentaCrea.Linea.DisponibilidadArticulo.NoDisponible,
                    _ => throw new NotSupportedException()
                },
                linea.F_disponible, linea.Monedas_cod, linea.Monedas_des, linea.Monedas_iso);
        }

        /// <summary>
        /// Reads the order header to get its client (Ggclipr_cod) and date (F_ped), then asks the
        /// article repository whether this article and quantity are allowed for that client on that
        /// date. Permitido returns normally, and every other listed result throws with its own
        /// message. VerificaArticuloDocumCli also returns gcalm_cod, which is used only in the lot
        /// message.
        /// </summary>
        private void VerificarArticulo(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, string p_gaart_cod, decimal p_c_uni1)
        {
            var pedido = repositorio.DameFichaPedido(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido);
            (IRepositorioDeArticulos.VerificacionArticuloDocum verif, string gcalm_cod) = repositorioArticulos.VerificaArticuloDocumCli(p_empgrupo_cod, p_emp_cod
                , pedido.Ggclipr_cod, p_gaart_cod, p_c_uni1, pedido.F_ped);
            switch (verif)
            {
                // NoPermitido, ArticuloHistorico and the two document and lot results all raise
                // NoPermitidoException. Only NoExiste raises NoExisteException.
                case IRepositorioDeArticulos.VerificacionArticuloDocum.NoPermitido: throw new NoPermitidoException(string.Format(ArticuloNoPermitido, p_gaart_cod));
                case IRepositorioDeArticulos.VerificacionArticuloDocum.NoExiste: throw new NoExisteException(string.Format(ArticuloNoExiste, p_gaart_cod));
                case IRepositorioDeArticulos.VerificacionArticuloDocum.ArticuloHistorico: throw new NoPermitidoException(string.Format(ArticuloHistorico, p_gaart_cod));
                case IRepositorioDeArticulos.VerificacionArticuloDocum.NoPermitidaArticuloDocum: throw new NoPermitidoException(string.Format(ArticuloNoValidoDocum, p_gaart_cod));
                // This message is formatted with gcalm_cod from the verification, not with the
                // article code.
                case IRepositorioDeArticulos.VerificacionArticuloDocum.NoPermitidaArticuloLote: throw new NoPermitidoException(string.Format(ArticuloNoValidoLote, gcalm_cod));
                case IRepositorioDeArticulos.VerificacionArticuloDocum.Permitido: return;
                default: throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Checks write access on the whole order rather than on a line. Ok lets Ejecuta continue,
        /// and the two error messages take only the order number.
        /// </summary>
        private void VerificarPedido(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido)
        {
            switch (repositorio.Verificapedido(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, Permite.Escritura))
            {
                case VerificacionPedido.NoExiste: throw new NoExisteException(string.Format(PedidoNoExiste, p_n_pedido));
                case VerificacionPedido.Ok: break;
                case VerificacionPedido.NoPermitido: throw new NoPermitidoException(string.Format(PedidoNoPermitido, p_n_pedido));
                // An unlisted verification value throws, so the create never proceeds on an
                // unknown result.
                default: throw new NotSupportedException();
            }
        }

        #endregion Metodos
    }
}
