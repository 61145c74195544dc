/*
 * Lists the surcharges of one sales order inside a unit of work. First the order's existence and
 * read permission are checked with Consultar. Then the repository returns the rows, with filters,
 * sort order and paging passed through unchanged, and each row is copied into the interface's
 * Recargos record. Every check result other than Ok ends in an exception.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;
using Textos = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.PedidosVenta.RecargosPedidoVentaDameLista;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.PedidosVenta;

/// <summary>
/// The surcharges of an order, like its discounts.
/// </summary>
[CasoDeUso(typeof(IRecargosPedidoVentaDameLista), ServiceLifetime.Scoped)]
public class RecargosPedidoVentaDameLista : IRecargosPedidoVentaDameLista
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDePedidosVenta repositorio;

    public RecargosPedidoVentaDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDePedidosVenta p_repositorio)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        repositorio = p_repositorio;
    }

    public IRecargosPedidoVentaDameLista.Recargos[] Ejecuta(string p_empgrupo_cod, string p_emp_cod,
        string p_ggpedtip_cod, int p_n_pedido, Condicion p_filtros, Ordenacion p_orden,
        int? p_pagina, int? p_elementos)
    {
        // The array built inside the lambda is what unidadDeTrabajo.Ejecuta hands back, and the
        // Select after it runs once the unit of work has finished.
        return unidadDeTrabajo.Ejecuta(() =>
        {
            // Consultar only asks for read permission, unlike the Escritura check used when
            // creating addresses.
            switch (repositorio.Verificapedido(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, IRepositorioDePedidosVenta.Permite.Consultar))
            {
                case IRepositorioDePedidosVenta.VerificacionPedido.NoExiste:
                    throw new NoExisteException(string.Format(Textos.NoExiste, p_n_pedido));
                case IRepositorioDePedidosVenta.VerificacionPedido.Ok:
                    // ToArray reads all rows while still inside the unit of work.
                    return repositorio.DameListaRecargos(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, p_filtros, p_orden, p_pagina, p_elementos).ToArray();
                case IRepositorioDePedidosVenta.VerificacionPedido.NoPermitido:
                    throw new NoPermitidoException(string.Format(Textos.NoPermitido, p_n_pedido));
                // Check results not handled above are rejected rather than treated as allowed.
                default:
                    throw new NotSupportedException();
            }
        }).Select(p => new IRecargosPedidoVentaDameLista.Recargos(p.Ggdtotip_cod, p.Ggdtotip_des, p.Base, p.Pj_dto, p.Importe, p.Monedas_cod, p.Monedas_des, p.Monedas_iso)).ToArray();
    }
}
