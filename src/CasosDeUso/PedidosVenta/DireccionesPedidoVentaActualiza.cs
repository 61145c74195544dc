/*
 * Updates one address of a sales order from a JSON Patch request and returns the address as stored
 * afterwards. The order is first checked for write permission through the orders repository. Only
 * when that check returns Ok is the patch applied and the address read back, all inside a single
 * call to the unit of work's Ejecuta. The repository record is then copied field by field into the
 * contract's Direccion.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.PedidosVenta;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Modelos;
using Dalrazo.Utilidades;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.PedidosVenta
{
    [CasoDeUso(typeof(IDireccionesPedidoVentaActualiza), ServiceLifetime.Scoped)]
    public class DireccionesPedidoVentaActualiza : IDireccionesPedidoVentaActualiza
    {
        private readonly IRepositorioDePedidosVenta repositorio;
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly UsuarioDePeticion usuario;
        public DireccionesPedidoVentaActualiza(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDePedidosVenta repositorio, UsuarioDePeticion usuario)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
            this.usuario = usuario;
        }
        public IDireccionesPedidoVentaActualiza.Direccion Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, IDireccionesPedidoVentaActualiza.Tipo p_tipo, JsonPatchOperacion[] p_peticion)
        {
            // The lambda's return value becomes direccion. Each handled branch either returns a
            // record or throws, so a missing or forbidden order never reaches the mapping below.
            var direccion = unidadDeTrabajo.Ejecuta(() =>
            {
                switch (repositorio.Verificapedido(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, IRepositorioDePedidosVenta.Permite.Escription))
                {
                    case IRepositorioDePedidosVenta.VerificacionPedido.NoExiste:
                        throw new NoExisteException(string.Format(DireccionesPedidoVentaActualizaR.NoExiste, p_n_pedido));
                    case IRepositorioDePedidosVenta.VerificacionPedido.Ok:
                        // The contract's Tipo is converted once and reused for both the update and
                        // the read-back, so the returned record is the same address type that was
                        // patched.
                        var tipo = Enumeradores.ValorEnum(p_tipo);
                        repositorio.ActualizaDireccion(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, tipo, p_peticion);
                        // Reading back after ActualizaDireccion makes the response reflect what
                        // the repository holds after the patch, not the request body.
                        return repositorio.DameFichaDeDireccion(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, tipo);
                    case IRepositorioDePedidosVenta.VerificacionPedido.NoPermitido:
                        throw new NoPermitidoException(string.Format(DireccionesPedidoVentaActualizaR.NoPermitido, p_n_pedido));
                }
                // Reached only if Verificapedido returns a value outside the three handled cases.
                throw new NotSupportedException();
            });
            return new IDireccionesPedidoVentaActualiza.Direccion(direccion.Rsocdir_cod, direccion.Rsocdir_nom, direccion.Dir, direccion.Cod_postal, direccion.Poblac_cod, direccion.Poblac_nom, direccion.Provi_cod, direccion.Provi_nom, direccion.Paises_cod, direccion.Paises_nom, direccion.Telefono, direccion.Email, direccion.Telefax);
        }
    }
}
