/*
 * Adapts a controller request to the IDireccionesPedidosVentaCrea use case. Ejecuta passes the
 * order keys through unchanged, converts the request Tipo with
 * DireccionesPedidosVentaCreaTipoExtensiones and copies the address fields. It wraps Email in the
 * Email model type and returns the use case's Direccion.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.Modelos;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta;

public static class DireccionesPedidosVentaCreaExtensiones
{
    /// <summary>
    /// Arguments are evaluated before the call, so a Tipo other than Fac or Env throws
    /// ParametrosIncorrectosException before the use case runs.
    /// </summary>
    public static IDireccionesPedidosVentaCrea.Direccion Ejecuta(
        this IDireccionesPedidosVentaCrea p_casoDeUso,
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggpedtip_cod,
        int p_n_pedido,
        DireccionesPedidosVentaCreaTipo p_tipo,
        DireccionesPedidosVentaCreaDireccion p_peticion
    ) =>
        p_casoDeUso.Ejecuta(
            p_empgrupo_cod: p_empgrupo_cod,
            p_emp_cod: p_emp_cod,
            p_ggpedtip_cod: p_ggpedtip_cod,
            p_n_pedido: p_n_pedido,
            p_tipo: DireccionesPedidosVentaCreaTipoExtensiones.AModeloDeCasoDeUso(p_tipo),
            p_rsocdir_nom: p_peticion.Rsocdir_nom,
            p_dir: p_peticion.Dir,
            p_cod_postal: p_peticion.Cod_postal,
            p_poblac_cod: p_peticion.Poblac_cod,
            p_poblac_nom: p_peticion.Poblac_nom,
            p_provi_cod: p_peticion.Provi_cod,
            p_paises_cod: p_peticion.Paises_cod,
            p_telefono: p_peticion.Telefono,
            p_email: new Email(p_peticion.Email),
            p_telefax: p_peticion.Telefax
        );
}
