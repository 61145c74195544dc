using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Conversores;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta;

/// <summary>
/// 2025-08-27, 15:07:18
/// Pedido venta.
/// </summary>
[DataContract(Name = "PedidosVentaActualizaOkPedido")]
public class PedidosVentaActualizaOkPedido
{
    /// <summary>
    /// 2025-08-27, 15:07:18
    /// Código de tipo de pedido en gama alta para cargas.
    /// </summary>
    [Required]
    public string Ggpedtip_cod { get; init; }

    /// <summary>
    /// 2025-08-27, 15:07:18
    /// Descripción de tipo de pedido en gama alta.
    /// </summary>
    public string Ggpedtip_des { get; init; }

    /// <summary>
    /// 2025-08-27, 15:07:18
    /// Número de pedido.
    /// </summary>
    [Required]
    public int N_pedido { get; init; }

    /// <summary>
    /// 2025-08-27, 15:07:18
    /// Código de cliente.
    /// </summary>
    public int Ggclipr_cod { get; init; }

    /// <summary>
    /// 2025-08-27, 15:07:18
    /// Nombre de cliente.
    /// </summary>
    public string Ggclipr_nom { get; init; }

    /// <summary>
    /// 2025-08-27, 15:07:18
    /// Código de vendedor en gama alta.
    /// </summary>
    public int? Gvagente_cod { get; init; }

    /// <summary>
    /// 2025-08-27, 15:07:18
    /// Nombre de vendedor en gama alta.
    /// </summary>
    public string Gvagente_nom { get; init; }

    /// <summary>
    /// 2025-08-27, 15:07:18
    /// Fecha prevista de pedido.
    /// </summary>
    [JsonConverter(typeof(ConversorDate))]
    public DateTime F_ped { get; init; }

    /// <summary>
    /// 2025-08-27, 15:07:18
    /// Código de estado en gama alta.
    /// </summary>
    public string Ggestado_cod { get; init; }

    /// <summary>
    /// 2025-08-27, 15:07:18
    /// Descripción de estado en gama alta.
    /// </summary>
    public string Ggestado_des { get; init; }

    /// <summary>
    /// 2025-08-27, 15:07:18
    /// Código de razón social en gama alta.
    /// </summary>
    public string Rsocial_cod { get; init; }

    /// <summary>
    /// 2025-08-27, 15:07:18
    /// Nombre de razón social de la sociedad en gama alta.
    /// </summary>
    public string Rsocial_nom { get; init; }

    /// <summary>
    /// 2025-08-27, 15:07:18
    /// Código de moneda en gama alta.
    /// </summary>
    public string Monedas_cod { get; init; }

    /// <summary>
    /// 2025-08-27, 15:07:18
    /// Descripción de moneda en gama alta.
    /// </summary>
    public string Monedas_des { get; init; }

    /// <summary>
    /// 2025-08-27, 15:07:18
    /// Código de tipo envío en gama alta que necesitaremos para la IA.
    /// </summary>
    public string Ggmenvio_cod { get; init; }

    /// <summary>
    /// 2025-08-27, 15:07:18
    /// Descripción de tipo de envío de gama alta.
    /// </summary>
    public string Ggmenvio_des { get; init; }

    /// <summary>
    /// 2025-08-27, 15:07:18
    /// Indica pagados, debidos o cargados.
    /// </summary>
    public PedidoPortPag Portpag { get; init; }

    /// <summary>
    /// 2025-08-27, 15:07:18
    /// Atención, a quién va dirigido.
    /// </summary>
    public string Atte { get; init; }

    /// <summary>
    /// 2025-08-27, 15:07:18
    /// Importe de líneas.
    /// </summary>
    public decimal Importe_lineas { get; init; }

    /// <summary>
    /// 2025-08-27, 15:07:18
    /// Importe descuento.
    /// </summary>
    public decimal Importe_dto { get; init; }

    /// <summary>
    /// 2025-08-27, 15:07:18
    /// Importe de impuestos.
    /// </summary>
    public decimal Importe_impu { get; init; }

    /// <summary>
    /// 2025-08-27, 15:07:18
    /// Importe total del pedido.
    /// </summary>
    public decimal Importe_total { get; init; }

    /// <summary>
    /// 2025-08-27, 15:07:18
    /// Histórico si es (true).
    /// </summary>
    public string Hist_sn { get; init; }

    /// <summary>
    /// 2025-08-27, 15:07:18
    /// Referencia del pedido del cliente.
    /// </summary>
    public string Su_ref_ped { get; init; }

    /// <summary>
    /// 2025-08-27, 15:07:18
    /// Clasificación de cliente de pedido, libre.
    /// </summary>
    public string ClasifCli1 { get; init; }

    /// <summary>
    /// 2025-08-27, 15:07:18
    /// Clasificación de cliente de pedido, libre.
    /// </summary>
    public string ClasifCli2 { get; init; }

    /// <summary>
    /// 2025-08-27, 15:07:18
    /// Clasificación de cliente de pedido, libre.
    /// </summary>
    public string ClasifCli3 { get; init; }

    /// <summary>
    /// 2025-08-27, 15:07:18
    /// Comentarios al pedido.
    /// </summary>
    public string Comentario { get; init; }

    /// <summary>
    /// 2025-08-27, 15:07:18
    /// Importe de recargo de un pedido.
    /// </summary>
    public decimal Importe_rec { get; init; }

    /// <summary>
    /// 2025-08-27, 15:07:18
    /// Moneda de documento en cabecera.
    /// </summary>
    public string Monedas_iso { get; init; }


    /// <summary>
    /// 2025-08-27, 15:07:18
    /// Constructor.
    /// </summary>
    /// <param name="p_ggpedtip_cod">Código de tipo de pedido en gama alta para cargas.</param>
    /// <param name="p_ggpedtip_des">Descripción de tipo de pedido en gama alta.</param>
    /// <param name="p_n_pedido">Número de pedido.</param>
    /// <param name="p_ggclipr_cod">Código de cliente.</param>
    /// <param name="p_ggclipr_nom">Nombre de cliente.</param>
    /// <param name="p_gvagente_cod">Código de vendedor en gama alta.</param>
    /// <param name="p_gvagente_nom">Nombre de vendedor en gama alta.</param>
    /// <param name="p_f_ped">Fecha prevista de pedido.</param>
    /// <param name="p_ggestado_cod">Código de estado en gama alta.</param>
    /// <param name="p_ggestado_des">Descripción de estado en gama alta.</param>
    /// <param name="p_rsocial_cod">Código de razón social en gama alta.</param>
    /// <param name="p_rsocial_nom">Nombre de razón social de la sociedad en gama alta.</param>
    /// <param name="p_monedas_cod">Código de moneda en gama alta.</param>
    /// <param name="p_monedas_des">Descripción de moneda en gama alta.</param>
    /// <param name="p_ggmenvio_cod">Código de tipo envío en gama alta que necesitaremos para la IA.</param>
    /// <param name="p_ggmenvio_des">Descripción de tipo de envío de gama alta.</param>
    /// <param name="p_portpag">Indica pagados, debidos o cargados.</param>
    /// <param name="p_atte">Atención, a quién va dirigido.</param>
    /// <param name="p_importe_lineas">Importe de líneas.</param>
    /// <param name="p_importe_dto">Importe descuento.</param>
    /// <param name="p_importe_impu">Importe de impuestos.</param>
    /// <param name="p_importe_total">Importe total del pedido.</param>
    /// <param name="p_hist_sn">Histórico si es (true).</param>
    /// <param name="p_su_ref_ped">Referencia del pedido del cliente.</param>
    /// <param name="p_clasifCli1">Clasificación de cliente de pedido, libre.</param>
    /// <param name="p_clasifCli2">Clasificación de cliente de pedido, libre.</param>
    /// <param name="p_clasifCli3">Clasificación de cliente de pedido, libre.</param>
    /// <param name="p_comentario">Comentarios al pedido.</param>
    /// <param name="p_importe_rec">Importe de recargo de un pedido.</param>
    /// <param name="p_monedas_iso">Moneda de documento en cabecera.</param>
    public PedidosVentaActualizaOkPedido(string p_ggpedtip_cod, string p_ggpedtip_des, int p_n_pedido, int p_ggclipr_cod, string p_ggclipr_nom, int? p_gvagente_cod, string p_gvagente_nom, DateTime p_f_ped, string p_ggestado_cod, string p_ggestado_des, string p_rsocial_cod, string p_rsocial_nom, string p_monedas_cod, string p_monedas_des, string p_ggmenvio_cod, string p_ggmenvio_des, PedidoPortPag p_portpag, string p_atte, decimal p_importe_lineas, decimal p_importe_dto, decimal p_importe_impu, decimal p_importe_total, string p_hist_sn, string p_su_ref_ped, string p_clasifCli1, string p_clasifCli2, string p_clasifCli3, string p_comentario, decimal p_importe_rec, string p_monedas_iso)
    {
        // Assignments copy each argument into its init-only property unchanged; the amounts are
        // passed through as given, so no total is recomputed here from lines, discount, tax and
        // surcharge.
        Ggpedtip_cod = p_ggpedtip_cod;
        Ggpedtip_des = p_ggpedtip_des;
        N_pedido = p_n_pedido;
        Ggclipr_cod = p_ggclipr_cod;
        Ggclipr_nom = p_ggclipr_nom;
        Gvagente_cod = p_gvagente_cod;
        Gvagente_nom = p_gvagente_nom;
        F_ped = p_f_ped;
        Ggestado_cod = p_ggestado_cod;
        Ggestado_des = p_ggestado_des;
        Rsocial_cod = p_rsocial_cod;
        Rsocial_nom = p_rsocial_nom;
        Monedas_cod = p_monedas_cod;
        Monedas_des = p_monedas_des;
        Ggmenvio_cod = p_ggmenvio_cod;
        Ggmenvio_des = p_ggmenvio_des;
        // Portpag is non-nullable here, so the reply always carries one of PAGADOS, DEBIDOS,
        // CARGADOS or SIN-DETERMINAR.
        Portpag = p_portpag;
        Atte = p_atte;
        Importe_lineas = p_importe_lineas;
        Importe_dto = p_importe_dto;
        Importe_impu = p_importe_impu;
        Importe_total = p_importe_total;
        Hist_sn = p_hist_sn;
        Su_ref_ped = p_su_ref_ped;
        ClasifCli1 = p_clasifCli1;
        ClasifCli2 = p_clasifCli2;
        ClasifCli3 = p_clasifCli3;
        Comentario = p_comentario;
        Importe_rec = p_importe_rec;
        Monedas_iso = p_monedas_iso;
    }


    /// <summary>
    /// 2025-08-27, 15:07:18
    /// Conversor a 'modelo de respuesta' de un 'modelo de caso de uso'.
    /// </summary>
    /// <param name="p_valor">Modelo a transformar (puede ser null).</param>
    /// <returns>Modelo transformado (null solo si p_valor es null).</returns>
    public static PedidosVentaActualizaOkPedido AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaActualiza.Pedido p_valor)
    {
        // A null order yields a null reply model instead of throwing.
        if (p_valor is not null)
        {
            // Arguments are positional and must follow the constructor's parameter order; the run
            // of decimal amounts and the clasification strings share types, so a swap would
            // compile and silently exchange values.
            return new(p_valor.Ggpedtip_cod, p_valor.Ggpedtip_des, p_valor.N_pedido, p_valor.Ggclipr_cod, p_valor.Ggclipr_nom, p_valor.Gvagente_cod, p_valor.Gvagente_nom, p_valor.F_ped, p_valor.Ggestado_cod, p_valor.Ggestado_des, p_valor.Rsocial_cod, p_valor.Rsocial_nom, p_valor.Monedas_cod, p_valor.Monedas_des, p_valor.Ggmenvio_cod, p_valor.Ggmenvio_des, PedidoPortPagExtensiones.AModeloDeRespuesta(p_valor.Portpag), p_valor.Atte, p_valor.Importe_lineas, p_valor.Importe_dto, p_valor.Importe_impu, p_valor.Importe_total, p_valor.Hist_sn, p_valor.Su_ref_ped, p_valor.ClasifCli1, p_valor.ClasifCli2, p_valor.ClasifCli3, p_valor.Comentario, p_valor.Importe_rec, p_valor.Monedas_iso);
        }

        return null;
    }


    /// <summary>
    /// 2025-08-27, 15:07:18
    /// Conversor de 'modelo de respuesta' desde un 'modelo de caso de uso'.
    /// </summary>
    /// <param name="p_valor">Modelo a transformar (puede ser null).</param>
    /// <returns>Modelo transformado (null solo si p_valor es null).</returns>
    public static PedidosVentaActualizaOkPedido DeModeloDeCasoDeUso(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaActualiza.Pedido p_valor)
    {
        // Alias kept for callers that use the "from use-case model" name; it adds no behaviour and
        // returns exactly what AModeloDeRespuesta returns.
        return AModeloDeRespuesta(p_valor);
    }


    /// <summary>
    /// 2025-08-27, 15:07:18
    /// Indica pagados, debidos o cargados.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [DataContract(Name = "PedidosVentaActualizaOkPedidoPedidoPortPag")]
    public enum PedidoPortPag
    {
        /// <summary>
        /// 2025-08-27, 15:07:18
        /// PAGADOS.
        /// </summary>
        [EnumMember(Value = "PAGADOS")]
        Pagados,

        /// <summary>
        /// 2025-08-27, 15:07:18
        /// DEBIDOS.
        /// </summary>
        [EnumMember(Value = "DEBIDOS")]
        Debidos,

        /// <summary>
        /// 2025-08-27, 15:07:18
        /// CARGADOS.
        /// </summary>
        [EnumMember(Value = "CARGADOS")]
        Cargados,

        /// <summary>
        /// 2025-08-27, 15:07:18
        /// SIN-DETERMINAR.
        /// </summary>
        [EnumMember(Value = "SIN-DETERMINAR")]
        Sin_determinar
    }


    /// <summary>
    /// 2025-08-27, 15:07:18
    /// Métodos de extensión para PedidoPortPag.
    /// </summary>
    public static class PedidoPortPagExtensiones
    {
        /// <summary>
        /// 2025-08-27, 15:07:18
        /// Conversor a 'modelo de respuesta' de un 'modelo de caso de uso'.
        /// </summary>
        /// <param name="p_valor">Modelo a transformar.</param>
        /// <returns>Modelo transformado.</returns>
        /// <exception cref="ParametrosIncorrectosException"/>
        public static PedidosVentaActualizaOkPedido.PedidoPortPag AModeloDeRespuesta(IPedidosVentaActualiza.Pedido.PedidoPortPag p_valor)
        {
            // Each use-case member maps to the response member of the same name; the JSON text
            // comes from EnumMember, so Sin_determinar is written as "SIN-DETERMINAR" with a
            // hyphen.
            switch (p_valor)
            {
                case Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaActualiza.Pedido.PedidoPortPag.Pagados:
                    return PedidosVentaActualizaOkPedido.PedidoPortPag.Pagados;

                case Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaActualiza.Pedido.PedidoPortPag.Debidos:
                    return PedidosVentaActualizaOkPedido.PedidoPortPag.Debidos;

                case Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaActualiza.Pedido.PedidoPortPag.Cargados:
                    return PedidosVentaActualizaOkPedido.PedidoPortPag.Cargados;

                case Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaActualiza.Pedido.PedidoPortPag.Sin_determinar:
                    return PedidosVentaActualizaOkPedido.PedidoPortPag.Sin_determinar;

                // Any value outside the four known members, including an integer cast into the
                // enum, is rejected rather than serialised as a number.
                default:
                    throw new ParametrosIncorrectosException();
            }
        }


        /// <summary>
        /// 2025-08-27, 15:07:18
        /// Conversor a 'modelo de respuesta' de un 'modelo de caso de uso'.
        /// </summary>
        /// <param name="p_valor">Modelo a transformar (puede ser null).</param>
        /// <returns>Modelo transformado (null solo si p_valor es null).</returns>
        /// <exception cref="ParametrosIncorrectosException"/>
        public static PedidosVentaActualizaOkPedido.PedidoPortPag? AModeloDeRespuesta(IPedidosVentaActualiza.Pedido.PedidoPortPag? p_valor)
        {
            // Null is checked first so only real values reach the switch; a null carriage code is
            // a valid result, not an error.
            if (p_valor is null)
            {
                return null;
            }

            // Same mapping as the non-nullable overload; both must be kept in step when a member
            // is added, or the new value throws here.
            switch (p_valor.Value)
            {
                case Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaActualiza.Pedido.PedidoPortPag.Pagados:
                    return PedidosVentaActualizaOkPedido.PedidoPortPag.Pagados;

                case Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaActualiza.Pedido.PedidoPortPag.Debidos:
                    return PedidosVentaActualizaOkPedido.PedidoPortPag.Debidos;

                case Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaActualiza.Pedido.PedidoPortPag.Cargados:
                    return PedidosVentaActualizaOkPedido.PedidoPortPag.Cargados;

                case Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaActualiza.Pedido.PedidoPortPag.Sin_determinar:
                    return PedidosVentaActualizaOkPedido.PedidoPortPag.Sin_determinar;

                default:
                    throw new ParametrosIncorrectosException();
            }
        }
    }
}
