/*
 * Returns one line of a sales order, mapped to the interface's Linea record, after checking that
 * the caller may read it. The read check and the fetch share one unit-of-work call. The record
 * mapping, including the translation of the availability code, happens after that call returns.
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
using static Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.PedidosVenta.LineasPedidoVentaDameFicha;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.PedidosVenta
{
    [CasoDeUso(typeof(ILineasPedidoVentaDameFicha), ServiceLifetime.Scoped)]
    public class LineasPedidoVentaDameFicha : ILineasPedidoVentaDameFicha
    {
        #region Atributos

        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDePedidosVenta repositorio;

        #endregion Atributos

        #region Constructores

        public LineasPedidoVentaDameFicha(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDePedidosVenta repositorio)
        {
            unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }

        #endregion Constructores

        #region Metodos

        public ILineasPedidoVentaDameFicha.Linea Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, int p_n_lin)
        {
            Linea linea = unidadDeTrabajo.Ejecuta(() =>
            {
                // Permite.Lectura asks only for read access, so a line the caller cannot write but
                // can read is still returned. NoExiste and NoPermitido become exceptions whose
                // messages take the line number first and the order number second.
                switch (repositorio.VerificaLinea(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, p_n_lin, Permite.Lectura))
                {
                    case VerificacionPedido.NoExiste: throw new NoExisteException(string.Format(NoExiste, p_n_lin, p_n_pedido));
                    // The fetch happens only on Ok, so a line is never read before its access
                    // check has passed.
                    case VerificacionPedido.Ok: return repositorio.DameFichaLinea(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, p_n_lin);
                    case VerificacionPedido.NoPermitido: throw new NoPermitidoException(string.Format(NoPermitido, p_n_lin, p_n_pedido));
                    // A verification value with no case here throws rather than returning no line.
                    default: throw new NotSupportedException();
                }
            });
            // The field-by-field copy matches the one in the create case. Disponibilidad "D" maps
            // to Disponible, "L" to EnLaFechaIndicada and "N" to NoDisponible. Anything else, null
            // included, throws NotSupportedException.
            return new ILineasPedidoVentaDameFicha.Linea(linea.N_lin, linea.Gaart_cod, linea.Gaart_des, linea.Descrip, linea.Gaalmnom_cod,
                linea.Gaalmnom_des, linea.C_uni1, linea.C_serv1, linea.Gaunitip_uni1, linea.Gaunitip_uni1_des,
                linea.Pr_precio, linea.Pj_dtomed, linea.Motivo, linea.Importe, linea.F_entrprev,
                linea.Hist_sn, linea.Disponibilidad switch
                {
                    "D" => Abstracciones.B2B.CasosDeUso.PedidosVenta.ILineasPedidoVentaDameFicha.Linea.DisponibilidadArticulo.Disponible,
                    "L" => Abstracciones.B2B.CasosDeUso.PedidosVenta.ILineasPedidoVentaDameFicha.Linea.DisponibilidadArticulo.EnLaFechaIndicada,
                    "N" => Abstracciones.B2B.CasosDeUso.PedidosVenta.ILineasPedidoVentaDameFicha.Linea.DisponibilidadArticulo.NoDisponible,
                    _ => throw new NotSupportedException()
                },
                linea.F_disponible, linea.Monedas_cod, linea.Monedas_des, linea.Monedas_iso);
        }

        #endregion Metodos
    }
}
