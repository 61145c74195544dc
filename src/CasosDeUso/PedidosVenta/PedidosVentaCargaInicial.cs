/*
 * Loads the starting data for a new sales order, for one company and for the client tied to the
 * requesting user. The company check and the repository load run in one unidadDeTrabajo.Ejecuta
 * call. The loaded record is then copied field by field into the use case's Pedido.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Bd.Servicios;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.CasosDeUso.Atributos;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.PedidosVenta;

[CasoDeUso(typeof(IPedidosVentaCargaInicial), ServiceLifetime.Scoped)]
public class PedidosVentaCargaInicial : IPedidosVentaCargaInicial
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDePedidosVenta repositorio;
    private readonly IVerificaciones verificaciones;
    private readonly UsuarioDePeticion usuario;
    
    public PedidosVentaCargaInicial(IUnidadDeTrabajo p_unidadDeTrabajo,
        IRepositorioDePedidosVenta p_repositorio,IVerificaciones p_verificaciones,UsuarioDePeticion p_usuario)
    {
        this.unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = p_repositorio;
        this.verificaciones = p_verificaciones;
        usuario = p_usuario;
    }
    
    public IPedidosVentaCargaInicial.Pedido Ejecuta(string p_empgrupo_cod, string p_emp_cod)
    {
        IRepositorioDePedidosVenta.PedidosCargaInicial pedido = unidadDeTrabajo.Ejecuta(() =>
        {
            // The company is checked before any data is read, and the load runs only if this call
            // returns without throwing.
            verificaciones.VerificaEmpresa(p_empgrupo_cod, p_emp_cod);
            // The client code comes from the request user, not from the caller, and its .Value is
            // read, so that user must carry a client code.
            return repositorio.CargaInicial(p_empgrupo_cod, p_emp_cod, usuario.Ggclipr_cod.Value);
            });     
        return new (
            pedido.Ggpedtip_cod, pedido.Ggpedtip_des, pedido.Ggclipr_nom,
            pedido.F_pedido, pedido.Rsocdir_env, pedido.Rsocdir_fac,
            pedido.Ggestado_cod, pedido.Ggestado_des, pedido.Monedas_cod, 
            pedido.Monedas_des, pedido.Monedas_iso);
    }
}
