/*
 * Returns the shipping and billing addresses of one purchase order as an array of interface
 * records. Ejecuta first asks the repository whether the order exists and may be read. It then
 * loads the addresses inside the unit of work and, after that work returns, maps each row's type
 * code to an enum.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosCompra;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.PedidosCompra;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;
using Dalrazo.Modelos;
using System;
using System.Linq;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.PedidosCompra
{
    /// <summary>
    /// The attribute binds the class to IDireccionesPedidoCompraDameLista with a scoped lifetime,
    /// so one instance serves one dependency-injection scope.
    /// </summary>
    [CasoDeUso(typeof(IDireccionesPedidoCompraDameLista), ServiceLifetime.Scoped)]
    public class DireccionesPedidoCompraDameLista : IDireccionesPedidoCompraDameLista
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDePedidosCompra repositorio;

        /// <summary>
        /// Stores the unit of work and the order repository that Ejecuta combines; nothing is read
        /// here.
        /// </summary>
        public DireccionesPedidoCompraDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDePedidosCompra repositorio)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }

        /// <summary>
        /// Address rows come back as an array. Each row's Tipo becomes Envio for "ENV" or Factura
        /// for "FAC"; any other code throws NotSupportedException part-way through the mapping.
        /// Email is converted to the Email type by an explicit cast.
        /// </summary>
        public IDireccionesPedidoCompraDameLista.Direccion[] Ejecuta(
            string p_empgrupo_cod,
            string p_emp_cod,
            string p_ggpedtip_cod,
            int p_n_pedido,
            Condicion p_filtros,
            Ordenacion p_orden,
            int? p_pagina,
            int? p_elementos)
            => unidadDeTrabajo.Ejecuta(() =>
            {
                // The order is checked with read-only permission before its addresses are read.
                // The outcome selects either a result or one of three exceptions.
                switch (repositorio.Verificapedido(
                p_empgrupo_cod,
                p_emp_cod,
                p_ggpedtip_cod,
                p_n_pedido,
                IRepositorioDePedidosCompra.Permite.SoloLectura))
                {
                    // A missing order raises NoExisteException, whose localized message is
                    // formatted with the order number.
                    case IRepositorioDePedidosCompra.VerificacionPedido.NoExiste: throw new NoExisteException(string.Format(Recursos.CasosDeUso.PedidosCompra.DireccionesPedidoCompraDameLista.NoPermitido, p_n_pedido));
                    case IRepositorioDePedidosCompra.VerificacionPedido.Correcto:
                        // ToArray loads every address while the unit of work is still running, so
                        // the later mapping does no database access.
                        return repositorio.DameListaDirecciones(
                            p_empgrupo_cod,
                            p_emp_cod,
                            p_ggpedtip_cod,
                            p_n_pedido,
                            p_filtros,
                            p_orden,
                            p_pagina,
                            p_elementos).ToArray();
                    // An order that exists but may not be read raises NoPermitidoException with
                    // the order number in its message.
                    case IRepositorioDePedidosCompra.VerificacionPedido.NoPermitido: throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.PedidosCompra.DireccionesPedidoCompraDameLista.NoPermitido, p_n_pedido));
                    // Any other verification value throws rather than returning an empty list.
                    default: throw new NotSupportedException();
                }
            })
            .Select((p) => new IDireccionesPedidoCompraDameLista.Direccion(
                p.Tipo switch
                {
                    "ENV" => IDireccionesPedidoCompraDameLista.Direccion.PedidoTipoDir.Envio,
                    "FAC" => IDireccionesPedidoCompraDameLista.Direccion.PedidoTipoDir.Factura,
                    _ => throw new NotSupportedException(),
                },
                p.Rsocdir_cod,
                p.Rsocdir_nom,
                p.Dir,
                p.Cod_postal,
                p.Poblac_cod,
                p.Poblac_nom,
                p.Provi_cod,
                p.Provi_nom,
                p.Paises_cod,
                p.Paises_nom,
                p.Telefono,
                (Email)p.Email,
                p.Telefax))
            .ToArray();
    }
}
