/*
 * Fetches one address of a purchase order, of the kind chosen by p_tipo, after the repository
 * confirms that the order exists and allows the Dameponunalinea permission. The repository row is
 * read inside the work unit. Its text type code is then mapped to the interface's PedidoTipoDir
 * enum, and the row is copied into the Direccion record returned to the caller, with its e-mail
 * cast to Email.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosCompra;
using RecursosPedidosCompra = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.PedidosCompra;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Modelos;
using Dalrazo.Utilidades;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.PedidosCompra;

[CasoDeUso(typeof(IDireccionesPedidoCompraDameFicha), ServiceLifetime.Scoped)]
public class DireccionesPedidoCompraDameFicha : IDireccionesPedidoCompraDameFicha
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDePedidosCompra repositorio;

    public DireccionesPedidoCompraDameFicha(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDePedidosCompra repositorio)
    {
        this.unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = repositorio;
    }

    public IDireccionesPedidoCompraDameFicha.Direccion Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, IDireccionesPedidoCompraDameFicha.Tipo p_tipo)
    {
        var v_direccion = unidadDeTrabajo.Ejecuta(() =>
        {

            // Only the Permite result reaches the repository read. NoExiste and NoPermitido throw
            // with the order number in the message, and unknown results throw
            // NotSupportedException.
            switch (repositorio.Verificapedido(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, IRepositorioDePedidosCompra.Permite.Dameponunalinea))
            {
                case IRepositorioDePedidosCompra.VerificacionPedido.NoExiste:
                    throw new NoExisteException(string.Format(RecursosPedidosCompra.DireccionesPedidoCompraDameFicha.NoExiste, p_n_pedido));
                case IRepositorioDePedidosCompra.VerificacionPedido.Permite:
                {
                    // ValorEnum turns the requested enum into the value the repository expects
                    // before the query runs.
                    return repositorio.DameFichaDeDireccion(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, p_tipo.ValorEnum());
                }
                case IRepositorioDePedidosCompra.VerificacionPedido.NoPermitido:
                    throw new NoPermitidoException(string.Format(RecursosPedidosCompra.DireccionesPedidoCompraDameFicha.NoPermitido, p_n_pedido));
                default:
                    throw new NotSupportedException();
            }
        });

        // The type code from the row is mapped after the work unit returns. "ENV" becomes Envio
        // and "FAC" becomes Facturacion; any other code throws NotSupportedException, including
        // one that differs only in letter case or has padding.
        var v_tipo = v_direccion.Tipo switch
        {
            "ENV" => IDireccionesPedidoCompraDameFicha.Direccion.PedidoTipoDir.Envio,
            "FAC" => IDireccionesPedidoCompraDameFicha.Direccion.PedidoTipoDir.Facturacion,
            _ => throw new NotSupportedException(),
        };

        return new IDireccionesPedidoCompraDameFicha.Direccion(v_tipo, v_direccion.Rsocdir_cod, v_direccion.Rsocdir_nom, v_direccion.Dir, v_direccion.Cod_postal, v_direccion.Poblac_cod, v_direccion.Poblac_nom, v_direccion.Provi_cod, v_direccion.Provi_nom, v_direccion.Paises_cod, v_direccion.Paises_nom, v_direccion.Telefono, (Email)v_direccion.Email, v_direccion.Telefax);
    }
}
