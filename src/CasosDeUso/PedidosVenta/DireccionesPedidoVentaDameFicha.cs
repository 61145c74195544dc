/*
 * Returns one address of a sales order, of the kind given by p_tipo, after checking that the order
 * exists and may be consulted. The check and the read run together in one call to the unit of
 * work's Ejecuta. The repository record is then mapped to the contract's Direccion, and the e-mail
 * text is wrapped in an Email value.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.PedidosVenta;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Modelos;
using Dalrazo.Utilidades;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.PedidosVenta
{
    [CasoDeUso(typeof(IDireccionesPedidoVentaDameFicha), ServiceLifetime.Scoped)]
    public class DireccionesPedidoVentaDameFicha : IDireccionesPedidoVentaDameFicha
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDePedidosVenta repositorio;
        public DireccionesPedidoVentaDameFicha(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDePedidosVenta repositorio)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }
        public IDireccionesPedidoVentaDameFicha.Direccion Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, IDireccionesPedidoVentaDameFicha.Tipo p_tipo)
        {
            var direccion = unidadDeTrabajo.Ejecuta(() =>
            {
                // The order check uses Permite.Consulta. An order that fails it throws
                // NoExisteException or NoPermitidoException, with the order number formatted into
                // the resource message.
                switch (repositorio.Verificapedido(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, IRepositorioDePedidosVenta.Permite.Consulta))
                {
                    case IRepositorioDePedidosVenta.VerificacionPedido.NoExiste:
                        throw new NoExisteException(string.Format(DireccionesPedidoVentaDameFichaR.NoExiste, p_n_pedido));
                    case IRepositorioDePedidosVenta.VerificacionPedido.Ok:
                        return repositorio.DameFichaDeDireccion(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, Enumeradores.ValorEnum(p_tipo));
                    case IRepositorioDePedidosVenta.VerificacionPedido.NoPermitido:
                        throw new NoPermitidoException(string.Format(DireccionesPedidoVentaDameFichaR.NoPermitido, p_n_pedido));
                }
                throw new NotSupportedException();
            })!;
            // The order can exist while the repository holds no address of the requested type. In
            // that case the lambda returns null instead of throwing, and this line throws a
            // NoExisteException without a message.
            if (direccion == null) { throw new NoExisteException(); }
            // Tipo is taken from the stored record, not from p_tipo.
            return new IDireccionesPedidoVentaDameFicha.Direccion(direccion.Tipo, direccion.Rsocdir_cod, direccion.Rsocdir_nom, direccion.Dir, direccion.Cod_postal, direccion.Poblac_cod, direccion.Poblac_nom, direccion.Provi_cod, direccion.Provi_nom, direccion.Paises_cod, direccion.Paises_nom, direccion.Telefono, new Email(direccion.Email), direccion.Telefax);
        }
    }
}
