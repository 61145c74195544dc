/*
 * Creates one address of a given kind, shipping or invoicing, on an existing sales order, and
 * returns it as the repository stores it. Inside a unit of work it checks that the order exists
 * and may be written to. It then refuses the request if an address of that kind is already there.
 * Otherwise it creates the address and reads it back. Each step runs in that order, so a missing
 * order or an existing address means nothing is written.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Modelos;
using Dalrazo.Utilidades;
using Textos = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.PedidosVenta.DireccionesPedidosVentaCrea;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.PedidosVenta;

/// <summary>
/// Adds the shipping or invoicing address to an order that has none of that kind.
/// </summary>
[CasoDeUso(typeof(IDireccionesPedidosVentaCrea), ServiceLifetime.Scoped)]
public class DireccionesPedidosVentaCrea : IDireccionesPedidosVentaCrea
{
    /// <summary>
    /// Runs the check, insert and read-back as one unit of work.
    /// </summary>
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDePedidosVenta repositorio;

    public DireccionesPedidosVentaCrea(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDePedidosVenta p_repositorio)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        repositorio = p_repositorio;
    }

    /// <summary>
    /// Every address field may be null; the only rule checked here is one address per kind and
    /// order.
    /// </summary>
    public IDireccionesPedidosVentaCrea.Direccion Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido,
        IDireccionesPedidosVentaCrea.Tipo p_tipo, string? p_rsocdir_nom, string? p_dir, string? p_cod_postal, string? p_poblac_cod,
        string? p_poblac_nom, string? p_provi_cod, string? p_paises_cod, string? p_telefono, Email? p_email, string? p_telefax)
    {
        // The converted kind is used both for the duplicate lookup and for the new address, so
        // both refer to the same kind.
        var tipo = Enumeradores.ValorEnum(p_tipo);

        var direccion = unidadDeTrabajo.Ejecuta(() =>
        {
            // Escritura asks for write permission, which is stricter than the read check the
            // surcharge lists use.
            switch (repositorio.Verificapedido(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, IRepositorioDePedidosVenta.Permite.Escritura))
            {
                case IRepositorioDePedidosVenta.VerificacionPedido.NoExiste:
                    throw new NoExisteException(string.Format(Textos.NoExiste, p_n_pedido));
                case IRepositorioDePedidosVenta.VerificacionPedido.Ok:
                    // A second address of the same kind is refused with
                    // ParametrosIncorrectosException rather than overwriting the first.
                    if (repositorio.DameFichaDeDireccion(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, tipo) is not null)
                    {
                        throw new ParametrosIncorrectosException(string.Format(Textos.YaExiste, p_n_pedido));
                    }
                    // The reference code and the province and country names are passed as null;
                    // only the codes given by the caller are stored.
                    repositorio.CreaDireccion(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido,
                        new IRepositorioDePedidosVenta.Direccion(tipo, null, p_rsocdir_nom, p_dir, p_cod_postal, p_poblac_cod, p_poblac_nom,
                            p_provi_cod, null, p_paises_cod, null, p_telefono, p_email?.Value, p_telefax));
                    // The address is read back so the result reflects what the repository returns,
                    // including fields the caller did not send; the null-forgiving operator
                    // assumes the row just created is found.
                    return repositorio.DameFichaDeDireccion(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, tipo)!;
                case IRepositorioDePedidosVenta.VerificacionPedido.NoPermitido:
                    throw new NoPermitidoException(string.Format(Textos.NoPermitido, p_n_pedido));
                default:
                    throw new NotSupportedException();
            }
        });

        // The stored e-mail text is wrapped back into Email, and a null e-mail stays null.
        return new IDireccionesPedidosVentaCrea.Direccion(direccion.Tipo, direccion.Rsocdir_nom, direccion.Dir, direccion.Cod_postal,
            direccion.Poblac_cod, direccion.Poblac_nom, direccion.Provi_cod, direccion.Provi_nom, direccion.Paises_cod, direccion.Paises_nom,
            direccion.Telefono, direccion.Email is null ? null : new Email(direccion.Email), direccion.Telefax);
    }
}
