using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.Jsons.Conversores;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta;

/// <summary>
/// Datos del pedido.
/// </summary>
[DataContract(Name = "PedidosVentaDameFichaOkPedido")]
public class PedidosVentaDameFichaOkPedido
{
    /// <summary>
    /// Código del tipo del pedido.
    /// </summary>
    [Required]
    public String Ggpedtip_cod { get; init; }

    /// <summary>
    /// Descripción del tipo del pedido.
    /// </summary>
    public String Ggpedtip_des { get; init; }

    /// <summary>
    /// Número del pedido.
    /// </summary>
    [Required]
    public Int32 N_pedido { get; init; }

    /// <summary>
    /// Código del cliente.
    /// </summary>
    [Required]
    public Int32 Ggclipr_cod { get; init; }

    /// <summary>
    /// Nombre del cliente.
    /// </summary>
    public String Ggclipr_nom { get; init; }

    /// <summary>
    /// Código del agente.
    /// </summary>
    public Int32? Gvagente_cod { get; init; }

    /// <summary>
    /// Nombre del agente.
    /// </summary>
    public String Gvagente_nom { get; init; }

    /// <summary>
    /// Fecha del pedido.
    /// </summary>
    [Required]
    [JsonConverter(typeof(ConversorDate))]
    public DateTime F_ped { get; init; }

    /// <summary>
    /// Código del estado del pedido.
    /// </summary>
    [Required]
    public String Ggestado_cod { get; init; }

    /// <summary>
    /// Descripción del estado del pedido.
    /// </summary>
    public String Ggestado_des { get; init; }

    /// <summary>
    /// Código de la razón social.
    /// </summary>
    [Required]
    public String Rsocial_cod { get; init; }

    /// <summary>
    /// Descripción de la razón social.
    /// </summary>
    public String Rsocial_nom { get; init; }

    /// <summary>
    /// Código de la moneda.
    /// </summary>
    public String Monedas_cod { get; init; }

    /// <summary>
    /// Descripción de la moneda.
    /// </summary>
    public String Monedas_des { get; init; }

    /// <summary>
    /// Código de la vía de transporte.
    /// </summary>
    public String Ggmenvio_cod { get; init; }

    /// <summary>
    /// Descripción de la vía de transporte.
    /// </summary>
    public String Ggmenvio_des { get; init; }

    /// <summary>
    /// Portes pagados, debidos, cargados o sin determinar por el comprador a la
    /// empresa.
    /// </summary>
    public PedidoPortPag Portpag { get; init; }

    /// <summary>
    /// Referencia a una persona del cliente.
    /// </summary>
    public String Atte { get; init; }

    /// <summary>
    /// Importe bruto de los artículos del pedido.
    /// </summary>
    public Decimal Importe_lineas { get; init; }

    /// <summary>
    /// Importe del descuento por pronto pago.
    /// </summary>
    public Decimal Importe_dto { get; init; }

    /// <summary>
    /// Importe de los impuestos.
    /// </summary>
    public Decimal Importe_impu { get; init; }

    /// <summary>
    /// Importe total del pedido.
    /// </summary>
    public Decimal Importe_total { get; init; }

    /// <summary>
    /// Texto con el código del Nevera.
    /// </summary>
    public String Hist_sn { get; init; }

    /// <summary>
    /// Texto con la referencia del pedido del cliente.
    /// </summary>
    public String Su_ref_ped { get; init; }

    /// <summary>
    /// Clasificación del cliente 1.
    /// </summary>
    public String ClasifCli1 { get; init; }

    /// <summary>
    /// Clasificación del cliente 2.
    /// </summary>
    public String ClasifCli2 { get; init; }

    /// <summary>
    /// Clasificación del cliente 3.
    /// </summary>
    public String ClasifCli3 { get; init; }

    /// <summary>
    /// Texto con comentarios.
    /// </summary>
    public String Comentario { get; init; }

    /// <summary>
    /// Dichos portes tienen un impuesto de recargo.
    /// </summary>
    public Decimal Importe_rec { get; init; }

    /// <summary>
    /// Código iso de la moneda.
    /// </summary>
    public String Monedas_iso { get; init; }

    /// <summary>
    /// El constructor de la clase <c>PedidosVentaDameFichaOkPedido</c> correspondiente al
    /// método del controlador de Estilo api REST <c>PedidosVenta::DameFicha-Ok::Procesa</c>.
    ///
    /// Datos del pedido.
    /// </summary>
    /// <param name="p_ggpedtip_cod">Código del tipo del pedido.</param>
    /// <param name="p_ggpedtip_des">Descripción del tipo del pedido.</param>
    /// <param name="p_n_pedido">Número del pedido.</param>
    /// <param name="p_ggclipr_cod">Código del cliente.</param>
    /// <param name="p_ggclipr_nom">Nombre del cliente.</param>
    /// <param name="p_gvagente_cod">Código del agente.</param>
    /// <param name="p_gvagente_nom">Nombre del agente.</param>
    /// <param name="p_f_ped">Fecha del pedido.</param>
    /// <param name="p_ggestado_cod">Código del estado del pedido.</param>
    /// <param name="p_ggestado_des">Descripción del estado del pedido.</param>
    /// <param name="p_rsocial_cod">Código de la razón social.</param>
    /// <param name="p_rsocial_nom">Descripción de la razón social.</param>
    /// <param name="p_monedas_cod">Código de la moneda.</param>
    /// <param name="p_monedas_des">Descripción de la moneda.</param>
    /// <param name="p_ggmenvio_cod">Código de la vía de transporte.</param>
    /// <param name="p_ggmenvio_des">Descripción de la vía de transporte.</param>
    /// <param name="p_portpag">Portes pagados, debidos, cargados o sin determinar por el comprador a la
    /// empresa.</param>
    /// <param name="p_atte">Referencia a una persona del cliente.</param>
    /// <param name="p_importe_lineas">Importe bruto de los artículos del pedido.</param>
    /// <param name="p_importe_dto">Importe del descuento por pronto pago.</param>
    /// <param name="p_importe_impu">Importe de los impuestos.</param>
    /// <param name="p_importe_total">Importe total del pedido.</param>
    /// <param name="p_hist_sn">Texto con el código del Nevera.</param>
    /// <param name="p_su_ref_ped">Texto con la referencia del pedido del cliente.</param>
    /// <param name="p_clasifCli1">Clasificación del cliente 1.</param>
    /// <param name="p_clasifCli2">Clasificación del cliente 2.</param>
    /// <param name="p_clasifCli3">Clasificación del cliente 3.</param>
    /// <param name="p_comentario">Texto con comentarios.</param>
    /// <param name="p_importe_rec">Dichos portes tienen un impuesto de recargo.</param>
    /// <param name="p_monedas_iso">Código iso de la moneda.</param>
    public PedidosVentaDameFichaOkPedido(
        String p_ggpedtip_cod,
        String p_ggpedtip_des,
        Int32 p_n_pedido,
        Int32 p_ggclipr_cod,
        String p_ggclipr_nom,
        Int32? p_gvagente_cod,
        String p_gvagente_nom,
        DateTime p_f_ped,
        String p_ggestado_cod,
        String p_ggestado_des,
        String p_rsocial_cod,
        String p_rsocial_nom,
        String p_monedas_cod,
        String p_monedas_des,
        String p_ggmenvio_cod,
        String p_ggmenvio_des,
        PedidoPortPag p_portpag,
        String p_atte,
        Decimal p_importe_lineas,
        Decimal p_importe_dto,
        Decimal p_importe_impu,
        Decimal p_importe_total,
        String p_hist_sn,
        String p_su_ref_ped,
        String p_clasifCli1,
        String p_clasifCli2,
        String p_clasifCli3,
        String p_comentario,
        Decimal p_importe_rec,
        String p_monedas_iso
    )
    {
        // Each argument is stored unchanged. [Required] is not enforced by this constructor, so
        // nulls and default numbers pass through.
        Ggpedtip_cod = p_ggpedtip_cod;
        Ggpedtip_des = p_ggpedtip_des;
        N_pedido = p_n_pedido;
        Ggclipr_cod = p_ggclipr_cod;
        Ggclipr_nom = p_ggclipr_nom;
        Gvagente_cod = p_gvagente_cod;
        Gvagente_nom = p_gvagente_nom;
        // This model names the order date F_ped, where the created-order model uses F_pedido. The
        // JSON property names therefore differ between the two responses.
        F_ped = p_f_ped;
        Ggestado_cod = p_ggestado_cod;
        Ggestado_des = p_ggestado_des;
        Rsocial_cod = p_rsocial_cod;
        Rsocial_nom = p_rsocial_nom;
        Monedas_cod = p_monedas_cod;
        Monedas_des = p_monedas_des;
        Ggmenvio_cod = p_ggmenvio_cod;
        Ggmenvio_des = p_ggmenvio_des;
        // Portpag is already the response-side enum. Mapping from the use-case enum is done in
        // AModeloDeRespuesta.
        Portpag = p_portpag;
        Atte = p_atte;
        // The amounts are copied without recomputation. The total is not checked against lines,
        // discount, tax or the Importe_rec surcharge.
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
    /// Método que convierte una instancia de la clase 
    /// <c>PedidosVentaDameFichaOkPedido</c> que es la que se obtiene como respuesta
    /// del controlador correspondiente validador de Estilo api REST
    /// <c>PedidosVenta::DameFicha-Ok::Procesa</c> en una instancia de la
    /// la clase <c>PedidosVenta.DameFicha.Ok.Pedido</c> que es la que necesitan los
    /// métodos que implementan la interfaz <c>IDameFicha.Ok</c> correspondiente
    /// al caso de uso <c>DameFicha.Ok</c> del servicio REST
    /// <c>PedidosVenta</c>.
    /// </summary>
    /// <param name="p_valor">Instancia a convertir.</param>
    /// <returns>Conversión de la instancia original.</returns>
    public static PedidosVentaDameFichaOkPedido AModeloDeRespuesta(IPedidosVentaDameFicha.Pedido p_valor)
    {
        // A null use-case order yields a null response model instead of throwing, so callers must
        // handle a missing order.
        if (p_valor != null)
        {
            // The arguments are positional in the constructor's order. Keep both lists in step
            // when properties change, because swapped neighbours of the same type still compile.
            return new PedidosVentaDameFichaOkPedido(
                p_valor.Ggpedtip_cod,
                p_valor.Ggpedtip_des,
                p_valor.N_pedido,
                p_valor.Ggclipr_cod,
                p_valor.Ggclipr_nom,
                p_valor.Gvagente_cod,
                p_valor.Gvagente_nom,
                p_valor.F_ped,
                p_valor.Ggestado_cod,
                p_valor.Ggestado_des,
                p_valor.Rsocial_cod,
                p_valor.Rsocial_nom,
                p_valor.Monedas_cod,
                p_valor.Monedas_des,
                p_valor.Ggmenvio_cod,
                p_valor.Ggmenvio_des,
                PedidoPortPagExtensiones.AModeloDeRespuesta(p_valor.Portpag),
                p_valor.Atte,
                p_valor.Importe_lineas,
                p_valor.Importe_dto,
                p_valor.Importe_impu,
                p_valor.Importe_total,
                p_valor.Hist_sn,
                p_valor.Su_ref_ped,
                p_valor.ClasifCli1,
                p_valor.ClasifCli2,
                p_valor.ClasifCli3,
                p_valor.Comentario,
                p_valor.Importe_rec,
                p_valor.Monedas_iso
            );
        }

        // This is reached only when p_valor is null.
        return null;
    }


    /// <summary>
    /// Método que convierte una instancia de la clase 
    /// <c>PedidosVentaDameFichaOkPedido</c> 
    /// correspondiente al validador del método del controlador de Estilo api REST
    /// <c>PedidosVenta::DameFicha-Ok::Procesa</c> en una instancia de la
    /// la clase <c>PedidosVenta.DameFicha.Ok.Pedido</c> que es la que necesitan los
    /// métodos que implementan la interfaz <c>IDameFicha.Ok</c> correspondiente
    /// al caso de uso <c>DameFicha.Ok</c> del servicio REST
    /// <c>PedidosVenta</c>.
    /// </summary>
    /// <param name="p_valor">Instancia a convertir.</param>
    /// <returns>Conversión de la instancia original.</returns>
    public static PedidosVentaDameFichaOkPedido DeModeloDeCasoDeUso(IPedidosVentaDameFicha.Pedido p_valor)
    {
        // This is an alias for AModeloDeRespuesta with identical behaviour, including null for
        // null input.
        return AModeloDeRespuesta(p_valor);
    }


    /// <summary>
    /// Métodos extensores de la estructura de datos
    /// <c>PedidosVentaDameFichaOkPedidoPedidoPortPag</c> correspondiente
    /// al servicio REST <c>PedidosVenta</c>.
    /// </summary>
    /// <remarks>
    /// Compatibilidades:
    /// 1) Como instancia de la estructura de datos <c>Pedido.PedidoPortPag</c>
    ///    correspondiente al miembro <c>Pedido.Portpag</c> del caso de uso 
    ///    <c>PedidosVenta.DameFicha.Ok</c>.
    /// </remarks>    
    public static class PedidoPortPagExtensiones
    {
        /// <summary>
        /// Método que convierte una instancia de la clase 
        /// <c>PedidosVentaDameFichaOkPedidoPedidoPortPag</c> que es el que tiene
        /// el modelo de respuesta del
        /// correspondiente validador del método del controlador de Estilo api REST
        /// <c>PedidosVenta::DameFicha-Ok::Procesa</c> en una instancia de la
        /// la clase <c>PedidosVenta.DameFicha.Ok.Pedido.PedidoPortPag</c> que es la que necesitan los
        /// métodos que implementan la interfaz <c>IDameFicha.Ok</c> correspondiente
        /// al caso de uso <c>DameFicha.Ok</c> del servicio REST
        /// <c>PedidosVenta</c>.
        /// </summary>
        /// <param name="p_valor">Instancia a convertir.</param>
        /// <returns>Conversión de la instancia original.</returns>
        public static PedidoPortPag AModeloDeRespuesta(IPedidosVentaDameFicha.Pedido.PedidoPortPag p_valor)
        {
            // The mapping goes by member name, not number. Numeric values 0 to 3 happen to match,
            // but this switch does not depend on that.
            switch (p_valor)
            {
                // Each use-case member maps to the same-named response member. Its wire text comes
                // from EnumMember, for example Debidos is written as "DEBIDOS".
                case IPedidosVentaDameFicha.Pedido.PedidoPortPag.Pagados:
                    return Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta.PedidosVentaDameFichaOkPedido.PedidoPortPag.Pagados;

                case IPedidosVentaDameFicha.Pedido.PedidoPortPag.Debidos:
                    return Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta.PedidosVentaDameFichaOkPedido.PedidoPortPag.Debidos;

                case IPedidosVentaDameFicha.Pedido.PedidoPortPag.Cargados:
                    return Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta.PedidosVentaDameFichaOkPedido.PedidoPortPag.Cargados;

                // Sin_determinar is written as "SIN-DETERMINAR", with a hyphen, on the wire.
                case IPedidosVentaDameFicha.Pedido.PedidoPortPag.Sin_determinar:
                    return Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta.PedidosVentaDameFichaOkPedido.PedidoPortPag.Sin_determinar;

                // Values outside the four members, including casts or members added later to the
                // use-case enum, land here.
                default:
                    // The throw aborts conversion of the whole order record; no partial model is
                    // returned.
                    throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException();
            }
        }


        /// <summary>
        /// Método que convierte una instancia de la clase 
        /// <c>PedidosVentaDameFichaOkPedidoPedidoPortPag</c> que es el que tiene
        /// el modelo de respuesta del
        /// correspondiente validador del método del controlador de Estilo api REST
        /// <c>PedidosVenta::DameFicha-Ok::Procesa</c> en una instancia de la
        /// la clase <c>PedidosVenta.DameFicha.Ok.Pedido.PedidoPortPag</c> que es la que necesitan los
        /// métodos que implementan la interfaz <c>IDameFicha.Ok</c> correspondiente
        /// al caso de uso <c>DameFicha.Ok</c> del servicio REST
        /// <c>PedidosVenta</c>.
        /// </summary>
        /// <param name="p_valor">Instancia a convertir.</param>
        /// <returns>Conversión de la instancia original.</returns>
        public static PedidoPortPag? AModeloDeRespuesta(IPedidosVentaDameFicha.Pedido.PedidoPortPag? p_valor)
        {
            // A null value returns null before the switch. Otherwise null would fall into the
            // default and throw.
            if (p_valor.HasValue == false)
            {
                return null;
            }

            // Only a non-null value reaches this switch, so it behaves the same as the
            // non-nullable overload.
            switch (p_valor)
            {
                // Keep these cases identical to the non-nullable overload, so that a value maps
                // the same whichever overload is chosen.
                case IPedidosVentaDameFicha.Pedido.PedidoPortPag.Pagados:
                    return Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta.PedidosVentaDameFichaOkPedido.PedidoPortPag.Pagados;

                case IPedidosVentaDameFicha.Pedido.PedidoPortPag.Debidos:
                    return Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta.PedidosVentaDameFichaOkPedido.PedidoPortPag.Debidos;

                case IPedidosVentaDameFicha.Pedido.PedidoPortPag.Cargados:
                    return Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta.PedidosVentaDameFichaOkPedido.PedidoPortPag.Cargados;

                case IPedidosVentaDameFicha.Pedido.PedidoPortPag.Sin_determinar:
                    return Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta.PedidosVentaDameFichaOkPedido.PedidoPortPag.Sin_determinar;

                // Undefined values throw here, the same as in the non-nullable overload.
                default:
                    throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException();
            }
        }
    }


    /// <summary>
    /// Enumeración <c>PedidosVentaDameFichaOkPedidoPedidoPortPag</c>
    /// con los posibles valores del servicio REST
    /// <c>PedidosVenta</c>.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [DataContract(Name = "PedidosVentaDameFichaOkPedidoPedidoPortPag")]
    public enum PedidoPortPag
    {
        /// <summary>
        /// Valor <c> Pagados</c> del tipo <c>PedidosVentaDameFichaOkPedidoPedidoPortPag</c>
        /// correspondiente de la estructura de datos del caso de uso <c>PedidosVenta.DameFichaOk</c>
        /// que será convertida en el valor <c>Pagados = "PAGADOS"</c>
        /// en la serialización de la salida API REST <c>PedidosVenta</c>.
        /// </summary>
        [EnumMember(Value = "PAGADOS")]
        Pagados = 0,


        /// <summary>
        /// Valor <c> Debidos</c> del tipo <c>PedidosVentaDameFichaOkPedidoPedidoPortPag</c>
        /// correspondiente de la estructura de datos del caso de uso <c>PedidosVenta.DameFichaOk</c>
        /// que será convertida en el valor <c>Debidos = "DEBIDOS"</c>
        /// en la serialización de la salida API REST <c>PedidosVenta</c>.
        /// </summary>
        [EnumMember(Value = "DEBIDOS")]
        Debidos = 1,


        /// <summary>
        /// Valor <c> Cargados</c> del tipo <c>PedidosVentaDameFichaOkPedidoPedidoPortPag</c>
        /// correspondiente de la estructura de datos del caso de uso <c>PedidosVenta.DameFichaOk</c>
        /// que será convertida en el valor <c>Cargados = "CARGADOS"</c>
        /// en la serialización de la salida API REST <c>PedidosVenta</c>.
        /// </summary>
        [EnumMember(Value = "CARGADOS")]
        Cargados = 2,


        /// <summary>
        /// Valor <c> Sin_determinar</c> del tipo <c>PedidosVentaDameFichaOkPedidoPedidoPortPag</c>
        /// correspondiente de la estructura de datos del caso de uso <c>PedidosVenta.DameFichaOk</c>
        /// que será convertida en el valor <c>Sin_determinar = "SIN-DETERMINAR"</c>
        /// en la serialización de la salida API REST <c>PedidosVenta</c>.
        /// </summary>
        [EnumMember(Value = "SIN-DETERMINAR")]
        Sin_determinar = 3
    }
}
