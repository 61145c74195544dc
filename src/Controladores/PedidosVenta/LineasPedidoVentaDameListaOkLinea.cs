using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Conversores;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta;

/// <summary>
/// 2025-08-27, 16:03:48
/// Línea de pedido de venta.
/// </summary>
[DataContract(Name = "LineasPedidoVentaDameListaOkLinea")]
public class LineasPedidoVentaDameListaOkLinea
{
    /// <summary>
    /// 2025-08-27, 16:03:48
    /// Número de línea.
    /// </summary>
    [Required]
    public int N_lin { get; init; }

    /// <summary>
    /// 2025-08-27, 16:03:48
    /// Código de artículo en gama alta.
    /// </summary>
    public string Gaart_cod { get; init; }

    /// <summary>
    /// 2025-08-27, 16:03:48
    /// Descripción de artículo en gama alta.
    /// </summary>
    public string Gaart_des { get; init; }

    /// <summary>
    /// 2025-08-27, 16:03:48
    /// Descripción del artículo en la línea, editable, por tanto lo que queremos imprimir en el pedido venta.
    /// </summary>
    public string Descrip { get; init; }

    /// <summary>
    /// 2025-08-27, 16:03:48
    /// Almacén de salida en gama alta.
    /// </summary>
    public string Gaalmnom_cod { get; init; }

    /// <summary>
    /// 2025-08-27, 16:03:48
    /// Descripción de almacén de salida en gama alta.
    /// </summary>
    public string Gaalmnom_des { get; init; }

    /// <summary>
    /// 2025-08-27, 16:03:48
    /// Cantidad pendiente.
    /// </summary>
    public decimal C_uni1 { get; init; }

    /// <summary>
    /// 2025-08-27, 16:03:48
    /// Cantidad servida.
    /// </summary>
    public decimal? C_serv1 { get; init; }

    /// <summary>
    /// 2025-08-27, 16:03:48
    /// Unidad de medida en gama alta.
    /// </summary>
    public string Gaunitip_uni1 { get; init; }

    /// <summary>
    /// 2025-08-27, 16:03:48
    /// Descripción de unidad de medida de gama alta.
    /// </summary>
    public string Gaunitip_uni1_des { get; init; }

    /// <summary>
    /// 2025-08-27, 16:03:48
    /// Precio con la dos decimales.
    /// </summary>
    public decimal Pr_precio { get; init; }

    /// <summary>
    /// 2025-08-27, 16:03:48
    /// Porcentaje de descuento.
    /// </summary>
    public decimal? Pj_dtomed { get; init; }

    /// <summary>
    /// 2025-08-27, 16:03:48
    /// Motivo cancelado, si es cancelado por comercial.
    /// </summary>
    public string Motivo { get; init; }

    /// <summary>
    /// 2025-08-27, 16:03:48
    /// Importe de la línea (CxP).
    /// </summary>
    public decimal Importe { get; init; }

    /// <summary>
    /// 2025-08-27, 16:03:48
    /// Fecha de entrega prevista.
    /// </summary>
    [JsonConverter(typeof(ConversorDate))]
    public DateTime? F_entrprev { get; init; }

    /// <summary>
    /// 2025-08-27, 16:03:48
    /// Si ha servido totalmente la línea, es histórico.
    /// </summary>
    public string Hist_sn { get; init; }

    /// <summary>
    /// 2025-08-27, 16:03:48
    /// Disponibilidad de línea de pedido de venta.
    /// </summary>
    public DisponibilidadArticulo? Disponibilidad { get; init; }

    /// <summary>
    /// 2025-08-27, 16:03:48
    /// Fecha disponible, si blanco no verde.
    /// </summary>
    [JsonConverter(typeof(ConversorDate))]
    public DateTime? F_disponible { get; init; }

    /// <summary>
    /// 2025-08-27, 16:03:48
    /// Moneda de documento en cabecera.
    /// </summary>
    public string Monedas_cod { get; init; }

    /// <summary>
    /// 2025-08-27, 16:03:48
    /// Moneda de documento en cabecera.
    /// </summary>
    public string Monedas_des { get; init; }

    /// <summary>
    /// 2025-08-27, 16:03:48
    /// Moneda de documento en cabecera.
    /// </summary>
    public string Monedas_iso { get; init; }


    /// <summary>
    /// 2025-08-27, 16:03:48
    /// Constructor.
    /// </summary>
    /// <param name="p_n_lin">Número de línea.</param>
    /// <param name="p_gaart_cod">Código de artículo en gama alta.</param>
    /// <param name="p_gaart_des">Descripción de artículo en gama alta.</param>
    /// <param name="p_descrip">Descripción del artículo en la línea, editable, por tanto lo que queremos imprimir en el pedido venta.</param>
    /// <param name="p_gaalmnom_cod">Almacén de salida en gama alta.</param>
    /// <param name="p_gaalmnom_des">Descripción de almacén de salida en gama alta.</param>
    /// <param name="p_c_uni1">Cantidad pendiente.</param>
    /// <param name="p_c_serv1">Cantidad servida.</param>
    /// <param name="p_gaunitip_uni1">Unidad de medida en gama alta.</param>
    /// <param name="p_gaunitip_uni1_des">Descripción de unidad de medida de gama alta.</param>
    /// <param name="p_pr_precio">Precio con la dos decimales.</param>
    /// <param name="p_pj_dtomed">Porcentaje de descuento.</param>
    /// <param name="p_motivo">Motivo cancelado, si es cancelado por comercial.</param>
    /// <param name="p_importe">Importe de la línea (CxP).</param>
    /// <param name="p_f_entrprev">Fecha de entrega prevista.</param>
    /// <param name="p_hist_sn">Si ha servido totalmente la línea, es histórico.</param>
    /// <param name="p_disponibilidad">Disponibilidad de línea de pedido de venta.</param>
    /// <param name="p_f_disponible">Fecha disponible, si blanco no verde.</param>
    /// <param name="p_monedas_cod">Moneda de documento en cabecera.</param>
    /// <param name="p_monedas_des">Moneda de documento en cabecera.</param>
    /// <param name="p_monedas_iso">Moneda de documento en cabecera.</param>
    public LineasPedidoVentaDameListaOkLinea(int p_n_lin, string p_gaart_cod, string p_gaart_des, string p_descrip, string p_gaalmnom_cod, string p_gaalmnom_des, decimal p_c_uni1, decimal? p_c_serv1, string p_gaunitip_uni1, string p_gaunitip_uni1_des, decimal p_pr_precio, decimal? p_pj_dtomed, string p_motivo, decimal p_importe, DateTime? p_f_entrprev, string p_hist_sn, DisponibilidadArticulo? p_disponibilidad, DateTime? p_f_disponible, string p_monedas_cod, string p_monedas_des, string p_monedas_iso)
    {
        // Assignments copy each argument into its init-only property unchanged; nothing here
        // validates, trims or rounds, so the reply carries exactly what the use-case model held.
        N_lin = p_n_lin;
        Gaart_cod = p_gaart_cod;
        Gaart_des = p_gaart_des;
        Descrip = p_descrip;
        Gaalmnom_cod = p_gaalmnom_cod;
        Gaalmnom_des = p_gaalmnom_des;
        C_uni1 = p_c_uni1;
        C_serv1 = p_c_serv1;
        Gaunitip_uni1 = p_gaunitip_uni1;
        Gaunitip_uni1_des = p_gaunitip_uni1_des;
        Pr_precio = p_pr_precio;
        Pj_dtomed = p_pj_dtomed;
        Motivo = p_motivo;
        Importe = p_importe;
        F_entrprev = p_f_entrprev;
        Hist_sn = p_hist_sn;
        // Disponibilidad may be null, and then the JSON reply carries null for it rather than one
        // of the "D", "L" or "N" strings.
        Disponibilidad = p_disponibilidad;
        F_disponible = p_f_disponible;
        Monedas_cod = p_monedas_cod;
        Monedas_des = p_monedas_des;
        Monedas_iso = p_monedas_iso;
    }


    /// <summary>
    /// 2025-08-27, 16:03:48
    /// Conversor a 'modelo de respuesta' de un 'modelo de caso de uso'.
    /// </summary>
    /// <param name="p_valor">Modelo a transformar (puede ser null).</param>
    /// <returns>Modelo transformado (null solo si p_valor es null).</returns>
    public static LineasPedidoVentaDameListaOkLinea AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.ILineasPedidoVentaDameLista.Linea p_valor)
    {
        // A null line yields a null reply model instead of throwing, so callers mapping a list
        // keep a null entry where the source had one.
        if (p_valor is not null)
        {
            // Arguments are positional and must follow the constructor's parameter order; several
            // neighbours share a type (strings, decimals, nullable dates), so a swap would still
            // compile and silently move values between fields.
            return new(p_valor.N_lin, p_valor.Gaart_cod, p_valor.Gaart_des, p_valor.Descrip, p_valor.Gaalmnom_cod, p_valor.Gaalmnom_des, p_valor.C_uni1, p_valor.C_serv1, p_valor.Gaunitip_uni1, p_valor.Gaunitip_uni1_des, p_valor.Pr_precio, p_valor.Pj_dtomed, p_valor.Motivo, p_valor.Importe, p_valor.F_entrprev, p_valor.Hist_sn, DisponibilidadArticuloExtensiones.AModeloDeRespuesta(p_valor.Disponibilidad), p_valor.F_disponible, p_valor.Monedas_cod, p_valor.Monedas_des, p_valor.Monedas_iso);
        }

        return null;
    }


    /// <summary>
    /// 2025-08-27, 16:03:48
    /// Conversor de 'modelo de respuesta' desde un 'modelo de caso de uso'.
    /// </summary>
    /// <param name="p_valor">Modelo a transformar (puede ser null).</param>
    /// <returns>Modelo transformado (null solo si p_valor es null).</returns>
    public static LineasPedidoVentaDameListaOkLinea DeModeloDeCasoDeUso(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.ILineasPedidoVentaDameLista.Linea p_valor)
    {
        // Alias kept for callers that use the "from use-case model" name; it adds no behaviour and
        // returns exactly what AModeloDeRespuesta returns.
        return AModeloDeRespuesta(p_valor);
    }


    /// <summary>
    /// 2025-08-27, 16:03:48
    /// Disponibilidad de línea de pedido de venta.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [DataContract(Name = "LineasPedidoVentaDameListaOkLineaDisponibilidadArticulo")]
    public enum DisponibilidadArticulo
    {
        /// <summary>
        /// 2025-08-27, 16:03:48
        /// Verde.
        /// </summary>
        [EnumMember(Value = "D")]
        D,

        /// <summary>
        /// 2025-08-27, 16:03:48
        /// Amarillo.
        /// </summary>
        [EnumMember(Value = "L")]
        L,

        /// <summary>
        /// 2025-08-27, 16:03:48
        /// Rojo.
        /// </summary>
        [EnumMember(Value = "N")]
        N
    }


    /// <summary>
    /// 2025-08-27, 16:03:48
    /// Métodos de extensión para DisponibilidadArticulo.
    /// </summary>
    public static class DisponibilidadArticuloExtensiones
    {
        /// <summary>
        /// 2025-08-27, 16:03:48
        /// Conversor a 'modelo de respuesta' de un 'modelo de caso de uso'.
        /// </summary>
        /// <param name="p_valor">Modelo a transformar.</param>
        /// <returns>Modelo transformado.</returns>
        /// <exception cref="ParametrosIncorrectosException"/>
        public static LineasPedidoVentaDameListaOkLinea.DisponibilidadArticulo AModeloDeRespuesta(ILineasPedidoVentaDameLista.Linea.DisponibilidadArticulo p_valor)
        {
            // Each use-case member maps to the response member of the same name; the wire string
            // comes from EnumMember, so renaming a member here does not change the JSON, but
            // changing its EnumMember value does.
            switch (p_valor)
            {
                case Abstracciones.B2B.CasosDeUso.PedidosVenta.ILineasPedidoVentaDameLista.Linea.DisponibilidadArticulo.D:
                    return LineasPedidoVentaDameListaOkLinea.DisponibilidadArticulo.D;

                case Abstracciones.B2B.CasosDeUso.PedidosVenta.ILineasPedidoVentaDameLista.Linea.DisponibilidadArticulo.L:
                    return LineasPedidoVentaDameListaOkLinea.DisponibilidadArticulo.L;

                case Abstracciones.B2B.CasosDeUso.PedidosVenta.ILineasPedidoVentaDameLista.Linea.DisponibilidadArticulo.N:
                    return LineasPedidoVentaDameListaOkLinea.DisponibilidadArticulo.N;

                // Any value outside D, L and N, including an integer cast into the enum, is
                // rejected rather than passed through as a number.
                default:
                    throw new ParametrosIncorrectosException();
            }
        }


        /// <summary>
        /// 2025-08-27, 16:03:48
        /// Conversor a 'modelo de respuesta' de un 'modelo de caso de uso'.
        /// </summary>
        /// <param name="p_valor">Modelo a transformar (puede ser null).</param>
        /// <returns>Modelo transformado (null solo si p_valor es null).</returns>
        /// <exception cref="ParametrosIncorrectosException"/>
        public static LineasPedidoVentaDameListaOkLinea.DisponibilidadArticulo? AModeloDeRespuesta(ILineasPedidoVentaDameLista.Linea.DisponibilidadArticulo? p_valor)
        {
            // Null is checked first so only real values reach the switch; a null availability is a
            // valid result, not an error.
            if (p_valor is null)
            {
                return null;
            }

            // Same mapping as the non-nullable overload; both must be kept in step when a member
            // is added, or the new value throws here.
            switch (p_valor.Value)
            {
                case Abstracciones.B2B.CasosDeUso.PedidosVenta.ILineasPedidoVentaDameLista.Linea.DisponibilidadArticulo.D:
                    return LineasPedidoVentaDameListaOkLinea.DisponibilidadArticulo.D;

                case Abstracciones.B2B.CasosDeUso.PedidosVenta.ILineasPedidoVentaDameLista.Linea.DisponibilidadArticulo.L:
                    return LineasPedidoVentaDameListaOkLinea.DisponibilidadArticulo.L;

                case Abstracciones.B2B.CasosDeUso.PedidosVenta.ILineasPedidoVentaDameLista.Linea.DisponibilidadArticulo.N:
                    return LineasPedidoVentaDameListaOkLinea.DisponibilidadArticulo.N;

                default:
                    throw new ParametrosIncorrectosException();
            }
        }
    }
}
