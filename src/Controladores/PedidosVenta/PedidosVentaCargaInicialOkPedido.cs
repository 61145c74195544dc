using Dalrazo.Jsons.Conversores;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta;

/// <summary>
/// 2025-07-07, 13:35:53
/// Pedido venta/compra.
/// </summary>
[DataContract(Name = "PedidosVentaCargaInicialOkPedido")]
public class PedidosVentaCargaInicialOkPedido
{
    /// <summary>
    /// 2025-07-07, 13:35:53
    /// Código de tipo de pedido en gama alta para cargas.
    /// </summary>
    [Required]
    public string Ggpedtip_cod { get; init; }

    /// <summary>
    /// 2025-07-07, 13:35:53
    /// Descripción de tipo de pedido en gama alta.
    /// </summary>
    public string Ggpedtip_des { get; init; }

    /// <summary>
    /// 2025-07-07, 13:35:53
    /// Cliente del pedido.
    /// </summary>
    public string Ggclipr_nom { get; init; }

    /// <summary>
    /// 2025-07-07, 13:35:53
    /// Fecha prevista del pedido.
    /// </summary>
    [Required]
    [JsonConverter(typeof(ConversorDate))]
    public DateTime F_pedido { get; init; }

    /// <summary>
    /// 2025-07-07, 13:35:53
    /// Dirección de envío del cliente.
    /// </summary>
    public string Rsocdir_env { get; init; }

    /// <summary>
    /// 2025-07-07, 13:35:53
    /// Dirección de factura del cliente.
    /// </summary>
    public string Rsocdir_fac { get; init; }

    /// <summary>
    /// 2025-07-07, 13:35:53
    /// Código de estado en gama alta.
    /// </summary>
    [Required]
    public string Ggestado_cod { get; init; }

    /// <summary>
    /// 2025-07-07, 13:35:53
    /// Descripción de estado en gama alta.
    /// </summary>
    public string Ggestado_des { get; init; }

    /// <summary>
    /// 2025-07-07, 13:35:53
    /// Código de moneda del cliente del pedido.
    /// </summary>
    [Required]
    public string Monedas_cod { get; init; }

    /// <summary>
    /// 2025-07-07, 13:35:53
    /// Descripción de moneda en gama alta.
    /// </summary>
    public string Monedas_des { get; init; }

    /// <summary>
    /// 2025-07-07, 13:35:53
    /// Código ISO de moneda en gama alta.
    /// </summary>
    [Required]
    public string Monedas_iso { get; init; }


    /// <summary>
    /// 2025-07-07, 13:35:53
    /// Constructor.
    /// </summary>
    /// <param name="p_ggpedtip_cod">Código de tipo de pedido en gama alta para cargas.</param>
    /// <param name="p_ggpedtip_des">Descripción de tipo de pedido en gama alta.</param>
    /// <param name="p_ggclipr_nom">Cliente del pedido.</param>
    /// <param name="p_f_pedido">Fecha prevista del pedido.</param>
    /// <param name="p_rsocdir_env">Dirección de envío del cliente.</param>
    /// <param name="p_rsocdir_fac">Dirección de factura del cliente.</param>
    /// <param name="p_ggestado_cod">Código de estado en gama alta.</param>
    /// <param name="p_ggestado_des">Descripción de estado en gama alta.</param>
    /// <param name="p_monedas_cod">Código de moneda del cliente del pedido.</param>
    /// <param name="p_monedas_des">Descripción de moneda en gama alta.</param>
    /// <param name="p_monedas_iso">Código ISO de moneda en gama alta.</param>
    public PedidosVentaCargaInicialOkPedido(string p_ggpedtip_cod, string p_ggpedtip_des, string p_ggclipr_nom, DateTime p_f_pedido, string p_rsocdir_env, string p_rsocdir_fac, string p_ggestado_cod, string p_ggestado_des, string p_monedas_cod, string p_monedas_des, string p_monedas_iso)
    {
        // Assignments copy each argument into its init-only property unchanged; the Required
        // attributes only describe the contract and are not enforced by this constructor, so null
        // codes pass through.
        Ggpedtip_cod = p_ggpedtip_cod;
        Ggpedtip_des = p_ggpedtip_des;
        Ggclipr_nom = p_ggclipr_nom;
        F_pedido = p_f_pedido;
        Rsocdir_env = p_rsocdir_env;
        Rsocdir_fac = p_rsocdir_fac;
        Ggestado_cod = p_ggestado_cod;
        Ggestado_des = p_ggestado_des;
        Monedas_cod = p_monedas_cod;
        Monedas_des = p_monedas_des;
        Monedas_iso = p_monedas_iso;
    }


    /// <summary>
    /// 2025-07-07, 13:35:53
    /// Conversor a 'modelo de respuesta' de un 'modelo de caso de uso'.
    /// </summary>
    /// <param name="p_valor">Modelo a transformar (puede ser null).</param>
    /// <returns>Modelo transformado (null solo si p_valor es null).</returns>
    public static PedidosVentaCargaInicialOkPedido AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaCargaInicial.Pedido p_valor)
    {
        // A null order yields a null reply model instead of throwing.
        if (p_valor is not null)
        {
            // Arguments are positional and must follow the constructor's parameter order; most are
            // strings, so a swap such as the two addresses would still compile and silently
            // exchange values.
            return new(p_valor.Ggpedtip_cod, p_valor.Ggpedtip_des, p_valor.Ggclipr_nom, p_valor.F_pedido, p_valor.Rsocdir_env, p_valor.Rsocdir_fac, p_valor.Ggestado_cod, p_valor.Ggestado_des, p_valor.Monedas_cod, p_valor.Monedas_des, p_valor.Monedas_iso);
        }

        return null;
    }


    /// <summary>
    /// 2025-07-07, 13:35:53
    /// Conversor de 'modelo de respuesta' desde un 'modelo de caso de uso'.
    /// </summary>
    /// <param name="p_valor">Modelo a transformar (puede ser null).</param>
    /// <returns>Modelo transformado (null solo si p_valor es null).</returns>
    public static PedidosVentaCargaInicialOkPedido DeModeloDeCasoDeUso(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaCargaInicial.Pedido p_valor)
    {
        // Alias kept for callers that use the "from use-case model" name; it adds no behaviour and
        // returns exactly what AModeloDeRespuesta returns.
        return AModeloDeRespuesta(p_valor);
    }
}
