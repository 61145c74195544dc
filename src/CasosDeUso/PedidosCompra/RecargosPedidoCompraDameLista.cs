/*
 * Lists the surcharges of one purchase order inside a unit of work. The repository first checks
 * that the order exists and that the caller may read it. Only then does it return the surcharge
 * rows, with filters, sort order and paging passed straight through. Outside the unit of work,
 * each row is copied into the interface's Recargo record. Every outcome of the check other than
 * Permite ends in an exception, so an empty array only means the order has no matching surcharges.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosCompra;
using RecursosPedidosCompra = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.PedidosCompra;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.PedidosCompra;

[CasoDeUso(typeof(IRecargosPedidoCompraDameLista), ServiceLifetime.Scoped)]
public class RecargosPedidoCompraDameLista : IRecargosPedidoCompraDameLista
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDePedidosCompra repositorio;
    public RecargosPedidoCompraDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDePedidosCompra repositorio)
    {
        this.unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = repositorio;
    }

    /// <summary>
    /// Returns the surcharges of one purchase order, filtered, sorted and paged by the repository;
    /// p_pagina and p_elementos may be null.
    /// </summary>
    public IRecargosPedidoCompraDameLista.Recargo[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos)
    {
        // The lambda's return value becomes the result of unidadDeTrabajo.Ejecuta, and the mapping
        // to Recargo runs on it afterwards.
        return unidadDeTrabajo
            .Ejecuta(() =>
            {
            // The order must exist and pass the Dameponunalinea permission before any surcharges
            // are read; otherwise the exception ends the unit of work.
            switch (repositorio.Verificapedido(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, IRepositorioDePedidosCompra.Permite.Dameponunalinea))
            {
                case IRepositorioDePedidosCompra.VerificacionPedido.NoExiste:
                throw new NoExisteException(string.Format(RecursosPedidosCompra.RecargosPedidoCompraDameLista.NoExiste, p_n_pedido));
                case IRepositorioDePedidosCompra.VerificacionPedido.Permite:
                    // ToArray reads the whole repository sequence inside the lambda, so no
                    // enumeration is left until after the unit of work has returned.
                    return repositorio.DameListaRecargos(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, p_filtros, p_orden, p_pagina, p_elementos).ToArray();
                case IRepositorioDePedidosCompra.VerificacionPedido.NoPermitido:
                throw new NoPermitidoException(string.Format(RecursosPedidosCompra.RecargosPedidoCompraDameLista.NoPermitido, p_n_pedido));
                // Any check result other than the three handled above is rejected, so adding a new
                // enum value needs a case here.
                default:
                throw new NotSupportedException();
            }})
            .Select(p => new IRecargosPedidoCompraDameLista.Recargo(p.Ggdtotip_cod, p.Ggdtotip_des, p.Base, p.Pj_dto, p.Importe, p.Monedas_cod, p.Monedas_des, p.Monedas_iso))
            .ToArray();
    }
}
