/*
 * Deletes one line of a sales order, identified by group, company, order type, order number and
 * line number, once the repository confirms that the line exists and may be written. The check and
 * the delete run inside the same unit-of-work call. Any verification result other than Ok becomes
 * an exception, and nothing is deleted.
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
using static Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.PedidosVenta.LineasPedidoVentaBorra;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.PedidosVenta
{
    [CasoDeUso(typeof(ILineasPedidoVentaBorra), ServiceLifetime.Scoped)]
    public class LineasPedidoVentaBorra : ILineasPedidoVentaBorra
    {
        #region Atributos

        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDePedidosVenta repositorio;

        #endregion Atributos

        #region Constructores

        public LineasPedidoVentaBorra(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDePedidosVenta repositorio)
        {
            unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }

        #endregion Constructores

        #region Metodos

        public void Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, int p_n_lin) =>
            unidadDeTrabajo.Ejecuta(() =>
            {
                // Passing Permite.Escritura means that a line the caller may only read comes back
                // as NoPermitido, so it is never deleted. Both error messages take the line number
                // first and the order number second.
                switch (repositorio.VerificaLinea(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, p_n_lin, Permite.Escritura))
                {
                    case VerificacionPedido.NoExiste: throw new NoExisteException(string.Format(NoExiste, p_n_lin, p_n_pedido));
                    case VerificacionPedido.Ok: repositorio.BorraLinea(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, p_n_lin); break;
                    case VerificacionPedido.NoPermitido: throw new NoPermitidoException(string.Format(NoPermitido, p_n_lin, p_n_pedido));
                    // A verification value with no case here throws NotSupportedException instead
                    // of silently skipping the delete.
                    default: throw new NotSupportedException();
                }
            });

        #endregion Metodos
    }
}
