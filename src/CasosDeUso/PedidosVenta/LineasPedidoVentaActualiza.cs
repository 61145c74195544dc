/*
 * Applies a JSON Patch to one line of a sales order and returns the line as stored afterwards.
 * Everything runs inside one call to the unit of work's Ejecuta. It checks the line for write
 * permission, validates a new article code when the patch carries one, and enforces the company
 * setting on price and discount changes. It then updates the line and reads it back. Any failed
 * check throws before ActualizaLinea runs. The read-back record is copied into the contract's
 * Linea, and the one-letter availability code is translated into an enum.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.PedidosVenta;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Modelos;
using Dalrazo.Modelos;


using static Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDePedidosVenta;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.PedidosVenta
{
    [CasoDeUso(typeof(ILineasPedidoVentaActualiza), ServiceLifetime.Scoped)]
    public class LineasPedidoVentaActualiza : ILineasPedidoVentaActualiza
    {
        private readonly IRepositorioDePedidosVenta repositorio;
        private readonly IRepositorioDeArticulos repositorioArticulos;
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        /// <summary>
        /// Supplies per-company document settings; only CambioPrecioDescuento.Permitir is read
        /// here.
        /// </summary>
        private readonly IServicioDeAjustes ajustes;

        public LineasPedidoVentaActualiza(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDePedidosVenta repositorio, IRepositorioDeArticulos repositorioArticulos, IServicioDeAjustes ajustes)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
            this.repositorioArticulos = repositorioArticulos;
            this.ajustes = ajustes;
        }

        public ILineasPedidoVentaActualiza.Linea Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, int p_n_lin, JsonPatchOperacion[] p_peticion)
        {
            // Read before the unit of work starts. actual holds the value the patch sets for
            // /gaart_cod, and the article check below depends on it.
            var v_gaart_cod = JsonPatch.Extrae<string>(p_peticion, "/gaart_cod");
            var linea = unidadDeTrabajo.Ejecuta(() =>
            {
                // Verification is per line, so a missing or non-writable line is reported with
                // both the line number and the order number.
                switch (repositorio.VerificaLinea(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, p_n_lin, Permite.Escription))
                {
                    case VerificacionPedido.NoExiste:
                        throw new NoExisteException(string.Format(LineasPedidoVentaActualizaR.LineaNoExiste, p_n_lin, p_n_pedido));
                    case VerificacionPedido.Ok:
                        // A patch that omits /gaart_cod or sets it to an empty string skips the
                        // article check entirely.
                        if (!string.IsNullOrEmpty(v_gaart_cod.actual))
                        {
                            switch (repositorioArticulos.VerificaArticulo(p_empgrupo_cod, p_emp_cod, v_gaart_cod.actual))
                            {
                                case IRepositorioDeArticulos.VerificacionArticulo.Ok:
                                    break;
                                case IRepositorioDeArticulos.VerificacionArticulo.NoPermitido:
                                    throw new NoPermitidoException(string.Format(LineasPedidoVentaActualizaR.ArticuloNoPermitido, v_gaart_cod.actual));
                                case IRepositorioDeArticulos.VerificacionArticulo.NoExiste:
                                    throw new NoExisteException(string.Format(LineasPedidoVentaActualizaR.ArticuloNoExiste, v_gaart_cod.actual));
                                // Historico articles exist but are refused with
                                // NoPermitidoException, using a message different from that for
                                // unknown codes.
                                case IRepositorioDeArticulos.VerificacionArticulo.Historico:
                                    throw new NoPermitidoException(string.Format(LineasPedidoVentaActualizaR.ArticuloHistorico, v_gaart_cod.actual));
                                default:
                                    throw new NotSupportedException();
                            }
                        }
                        var v_pr_precio = JsonPatch.Extrae<decimal?>(p_peticion, "/pr_precio");
                        var v_pj_dtomed = JsonPatch.Extrae<decimal?>(p_peticion, "/pj_dtomed");
                        // The test is on presence in the patch, not on the value, so an operation
                        // setting /pr_precio to null still triggers the settings check.
                        if (v_pr_precio.existe || v_pj_dtomed.existe)
                        {
                            var permitir = ajustes.Documentos(p_empgrupo_cod, p_emp_cod).CambioPrecioDescuento.Permitir;
                            // Permitir.Nunca rejects any price or discount change. NumPedidoLineas
                            // allows it only when the same patch also contains a /motivo
                            // operation. Any other setting lets it through. For example, under
                            // NumPedidoLineas a patch with /pr_precio and /motivo passes, while
                            // one with only /pj_dtomed throws ParametrosIncorrectosException.
                            if (permitir == IServicioDeAjustes.AjustesDocumentos.Permitir.Nunca) { throw new ParametrosIncorrectosException(LineasPedidoVentaActualizaR.NoPermitido); }
                            else if (permitir == IServicioDeAjustes.AjustesDocumentos.Permitir.NumPedidoLineas && !JsonPatch.Extrae<string>(p_peticion, "/motivo").existe) { throw new ParametrosIncorrectosException(LineasPedidoVentaActualizaR.ControlMotivo); }
                        }
                        // Reached only after every check above has passed. The line is then read
                        // back so the response carries what the repository stored.
                        repositorio.ActualizaLinea(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, p_n_lin, p_peticion);
                        return repositorio.DameFichaLinea(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, p_n_lin);
                    case VerificacionPedido.NoPermitido:
                        throw new NoPermitidoException(string.Format(LineasPedidoVentaActualizaR.LineaNoPermitido, p_n_lin, p_n_pedido));
                }
                throw new NotSupportedException();
            });
            // The read-back record is unpacked into locals that feed the Linea constructor in
            // parameter order.
            int n_lin = linea.N_lin;
            string gaart_cod = linea.Gaart_cod;
            string gaart_des = linea.Gaart_des;
            string? descrip = linea.Descrip;
            string? gaalmnom_cod = linea.Gaalmnom_cod;
            string? gaalmnom_des = linea.Gaalmnom_des;
            decimal c_uni1 = linea.C_uni1;
            decimal? c_serv1 = linea.C_serv1;
            string gaunitip_uni1 = linea.Gaunitip_uni1;
            string gaunitip_uni1_des = linea.Gaunitip_uni1_des;
            decimal pr_precio = linea.Pr_precio;
            decimal? pj_dtomed = linea.Pj_dtomed;
            string? motivo = linea.Motivo;
            decimal importe = linea.Importe;
            DateTime? f_entrprev = linea.F_entrprev;
            string? hist_sn = linea.Hist_sn;
            Abstracciones.B2B.CasosDeUso.PedidosVenta.ILineasPedidoVentaActualiza.Linea.DisponibilidadArticulo? disponibilidad;
            // Maps the stored code D to Disponible, L to Agotado and N to NINone. Any other value,
            // including null, throws NotSupportedException. This mapping runs after Ejecuta has
            // returned.
            switch (linea.Disponibilidad)
            {
                case "D": disponibilidad = Abstracciones.B2B.CasosDeUso.PedidosVenta.ILineasPedidoVentaActualiza.Linea.DisponibilidadArticulo.Disponible; break;
                case "L": disponibilidad = Abstracciones.B2B.CasosDeUso.PedidosVenta.ILineasPedidoVentaActualiza.Linea.DisponibilidadArticulo.Agotado; break;
                case "N": disponibilidad = Abstracciones.B2B.CasosDeUso.PedidosVenta.ILineasPedidoVentaActualiza.Linea.DisponibilidadArticulo.NINone; break;
                default: throw new NotSupportedException();
            }
            DateTime? f_disponible = linea.F_disponible;
            string monedas_cod = linea.Monedas_cod;
            string? monedas_des = linea.Monedas_des;
            string? monedas_iso = linea.Monedas_iso;
            // monedas_cod is non-nullable, while the currency description and ISO code may be
            // null.
            return new ILineasPedidoVentaActualiza.Linea(n_lin, gaart_cod, gaart_des, descrip, gaalmnom_cod, gaalmnom_des, c_uni1, c_serv1, gaunitip_uni1, gaunitip_uni1_des, pr_precio, pj_dtomed, motivo, importe, f_entrprev, hist_sn, disponibilidad, f_disponible, monedas_cod, monedas_des, monedas_iso);
        }
    }
}
