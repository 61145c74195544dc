/*
 * Lists the addresses of a sales order, passing filtering, ordering and paging straight to the
 * orders repository. Inside the unit of work's Ejecuta, the order is first checked with
 * Permite.Consulta. Only on Ok are the rows fetched. The resulting rows are then projected to the
 * contract's Direccion records, with each e-mail wrapped in an Email value.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.PedidosVenta;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;
using Dalrazo.Modelos;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.PedidosVenta
{
    [CasoDeUso(typeof(IDireccionesPedidoVentaDameLista), ServiceLifetime.Scoped)]
    public class DireccionesPedidoVentaDameLista : IDireccionesPedidoVentaDameLista
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDePedidosVenta repositorio;
        public DireccionesPedidoVentaDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDePedidosVenta repositorio)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }
        /// <summary>
        /// p_pagina and p_elementos are nullable and are forwarded unchanged, so how null is
        /// treated depends on DameListaDirecciones.
        /// </summary>
        public IDireccionesPedidoVentaDameLista.Direccion[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
        {
            return unidadDeTrabajo.Ejecuta(() =>
            {
                switch (repositorio.Verificapedido(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, IRepositorioDePedidosVenta.Permite.Consulta))
                {
                    case IRepositorioDePedidosVenta.VerificacionPedido.NoExiste:
                        throw new NoExisteException(string.Format(DireccionesPedidoVentaDameListaR.NoExiste, p_n_pedido));
                    case IRepositorioDePedidosVenta.VerificacionPedido.Ok:
                        // ToArray enumerates the repository result while still inside the lambda,
                        // so the rows are fully read before Ejecuta returns and the projection
                        // below works on an in-memory array.
                        return repositorio.DameListaDirecciones(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, p_filtros, p_orden, p_pagina, p_elementos).ToArray();
                    case IRepositorioDePedidosVenta.VerificacionPedido.NoPermitido:
                        throw new NoPermitidoException(string.Format(DireccionesPedidoVentaDameListaR.NoPermitido, p_n_pedido));
                }
                throw new NotSupportedException();
            }).Select(p => new IDireccionesPedidoVentaDameLista.Direccion(p.Tipo, p.Rsocdir_cod, p.Rsocdir_nom, p.Dir, p.Cod_postal, p.Poblac_cod, p.Poblac_nom, p.Provi_cod, p.Provi_nom, p.Paises_cod, p.Paises_nom, p.Telefono, new Email(p.Email), p.Telefax)).ToArray()!;
        }
    }
}
